using UnityEngine;

// This class switches the menu screen environment each time the menu is loaded
public class ChangeMenuEnvoirnment : MonoBehaviour {
	public GameObject[] envoirn;
	/// <summary>
	/// Static fields keep their values across scene loads within a session, so each menu load moves
	/// on to the next environment. The first load shows snow.
	/// </summary>
	private static bool isSnow = true;
	private static bool isCity;
	private static bool isHighway;
	public Light drLight;

	// Use this for initialization
	void Start () {
			// Turns everything off first, so only the chosen pair stays visible. The array needs
			// at least 6 entries.
			envoirn [0].SetActive (false);//snow_ground plane
			envoirn [1].SetActive (false);//env
			envoirn [2].SetActive (false);//road_Highway
			envoirn [3].SetActive (false);//road_City
			envoirn [4].SetActive (false);//RoadFloor
			envoirn [5].SetActive (false);//Highwayenv
		if (isSnow) {
			isSnow = false;
			isCity = true;
			drLight.intensity = 0.5f;
			envoirn [0].SetActive (true);//snow_ground plane
			envoirn [1].SetActive (true);//env
		} else if (isCity) {
			isCity = false;
			isHighway = true;
			envoirn [2].SetActive (true);//road_Highway
			envoirn [3].SetActive (true);//road_City
		} else if (isHighway) {
			// Clearing isHighway is left out here, so from the third load on the isSnow branch is
			// reached first and the cycle continues.
			isCity = false;
			isSnow = true;
			drLight.intensity = 1.2f;
			envoirn [4].SetActive (true);//RoadFloor
			envoirn [5].SetActive (true);//Highwayenv
		}

			
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
