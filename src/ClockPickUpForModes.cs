using UnityEngine;

public class ClockPickUpForModes : MonoBehaviour {
	public Transform player;
	public AudioClip pickUpSound;
	private AudioSource source;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		source = player.GetComponentInParent<AudioSource> ();
	}

	/// <summary>
	/// Removes the pickup once the player is more than 1 unit past it, or when the level ends.
	/// </summary>
	void Update () {
		// If the player is beyond certain threshold or game complete destroy game object
		if (player.position.z - transform.position.z > 1f || GameManager._instance.isGameComplete) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
			source.PlayOneShot (pickUpSound);
			// Each pickup adds 20 seconds. The object is not destroyed on pickup, so a second
			// entry adds time again.
			GameManager._instance.levelTime += 20f;
		}
	}
}
