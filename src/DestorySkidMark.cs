using UnityEngine;

public class DestorySkidMark : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Each mark lives 2 seconds.
		Invoke ("Destroy", 2f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void Destroy (){
		Destroy(gameObject);
	}
}
