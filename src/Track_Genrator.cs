/*
 * Sets up the race environment at level start and recycles two copies of the road scenery. Start
 * reads the static mode flags on MainMenu (and, in career mode, the level number through
 * CareerModeFunction) to choose one of four environments and set skybox, ambient light, fog and
 * weather effects. It then uses that choice to pick a music clip, a segment length and the pair of
 * scenery objects to show. ResetTrack then leapfrogs that pair forward along z by the segment
 * length each time it is called, so the one environment flag set in Start drives both steps.
 */
using UnityEngine;

public class Track_Genrator : MonoBehaviour {
	/// <summary>
	/// Set to the most recent instance in Start; other code can reach ResetTrack through it.
	/// </summary>
	public static Track_Genrator _instance;

	/// <summary>
	/// Start sets at most one of these four flags; that flag selects which scenery pair ResetTrack
	/// moves.
	/// </summary>
	public bool isCity;
	public bool isSnow;
	public bool isHighway;
	public bool isDessert;


	/// <summary>
	/// Each environment has two scenery objects laid end to end; ResetTrack alternately moves one
	/// ahead of the other.
	/// </summary>
	public GameObject city;
	public GameObject city1;
	public GameObject snow;
	public GameObject snow1;
	public GameObject highway;
	public GameObject highway1;
	public GameObject dessert;
	public GameObject dessert1;
	public GameObject rain;
	public GameObject wind;
	public GameObject snowParicales;

	[Header("Sky Boxes")]
	public Material SkyboxAfternoon;
	public Material SkyboxEvening;
	public Material SkyboxNight;

	public Material SkyboxAfternoonClody;
	public Material SkyboxEveningClody;


	public GameObject directionalLight;


	public AudioClip highwayMusicClip;
	public AudioClip cityMusicClip;
	public AudioClip desertMusicClip;
	public AudioClip snowMusicClip;

	/// <summary>
	/// Length along z of one scenery segment for the chosen environment, set in Start.
	/// </summary>
	float distance;
	/// <summary>
	/// Chooses which object of the pair ResetTrack moves next: true moves the one ending in 1,
	/// false moves the other.
	/// </summary>
	bool isOne;

	Color enviroColor;

	// Use this for initialization
	void Start () {
		_instance = this;

		// Clears the flags before choosing, so only the branches below set one.
		isHighway = false;
		isCity = false;
		isSnow = false;
		isDessert = false;


		// Career mode takes priority; otherwise the first MainMenu flag found set in this order
		// wins and later ones are ignored.
		if(MainMenu.isCareerMode)
		{
			CareerModeFunction ();
		}
		else if(MainMenu.isGreenHighway)
		{
			isHighway = true;
			RenderSettings.skybox = SkyboxAfternoon;
			RenderSettings.ambientSkyColor = new Color (0.735294127f, 0.735294127f, 0.735294127f);
		}
		else if(MainMenu.isDesert)
		{
			isDessert = true;
			RenderSettings.skybox = SkyboxEvening;
			RenderSettings.ambientSkyColor = new Color (0.22f, 0.14f, 0.10f);
			// Exponential fog at density 0.05 is turned on only in the desert branch; the other
			// branches here leave fog settings unchanged.
			RenderSettings.fog = true;
			RenderSettings.fogColor = new Color (0.345098048f, 0.141176477f, 0.0117647061f);
			RenderSettings.fogDensity = 0.05f;
			RenderSettings.fogMode = FogMode.Exponential;
		}
		else if(MainMenu.isCity)
		{
			isCity = true;
			RenderSettings.skybox = SkyboxNight;
			RenderSettings.ambientSkyColor = new Color (0.1f, 0.1f, 0.1f);
			// Night city raises the directional light to 1.5 and turns on rain.
			directionalLight.GetComponent<Light> ().intensity = 1.5f;
			rain.SetActive (true);
		}
		else if(MainMenu.isSnow)
		{
			isSnow = true;
			RenderSettings.skybox = SkyboxAfternoon;
			RenderSettings.ambientSkyColor = new Color (0.35f, 0.35f, 0.35f);
			snowParicales.SetActive (true);
		}
			
		// Resets the leapfrog order so the first ResetTrack call moves the object ending in 1.
		isOne = true;
		// The flag set above selects music, segment length and which pair to show. If no flag was
		// set, for example a career level number outside 1 to 15, nothing here runs, no scenery is
		// activated and ResetTrack does nothing.
		if(isCity)
		{
			GetComponent<AudioSource>().clip = cityMusicClip;
			GetComponent<AudioSource> ().volume = 1f;
			distance = 159.1f;
			city.SetActive (true);
			city1.SetActive (true);
		}
		else if(isSnow)
		{
			GetComponent<AudioSource>().clip = snowMusicClip;
			GetComponent<AudioSource> ().volume = 1f;
			distance = 150.14f;
			snow.SetActive (true);
			snow1.SetActive (true);
		}
		else if(isHighway)
		{
			GetComponent<AudioSource>().clip = highwayMusicClip;
			GetComponent<AudioSource> ().volume = 1f;
			distance = 171.55f;
			highway.SetActive (true);
			highway1.SetActive (true);
		}
		else if(isDessert)
		{
			GetComponent<AudioSource>().clip = desertMusicClip;
			// Desert music plays at 0.3 volume, the other environments at 1.
			GetComponent<AudioSource> ().volume = 0.3f;
			distance = 230.5f;
			dessert.SetActive (true);
			dessert1.SetActive (true);
		}
			

	}
	
	// Update is called once per frame
	void Update () {


	}

	/// <summary>
	/// Moves the segment that is behind to start exactly one segment length past the other one,
	/// keeping x and y. Example in the city: with city at z=0 and distance 159.1, the first call
	/// puts city1 at z=159.1; with city1 still there, the second call puts city at z=318.2.
	/// Flipping isOne after each move alternates which object jumps.
	/// </summary>
	public void ResetTrack()
	{
		if(isCity)
		{
			if(isOne)
			{
				city1.transform.position = new Vector3 (city.transform.position.x , city.transform.position.y, city.transform.position.z + distance);
			}
			else
			{
				city.transform.position = new Vector3 (city1.transform.position.x , city1.transform.position.y, city1.transform.position.z + distance);

			}
			isOne = !isOne;
		}
		else if(isSnow)
		{
			if(isOne)
			{
				snow1.transform.position = new Vector3 (snow.transform.position.x , snow.transform.position.y, snow.transform.position.z + distance);

			}
			else
			{
				snow.transform.position = new Vector3 (snow1.transform.position.x , snow1.transform.position.y, snow1.transform.position.z + distance);

			}
			isOne = !isOne;
		}
		else if(isHighway)
		{
			if(isOne)
			{
				highway1.transform.position = new Vector3 (highway.transform.position.x , highway.transform.position.y, highway.transform.position.z + distance);

			}
			else
			{
				highway.transform.position = new Vector3 (highway1.transform.position.x , highway1.transform.position.y, highway1.transform.position.z + distance);

			}
			isOne = !isOne;
		}
		else if(isDessert)
		{
			if(isOne)
			{
				dessert1.transform.position = new Vector3 (dessert.transform.position.x , dessert.transform.position.y, dessert.transform.position.z + distance);

			}
			else
			{
				dessert.transform.position = new Vector3 (dessert1.transform.position.x , dessert1.transform.position.y, dessert1.transform.position.z + distance);

			}
			isOne = !isOne;
		}
	}

	/// <summary>
	/// Maps career levels 1 to 15 to an environment flag plus sky and lighting. Levels share
	/// environments, e.g. 1, 2, 6, 7 and 8 are all highway with different skies or wind. Any other
	/// number sets no flag.
	/// </summary>
	void CareerModeFunction()
	{
		if(MainMenu.levelNumber == 1)
		{
			isHighway = true;
			RenderSettings.skybox = SkyboxAfternoon;
			RenderSettings.ambientSkyColor = new Color (0.735294127f, 0.735294127f, 0.735294127f);

		}
		else if(MainMenu.levelNumber == 2)
		{
			isHighway = true;
			RenderSettings.skybox = SkyboxEvening;
			RenderSettings.ambientSkyColor = new Color (0.639705896f, 0.454022497f, 0.385705055f);

		}
		else if(MainMenu.levelNumber == 3)
		{
			isCity = true;
			RenderSettings.skybox = SkyboxAfternoon;
			RenderSettings.ambientSkyColor = new Color (0.735294127f, 0.735294127f, 0.735294127f);
		}
		else if(MainMenu.levelNumber == 4)
		{
			isCity = true;
			RenderSettings.skybox = SkyboxEvening;
			RenderSettings.ambientSkyColor = new Color (0.639705896f, 0.454022497f, 0.385705055f);
			rain.SetActive (true);
		}
		else if(MainMenu.levelNumber == 5)
		{
			isDessert = true;
			RenderSettings.skybox = SkyboxAfternoon;
			RenderSettings.ambientSkyColor = new Color (0.65f, 0.65f, 0.65f);
		}
		else if(MainMenu.levelNumber == 6)
		{
			isHighway = true;
			RenderSettings.skybox = SkyboxEvening;
			RenderSettings.ambientSkyColor = new Color (0.639705896f, 0.454022497f, 0.385705055f);
			wind.SetActive (true);
		}
		else if(MainMenu.levelNumber == 7)
		{
			isHighway = true;
			RenderSettings.skybox = SkyboxAfternoon;
			RenderSettings.ambientSkyColor = new Color (0.735294127f, 0.735294127f, 0.735294127f);
		}
		else if(MainMenu.levelNumber == 8)
		{
			isHighway = true;
			RenderSettings.skybox = SkyboxAfternoon;
			RenderSettings.ambientSkyColor = new Color (0.735294127f, 0.735294127f, 0.735294127f);
		}
		else if(MainMenu.levelNumber == 9)
		{
			isCity = true;
			RenderSettings.skybox = SkyboxAfternoon;
			RenderSettings.ambientSkyColor = new Color (0.735294127f, 0.735294127f, 0.735294127f);
		}
		else if(MainMenu.levelNumber == 10)
		{
			isCity = true;
			RenderSettings.skybox = SkyboxNight;
			RenderSettings.ambientSkyColor = new Color (0.1f, 0.1f, 0.1f);
		}
		else if(MainMenu.levelNumber == 11)
		{
			isSnow = true;
			RenderSettings.skybox = SkyboxAfternoonClody;
			RenderSettings.ambientSkyColor = new Color (0.45f, 0.45f, 0.45f);
			// Level 11 turns fog on with density 0.03 but does not set fog colour or mode here, so
			// those keep their current RenderSettings values.
			RenderSettings.fog = true;
			RenderSettings.fogDensity = 0.03f;
			directionalLight.GetComponent<Light> ().intensity = 0.7f;
		}
		else if(MainMenu.levelNumber == 12)
		{
			isSnow = true;
			RenderSettings.skybox = SkyboxEveningClody;
			RenderSettings.ambientSkyColor = new Color (0.45f, 0.45f, 0.45f);
			// Level 12 adds the snow particles and uses a dimmer light (0.6) than level 11 (0.7).
			snowParicales.SetActive (true);
			directionalLight.GetComponent<Light> ().intensity = 0.6f;
		}
		else if(MainMenu.levelNumber == 13)
		{
			isCity = true;
			RenderSettings.skybox = SkyboxNight;
			RenderSettings.ambientSkyColor = new Color (0.1f, 0.1f, 0.1f);
		}

		else if(MainMenu.levelNumber == 14)
		{
			isCity = true;
			RenderSettings.skybox = SkyboxNight;
			RenderSettings.ambientSkyColor = new Color (0.1f, 0.1f, 0.1f);
			rain.SetActive (true);
		}

		else if(MainMenu.levelNumber == 15)
		{
			isDessert = true;
			RenderSettings.skybox = SkyboxAfternoon;
			RenderSettings.ambientSkyColor = new Color (0.735294127f, 0.735294127f, 0.735294127f);
		}

	}

}
