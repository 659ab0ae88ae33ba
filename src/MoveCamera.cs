/*
 * After GameManager flags the game complete, each frame moves the camera toward one randomly
 * picked points entry while facing the Player-tagged object.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour {
	public static MoveCamera _instance;
	Transform player;
	public Transform[] points;
	[SerializeField]
	private int i ;
	
	// Use this for initialization
	void Start () {
		_instance = this;
		i = Random.Range (0, points.Length+1);
		if (i == 2) {
			i = 1;
		}
		player = GameObject.FindGameObjectWithTag ("Player").transform;


	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager._instance.isGameComplete) {
			RotateCamera ();
		}
	}
	public void  RotateCamera()
	{
		// MoveTowards with Time.deltaTime caps travel at one world unit per second and stops
		// exactly on the point.
		transform.position = Vector3.MoveTowards (transform.position, points [i].position, Time.deltaTime);
		transform.LookAt (player);
			
	}
}
