/*
 * Picks which model of the chosen car is shown in the gameplay scene and sets that car's top
 * speed. Awake reads the car index from MainMenu.carSelected and two saved upgrade flags per car
 * from PlayerPrefs. It then activates one entry of one of three parallel arrays at that index and
 * writes maxSpeed on the PlayerMove found on that object or one of its parents. Each car has a
 * base speed, one more with the first upgrade and two more with both.
 */
using UnityEngine;

public class ActiveGamePlayCars : MonoBehaviour {

	/// <summary>
	/// Base models indexed by car number. The three arrays share this indexing, and each needs an
	/// entry at every index MainMenu.carSelected can hold; indices 0 to 11 are handled.
	/// </summary>
	public GameObject[] playerCars;
	/// <summary>
	/// Models shown when the first upgrade flag is 1 but the second is not.
	/// </summary>
	public GameObject[] update1PlayerCars;
	/// <summary>
	/// Models shown when both upgrade flags are 1.
	/// </summary>
	public GameObject[] update2PlayerCars;
	

	/// <summary>
	/// Runs in Awake so the chosen model and its maxSpeed are in place before Start callbacks run.
	/// It activates one model and deactivates nothing. An index outside 0 to 11 activates no model
	/// and leaves maxSpeed unchanged.
	/// </summary>
	void Awake(){
		// Cars 0 to 9 follow one rule: base speed 25 + 2 × index, plus 1 for each upgrade tier.
		// For example, car 3 with only update1 saved gets 25 + 6 + 1 = 32.
		if (MainMenu.carSelected == 0) {
			// The second flag only counts together with the first. A save with carNupdate2 = 1 but
			// carNupdate1 unset falls through to the base model, since PlayerPrefs.GetInt returns
			// 0 for a missing key. For car 0 the speeds are 25, 26 and 27.
			if (PlayerPrefs.GetInt ("car0update1") == 1 && PlayerPrefs.GetInt ("car0update2") == 1) {
				// With both flags set, only the update2 model is activated, not the update1 model
				// alongside it.
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 27f;
			} else if (PlayerPrefs.GetInt ("car0update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 26f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 25f;
			}
		} else if (MainMenu.carSelected == 1) {
			if (PlayerPrefs.GetInt ("car1update1") == 1 && PlayerPrefs.GetInt ("car1update2") == 1) {
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 29f;
			} else if (PlayerPrefs.GetInt ("car1update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 28f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 27f;
			}
		} else if (MainMenu.carSelected == 2) {
			if (PlayerPrefs.GetInt ("car2update1") == 1 && PlayerPrefs.GetInt ("car2update2") == 1) {
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 31f;
			} else if (PlayerPrefs.GetInt ("car2update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 30f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 29f;
			}
		} else if (MainMenu.carSelected == 3) {
			if (PlayerPrefs.GetInt ("car3update1") == 1 && PlayerPrefs.GetInt ("car3update2") == 1) {
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 33f;
			} else if (PlayerPrefs.GetInt ("car3update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 32f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 31f;
			}
		} else if (MainMenu.carSelected == 4) {
			if (PlayerPrefs.GetInt ("car4update1") == 1 && PlayerPrefs.GetInt ("car4update2") == 1) {
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 35f;
			} else if (PlayerPrefs.GetInt ("car4update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 34f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 33f;
			}
		} else if (MainMenu.carSelected == 5) {
			if (PlayerPrefs.GetInt ("car5update1") == 1 && PlayerPrefs.GetInt ("car5update2") == 1) {
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 37f;
			} else if (PlayerPrefs.GetInt ("car5update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 36f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 35f;
			}
		}  else if (MainMenu.carSelected == 6) {
			if (PlayerPrefs.GetInt ("car6update1") == 1 && PlayerPrefs.GetInt ("car6update2") == 1) {
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 39f;
			} else if (PlayerPrefs.GetInt ("car6update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 38f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 37f;
			}
		} else if (MainMenu.carSelected == 7) {
			if (PlayerPrefs.GetInt ("car7update1") == 1 && PlayerPrefs.GetInt ("car7update2") == 1) {
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 41f;
			} else if (PlayerPrefs.GetInt ("car7update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 40f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 39f;
			}
		} else if (MainMenu.carSelected == 8) {
			if (PlayerPrefs.GetInt ("car8update1") == 1 && PlayerPrefs.GetInt ("car8update2") == 1) {
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 43f;
			} else if (PlayerPrefs.GetInt ("car8update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 42f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 41f;
			}
		} else if (MainMenu.carSelected == 9) {
			if (PlayerPrefs.GetInt ("car9update1") == 1 && PlayerPrefs.GetInt ("car9update2") == 1) {
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 45f;
			} else if (PlayerPrefs.GetInt ("car9update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 44f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 43f;
			}
		} else if (MainMenu.carSelected == 10) {
			if (PlayerPrefs.GetInt ("car10update1") == 1 && PlayerPrefs.GetInt ("car10update2") == 1) {
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 34f;
			} else if (PlayerPrefs.GetInt ("car10update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 33f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 32f;
			}
		} else if (MainMenu.carSelected == 11) {
			if (PlayerPrefs.GetInt ("car11update1") == 1 && PlayerPrefs.GetInt ("car11update2") == 1) {
				update2PlayerCars [MainMenu.carSelected].SetActive (true);
				update2PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 32f;
			} else if (PlayerPrefs.GetInt ("car11update1") == 1) {
				update1PlayerCars [MainMenu.carSelected].SetActive (true);
				update1PlayerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 31f;
			} else {
				playerCars [MainMenu.carSelected].SetActive (true);
				playerCars [MainMenu.carSelected].GetComponentInParent<PlayerMove> ().maxSpeed = 30f;
			}
		}

	}


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
