/*
 * Every 3 seconds after a 1-second delay, spawns a random menuTraffic prefab at a random
 * trafficLane x position, 100 units behind CameraMain on z.
 */
using UnityEngine;

public class Menu_Traffic_Genrator : MonoBehaviour {

	public GameObject[] menuTraffic;
	public float[] trafficLane;

	int laneNumber;
	int trafficNumber;

	public Transform CameraMain;

	// Use this for initialization
	void Start () {
		InvokeRepeating ("GenrateMenuTraffic", 1f, 3f);
			
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void GenrateMenuTraffic(){
		laneNumber = Random.Range (0, 4);

		if (laneNumber == 4) {
			laneNumber = 3;
		}

		// Integer Random.Range excludes its maximum, so picks run 0 to 13 and menuTraffic needs 14
		// entries.
		trafficNumber = Random.Range (0, 14);

		if (laneNumber == 14) {
			laneNumber = 13;
		}

		Instantiate(menuTraffic [trafficNumber],new Vector3(trafficLane[laneNumber],2.225f,CameraMain.position.z-100),Quaternion.identity);

		}
}
