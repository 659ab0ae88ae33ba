/*
 * Spawns traffic cars and clock pickups ahead of the player as the player advances along z. Start
 * finds the object tagged Player, records its z as the starting threshold for both traffic and
 * clocks, and sets the car cap, spawn spacing, clock spacing and one-way or two-way traffic from
 * the MainMenu mode flags or the career level. Each frame Update compares the player's z with
 * those thresholds, spawns when one is passed and moves the threshold forward. Depending on the
 * mode, it then retunes the cap and spacing by elapsed time or distance.
 */
using UnityEngine;

public class TrafficGenrator : MonoBehaviour {
	public static TrafficGenrator _instance;
	/// <summary>
	/// Prefab list; spawns pick indices 0 to 27, so it needs at least 28 entries.
	/// </summary>
	public GameObject[] traffic_Vehicles;
	/// <summary>
	/// X positions of four lanes; two-way traffic puts cars rotated 180 degrees in lanes 0 and 1
	/// and unrotated cars in lanes 2 and 3.
	/// </summary>
	public float[] traffic_Lane;

	[SerializeField] private Transform player;

	/// <summary>
	/// Player z beyond which the next traffic spawn happens; advanced by trafficRateValue on each
	/// spawn.
	/// </summary>
	[SerializeField] private float trafficRate;
	/// <summary>
	/// Spacing in z between traffic spawns. Career levels other than 11, 12 and 15 never assign it,
	/// so it keeps its serialized value there.
	/// </summary>
	[SerializeField] private float trafficRateValue;



	/// <summary>
	/// Same threshold-and-spacing scheme for clock pickups.
	/// </summary>
	[SerializeField] private float clockPickupRate;
	[SerializeField] private float clockPickupRateValue;



	int trafficNumber;
	int laneNumber;

	public bool isOneWayTraffic;
	public bool isTwoWayTraffic;

	/// <summary>
	/// Compared with maxActiveCars before one-way and second-group spawns; Start resets it to zero.
	/// </summary>
	public int carLimitForTraffic;
	public int maxActiveCars;

	public GameObject clockPickUp;
	public GameObject clockPickUpForTimeTrial;

	GameObject trafficCar;

	// Use this for initialization
	void Start () {

		_instance = this;
		carLimitForTraffic = 0;
		// Requires an object tagged Player in the scene when Start runs.
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		// Both thresholds start at the player's starting z, so the first traffic spawn happens as
		// soon as the player moves forward.
		trafficRate = clockPickupRate = player.position.z;

		if (MainMenu.isCareerMode) {
			CareerModeFunction ();
		} else {
			if (MainMenu.isFreeMode) {
				CheckFreeModeTrifficDensity ();
			} else if (MainMenu.isEndlessMode) {
				// The caps set here for endless and time trial are replaced on the first Update by
				// CheckTrafficDensityForEndlessAndTimeTrial.
				maxActiveCars = 10;
			} else if (MainMenu.isTimeTrialMode) {
				maxActiveCars = 10;
				clockPickupRateValue = 150f;
				// Time trial clocks first appear 150 units past the start and then every 150.
				clockPickupRate += clockPickupRateValue;
			}

			// If neither MainMenu traffic flag is set, both local flags keep their serialized
			// values.
			if (MainMenu.isOneWayTraffic) {
				isOneWayTraffic = true;
			} else if (MainMenu.isTwoWayTraffic) {
				isTwoWayTraffic = true;

			}
		}
			

	}

	void Update () {

		// At most one spawn per frame: if the player passes several spacings in one frame, the
		// threshold catches up over the next frames. With spacing 15 from z=0, spawns occur after
		// z passes 0, 15, 30 and so on.
		if(player.position.z > trafficRate)
		{
			trafficRate += trafficRateValue;
			if(isOneWayTraffic && carLimitForTraffic < maxActiveCars)
			{
				GenrateTrafficOneWay ();
			}
			if(isTwoWayTraffic)
			{
				// The first two-way group is not held back by the car cap; only the second group
				// is.
				GenrateTrafficTwoWayGroup1 ();
				if(carLimitForTraffic < maxActiveCars)
				{
					GenrateTrafficTwoWayGroup2 ();
				}
			}
		}



		if (MainMenu.isTimeTrialMode) {
			CheckTrafficDensityForEndlessAndTimeTrial ();
			if (player.position.z > clockPickupRate) {
				clockPickupRate += clockPickupRateValue;
				GenrateClockPickUpForTimeTrial ();

			}
		} else if (MainMenu.isEndlessMode) {
			CheckTrafficDensityForEndlessAndTimeTrial ();
			
		} else if (MainMenu.isCareerMode) {
			CheckTrafficDensity ();
			// Only these career levels spawn clocks; levels 13 and 14 never set a clock spacing.
			if (MainMenu.levelNumber == 1 || MainMenu.levelNumber == 2 || MainMenu.levelNumber == 3 || MainMenu.levelNumber == 4 || MainMenu.levelNumber == 11 || MainMenu.levelNumber == 12 || MainMenu.levelNumber == 15) {
				if (player.position.z > clockPickupRate) {
					clockPickupRate += clockPickupRateValue;
					GenrateClockPickUp ();

				}
			}
		}

	}

	void GenrateTrafficOneWay()
	{
		// Integer Random.Range excludes its upper bound, giving 0 to 27 here and 0 to 3 for the
		// lane below.
		trafficNumber = Random.Range (0, 28);
		if (trafficNumber == 28) {
			trafficNumber = 27;
		}
		laneNumber = Random.Range (0, 4);
		if(laneNumber == 4)
		{
			laneNumber = 3;
		}
		// Spawned 80 units ahead of the player at a fixed height, unrotated.
		Instantiate (traffic_Vehicles[trafficNumber], new Vector3(traffic_Lane[laneNumber], 2.225f, player.position.z + 80f), Quaternion.identity);
	}

	void GenrateTrafficTwoWayGroup1()
	{
		trafficNumber = Random.Range (0, 28);
		if (trafficNumber == 28) {
			trafficNumber = 27;
		}
		laneNumber = Random.Range (0, 2);
		if(laneNumber == 2)
		{
			laneNumber = 1;
		}
		// Rotated 180 degrees and given 4 less speed on its Car_Traffic_Script than the prefab's
		// value.
		trafficCar = Instantiate (traffic_Vehicles[trafficNumber], new Vector3(traffic_Lane[laneNumber], 2.225f, player.position.z + 80f), Quaternion.Euler(new Vector3(0.0F, 180.0F, 0.0F)));
		trafficCar.GetComponent<Car_Traffic_Script> ().speed = trafficCar.GetComponent<Car_Traffic_Script> ().speed - 4f;

	}

	void GenrateTrafficTwoWayGroup2()
	{
		trafficNumber = Random.Range (0, 28);
		if (trafficNumber == 28) {
			trafficNumber = 27;
		}
		laneNumber = Random.Range (2, 4);
		if(laneNumber == 4)
		{
			laneNumber = 3;
		}
		// This group appears 120 units ahead instead of 80, unrotated.
		Instantiate (traffic_Vehicles[trafficNumber], new Vector3(traffic_Lane[laneNumber], 2.225f, player.position.z + 120f), Quaternion.identity);

	}


	void GenrateClockPickUp()
	{
		
		// Career clocks always spawn at x = -2 rather than on a random lane.
		Instantiate (clockPickUp, new Vector3(-2f, 2.58f, player.position.z + 80f), Quaternion.identity);
	}

	void GenrateClockPickUpForTimeTrial()
	{
		laneNumber = Random.Range (0, 4);
		if(laneNumber == 4)
		{
			laneNumber = 3;
		}
		Instantiate (clockPickUpForTimeTrial, new Vector3(traffic_Lane[laneNumber], 2.58f, player.position.z + 80f), Quaternion.identity);
	}


	/// <summary>
	/// Raises traffic by time since the level loaded: under 50 s, up to 13 cars every 15 units; 50
	/// to 90 s, 16 every 15; after that 16 every 10. Runs every frame, so these values win over
	/// those set in Start.
	/// </summary>
	void CheckTrafficDensityForEndlessAndTimeTrial()
	{
		if(Time.timeSinceLevelLoad < 50f)
		{
			maxActiveCars = 13;
			trafficRateValue = 15f;
		}
		else if(Time.timeSinceLevelLoad < 90f)
		{
			maxActiveCars = 16;
			trafficRateValue = 15f;

		}
		else
		{
			maxActiveCars = 16;
			trafficRateValue = 10f;

		}
	}

	/// <summary>
	/// Changes career density by distance for levels 11, 12 and 15 only; below the first threshold
	/// the values from CareerModeFunction and the serialized spacing stay. Each chain tests the
	/// largest distance first, so level 15 at z=3500 gets 16 cars every 15 units.
	/// </summary>
	void CheckTrafficDensity()
	{
		if (MainMenu.levelNumber == 11) {
			if (player.position.z > 2000f) {
				maxActiveCars = 16;
				trafficRateValue = 15f;
			} else if (player.position.z > 1000f) {
				maxActiveCars = 13;
				trafficRateValue = 15f;
			}

		} else if (MainMenu.levelNumber == 12) {
			if (player.position.z > 2000f) {
				maxActiveCars = 16;
				trafficRateValue = 10f;
			} else if (player.position.z > 1000f) {
				maxActiveCars = 13;
				trafficRateValue = 15f;
			}
		}


		else if (MainMenu.levelNumber == 15) {
			if (player.position.z > 4000f) {
				maxActiveCars = 16;
				trafficRateValue = 10f;
			} else if (player.position.z > 3000f) {
				maxActiveCars = 16;
				trafficRateValue = 15f;
			} else if (player.position.z > 2000f) {
				maxActiveCars = 13;
				trafficRateValue = 15f;
			}
		}
	}

	/// <summary>
	/// Sets car cap, traffic direction and clock spacing per career level, then moves the first
	/// clock threshold one spacing past the start. For example, level 1 starting at z=0 first
	/// spawns a clock once z exceeds 400, placed near z=480.
	/// </summary>
	void CareerModeFunction()
	{ 
		if (MainMenu.levelNumber == 1) {
			clockPickupRateValue = 400f;
			maxActiveCars = 8;
			isOneWayTraffic = true;
		}
		else if(MainMenu.levelNumber == 2)
		{
			clockPickupRateValue = 500f;
			maxActiveCars = 8;
			isOneWayTraffic = true;


		}
		else if(MainMenu.levelNumber == 3)
		{
			clockPickupRateValue = 500f;
			maxActiveCars = 10;
			isTwoWayTraffic = true;


		}
		else if(MainMenu.levelNumber == 4)
		{
			clockPickupRateValue = 500f;
			maxActiveCars = 8;
			isOneWayTraffic = true;

		}
		else if(MainMenu.levelNumber == 5)
		{
			clockPickupRateValue = 500f;
			maxActiveCars = 10;
			isOneWayTraffic = true;

		}
		else if(MainMenu.levelNumber == 6)
		{
			clockPickupRateValue = 500f;
			maxActiveCars = 12;
			isOneWayTraffic = true;

		}
		else if(MainMenu.levelNumber == 7)
		{
			clockPickupRateValue = 500f;
			maxActiveCars = 12;
			isTwoWayTraffic = true;

		}
		else if(MainMenu.levelNumber == 8)
		{
			clockPickupRateValue = 500f;
			maxActiveCars = 12;
			isOneWayTraffic = true;

		}
		else if(MainMenu.levelNumber == 9)
		{
			clockPickupRateValue = 500f;
			maxActiveCars = 12;
			isTwoWayTraffic = true;

		}
		else if(MainMenu.levelNumber == 10)
		{
			clockPickupRateValue = 500f;
			maxActiveCars = 12;
			isTwoWayTraffic = true;

		}
		else if(MainMenu.levelNumber == 11)
		{
			clockPickupRateValue = 800f;
			maxActiveCars = 10;
			isOneWayTraffic = true;

		}
		else if(MainMenu.levelNumber == 12)
		{
			clockPickupRateValue = 800f;
			maxActiveCars = 12;
			isTwoWayTraffic = true;

		}
		else if(MainMenu.levelNumber == 13)
		{
			maxActiveCars = 12;
			isOneWayTraffic = true;

		}
		else if(MainMenu.levelNumber == 14)
		{
			maxActiveCars = 12;
			isTwoWayTraffic = true;

		}

		else if(MainMenu.levelNumber == 15)
		{
			clockPickupRateValue = 800f;
			maxActiveCars = 12;
			isTwoWayTraffic = true;
		}
		clockPickupRate += clockPickupRateValue;
	}

	/// <summary>
	/// Matches density values 20, 30, 40 and 50 exactly; any other value leaves cap and spacing at
	/// their serialized values.
	/// </summary>
	void CheckFreeModeTrifficDensity()
	{
		if (MainMenu._instance.freeModeTrafficDensity == 20) {
			maxActiveCars = 10;
			trafficRateValue = 15f;
		}
		else if (MainMenu._instance.freeModeTrafficDensity == 30) {
			maxActiveCars = 13;
			trafficRateValue = 15f;
		}
		else if (MainMenu._instance.freeModeTrafficDensity == 40) {
			maxActiveCars = 16;
			trafficRateValue = 15f;
		}
		else if (MainMenu._instance.freeModeTrafficDensity == 50) {
			maxActiveCars = 16;
			trafficRateValue = 10f;
		}
	}

}
