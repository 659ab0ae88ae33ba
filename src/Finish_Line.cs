/*
 * When the player reaches this trigger before game over, marks the level complete and hides the
 * gameplay panel. It brakes the player after 2 s and calls LevelComplete after 3 s.
 */
using UnityEngine;

public class Finish_Line : MonoBehaviour {

	public Finish_Line(){

	}

	void Start () {
		
	}

	void Update () {
		
	}

	void OnTriggerEnter (Collider col){

		//Level Complete...
		if (col.gameObject.tag == "Player" && !GameManager._instance.isGameOver) {
			GameManager._instance.isGameComplete = true;
			GameManager._instance.gamePlayPanel.SetActive (false);
			Invoke ("stopCar", 2f);
			Invoke ("CallLevelComplete", 3f);
		}

	}


	void stopCar()
	{
		PlayerMove._instance.BrakeDown ();
	}

	void CallLevelComplete(){
		GameManager._instance.LevelComplete ();
	}

}
