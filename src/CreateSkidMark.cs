/*
 * While the player brakes and the level is not complete, spawns copies of skidMark at its own
 * position, laid flat, at an interval set from the player's speed.
 */
using UnityEngine;

public class CreateSkidMark : MonoBehaviour {

	public GameObject skidMark;
	[SerializeField]
	private Transform itsPosition;
	[SerializeField]
	private Transform player;
	private float zPosition;
	private GameObject tempskid;
	private Color tempClr;
	[SerializeField]
	private float rate;
	[SerializeField]
	private float rateDifference;

	// Use this for initialization
	void Start () {
		player = GetComponentInParent<PlayerMove> ().transform;
		itsPosition = skidMark.transform;
		rate = 0f;
		rateDifference = 0.02f;
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerMove._instance.isBrake && !GameManager._instance.isGameComplete && Time.time > rate) {
			rate = Time.time + rateDifference;
			GenrateSkidMarks ();
		}
		// The interval is 0.06 s below speed 8, 0.001 s below 20 and otherwise every frame. It is
		// set after the spawn check, so it takes effect from the next frame.
		if (player.GetComponent<PlayerMove>().currentSpeed < 8f) {
			rateDifference = 0.06f;
		}else if (player.GetComponent<PlayerMove>().currentSpeed < 20f) {
			rateDifference = 0.001f;
		}else {
			rateDifference = 0f;
		}
	}

	void GenrateSkidMarks(){
		tempskid = Instantiate (skidMark, itsPosition.position, Quaternion.Euler(new Vector3 (90f, 0f, 0f)));
				tempskid.SetActive (true);
		// Below speed 6 the copy is almost transparent.
		if (player.GetComponent<PlayerMove>().currentSpeed < 6f) {
			tempskid.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.01f);
		}
				
	}
}
