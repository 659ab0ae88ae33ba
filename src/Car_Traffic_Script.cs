/*
 * Drives one traffic vehicle straight along its local forward axis on a four-lane road. It spins
 * the wheels and, when told something is ahead, switches to an adjacent lane after a signalled
 * delay. Start reads the scene name and finds the lane from the x position. Update moves the
 * vehicle, runs lane changes and removes it once the player has passed it or, in the menu, once it
 * is past the destroy point. Trigger callbacks clear isLeft and isRight, which decide which lane
 * change is allowed. In GamePlay the vehicle adds itself to TrafficGenrator's carLimitForTraffic
 * on start and removes itself just before it is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Car_Traffic_Script : MonoBehaviour {
	/// <summary>
	/// Forward speed in units per second. It is lowered by 3 in some cases and restored from
	/// orignalSpeed.
	/// </summary>
	public float speed;
	/// <summary>
	/// Lane centre x positions. CheckLane overwrites any inspector values with fixed ones.
	/// </summary>
	public float lane1x;
	public float lane2x;
	public float lane3x;
	public float lane4x;

	public bool isCar;
	public bool isBus;
	/// <summary>
	/// Whether a move to the lane on the left (isLeft) or right (isRight) is allowed. Nearby
	/// triggers set these false, and they become true again when those triggers leave.
	/// </summary>
	public bool isLeft;
	public bool isRight;
	/// <summary>
	/// Current lane. Only CheckLane sets these, and ChangeLane swaps them on arrival. None is set
	/// when the start x matches no lane, and then no lane change or indicator ever happens.
	/// </summary>
	public bool lane1;
	public bool lane2;
	public bool lane3;
	public bool lane4;

	[Header("Wheels")]
	public Transform t1;
	public Transform t2;
	public Transform t3;
	public Transform t4;
	public Transform t5;
	public Transform t6;
	public Transform t7;
	public Transform t8;
	public Transform t9;
	public Transform t10;
	public Transform t11;
	public Transform t12;

	/// <summary>
	/// Inspector speed captured in Start before any reduction, used to restore speed.
	/// </summary>
	private float orignalSpeed;
	public int wheelNumber;
	private float wheelRotationSpeed;
	private Ray rayForward;
	private Ray rayLeft;
	private Ray rayRight;
	private RaycastHit hitForward;
	private RaycastHit hitLeft;
	private RaycastHit hitRight;
	private float rayForwardDistance;
	private float rayLeftRightDistance;
	private Vector3 selfPosition;
	private Vector3 newMovePosition;
	private Vector3 oldPosition;
	private float xPosition;
	private float changeLaneTime;
	/// <summary>
	/// Seconds spent on the current lane change; cleared when the car reaches the new lane.
	/// </summary>
	public float changeLaneTimer;
	public bool isCarStop;

	public bool isChangeLane;
	private Transform destroyPoint;

	public GameObject rightIndicator;
	public GameObject leftIndicator;

	[SerializeField]
	private Transform playerPosition;

	void Awake(){

	}

	// Use this for initialization
	void Start () {
		isChangeLane = false;
		isCarStop = false;
		changeLaneTime = 2f;
		isLeft = true;
		isRight = true;
		rayLeftRightDistance = 1f;

		// Captured before the GamePlay reduction and before the MainMenu override to 5, so
		// ResetSpeed returns to the inspector value in both scenes.
		orignalSpeed = speed;
		rayForwardDistance = 2.5f;
		if (SceneManager.GetActiveScene().name.Equals("GamePlay"))
		{
			playerPosition = GameObject.FindGameObjectWithTag("Player").transform;
			TrafficGenrator._instance.carLimitForTraffic++;
			// Only vehicles with a local yaw below 180 degrees are slowed for a slow player. Only
			// they get the repeating speed check, first after 5 s and then every 8 s.
			if (transform.localEulerAngles.y < 180f) {
				if (playerPosition.GetComponentInParent<PlayerMove> ().currentSpeed < 12f) {
					speed -= 3f;
				}
				InvokeRepeating ("ResetSpeedRepeat", 5f, 8f);
			}
		}

		if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
		{
			speed = 5f;
			destroyPoint = GameObject.Find ("TrafficDestroyPoint").transform;
		}
		// A vehicle with neither isCar nor isBus keeps wheelRotationSpeed at 0, so its wheels do
		// not turn.
		if (isCar) {
			wheelRotationSpeed = 6f;
		}
		else if (isBus) {
			wheelRotationSpeed = 5f;
		}
		CheckLane ();
	}
	
	// Update is called once per frame
	void Update () {
			
		if (SceneManager.GetActiveScene().name.Equals("GamePlay"))
		{
			// Movement, lane changes and wheel spin pause during revival time or once the car is
			// stopped, but the removal check below still runs.
			if (!GameManager._instance.isRevivalTime && !isCarStop) {
				// Only travel in Z direction
				transform.Translate (Vector3.forward * Time.deltaTime * speed);
				if (isChangeLane) {
					ChangeLane ();
				} 
				RotateWheels ();//rotatewheels as per cars speed 
			}
			// Check Player
			if (isBus) {
				// If the player is beyond certain threshold or game complete destroy game object
				if (playerPosition.position.z - transform.position.z > 4f || GameManager._instance.isGameComplete) {
					// Lower counter when destroying game object
					TrafficGenrator._instance.carLimitForTraffic--;
					Destroy (gameObject);
				}
			} else {
				if (playerPosition.position.z - transform.position.z > 3f || GameManager._instance.isGameComplete) {
					// Lower counter when destroying game object
					TrafficGenrator._instance.carLimitForTraffic--;
					Destroy (gameObject);
				}
			}
		}
		if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
		{
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
			RotateWheels();
			// In the menu, vehicles are removed 5 units past TrafficDestroyPoint along z and do
			// not touch the traffic counter.
			if (transform.position.z - destroyPoint.position.z > 5f)
			{
				Destroy(this.gameObject);
			}
		}
			
	}

	/// <summary>
	/// Called when another vehicle is ahead. The lane change starts after 2 s with the indicator
	/// on, and a repeated call restarts the delay. Only a move that ChangeLane makes is started:
	/// right from lanes 1 and 3, left from lanes 2 and 4.
	/// </summary>
	public void FrontGameObjectMethodForTraffic(){
		if (SceneManager.GetActiveScene().name.Equals ("GamePlay")) {
			if (GameManager._instance.isGameOver) {
				isCarStop = true;
			}
		}
		// Cancels any speed restore still pending from a finished lane change.
		CancelInvoke ("ResetSpeed");
		if (isRight && (lane1 || lane3)) {
			IndicatorOn ();
			CancelInvoke ("IsChangeLaneTrue");
			Invoke ("IsChangeLaneTrue", 2f);
		} else if (isLeft && (lane2 || lane4)) {
			IndicatorOn ();
			CancelInvoke ("IsChangeLaneTrue");
			Invoke ("IsChangeLaneTrue", 2f);
		}

	}

	/// <summary>
	/// Target of the delayed Invoke; from the next frame Update starts calling ChangeLane.
	/// </summary>
	void IsChangeLaneTrue(){
		isChangeLane = true;
	}

	/// <summary>
	/// Used when the player is ahead. No lane change is started; only the pending speed restore is
	/// cancelled, and the car stops if the game is over.
	/// </summary>
	public void FrontGameObjectMethodForPlayer(){
		CancelInvoke ("ResetSpeed");
		if (GameManager._instance.isGameOver) {
			isCarStop = true;
		}
	}

	/// <summary>
	/// Called each frame while isChangeLane is true. Vector3.Lerp clamps t to 0..1, so after
	/// changeLaneTime (2 s) x equals the target exactly and Mathf.Approximately succeeds. For lane
	/// 1 to lane 2 after 1 s, t = 0.5 and x = -3.46 + 0.5 × 0.87 = -3.025. If the matching isLeft
	/// or isRight turns false midway, no branch runs; the car holds its partial x and the timer
	/// keeps its value until the flag returns.
	/// </summary>
	void ChangeLane(){
		if (lane1 && isRight) {
			newMovePosition = new Vector3 (lane2x, transform.position.y, transform.position.z);
			oldPosition = new Vector3 (lane1x, transform.position.y, transform.position.z);
			changeLaneTimer += Time.deltaTime;
			transform.position = Vector3.Lerp (oldPosition, newMovePosition, changeLaneTimer / changeLaneTime);
			if (Mathf.Approximately (transform.position.x, lane2x)) {
				lane2 = true;
				lane1 = false;
				Invoke ("ResetSpeed", 1f);
				isChangeLane = false;
				changeLaneTimer = 0f;
				IndicatorOff ();
			}
		} else if (lane2 && isLeft) {
			newMovePosition = new Vector3 (lane1x, transform.position.y, transform.position.z);
			oldPosition = new Vector3 (lane2x, transform.position.y, transform.position.z);
			changeLaneTimer += Time.deltaTime;
			transform.position = Vector3.Lerp (oldPosition, newMovePosition, changeLaneTimer / changeLaneTime);
			if (Mathf.Approximately (transform.position.x, lane1x)) {
				lane1 = true;
				lane2 = false;
				Invoke ("ResetSpeed", 1f);
				isChangeLane = false;
				changeLaneTimer = 0f;
				IndicatorOff ();

			}
		} else if (lane3 && isRight) {
			newMovePosition = new Vector3 (lane4x, transform.position.y, transform.position.z);
			oldPosition = new Vector3 (lane3x, transform.position.y, transform.position.z);
			changeLaneTimer += Time.deltaTime;
			transform.position = Vector3.Lerp (oldPosition, newMovePosition, changeLaneTimer / changeLaneTime);
			if (Mathf.Approximately (transform.position.x, lane4x)) {
				lane4 = true;
				lane3 = false;
				Invoke ("ResetSpeed", 1f);
				isChangeLane = false;
				changeLaneTimer = 0f;
				IndicatorOff ();
			}
		} else if (lane4 && isLeft) {
			newMovePosition = new Vector3 (lane3x, transform.position.y, transform.position.z);
			oldPosition = new Vector3 (lane4x, transform.position.y, transform.position.z);
			changeLaneTimer += Time.deltaTime;
			transform.position = Vector3.Lerp (oldPosition, newMovePosition, changeLaneTimer / changeLaneTime);
			if (Mathf.Approximately (transform.position.x, lane3x)) {
				lane4 = false;
				lane3 = true;
				// Arrival in lane 3 from lane 4 restores speed after 2 s; the other three moves
				// wait 1 s.
				Invoke ("ResetSpeed", 2f);
				isChangeLane = false;
				changeLaneTimer = 0f;
				IndicatorOff ();			
			}
		}
	}

	void ResetSpeed(){
		speed = orignalSpeed;
	}

	/// <summary>
	/// Skipped during a lane change. With a player slower than 12 and the vehicle more than 100
	/// units ahead, speed drops by 3 while it is above 5. An original speed of 10 goes 10, 7, 4 and
	/// stays at 4. Otherwise the original speed is restored.
	/// </summary>
	void ResetSpeedRepeat(){
		if (!isChangeLane) {
			if (playerPosition.GetComponentInParent<PlayerMove> ().currentSpeed < 12f && transform.position.z - playerPosition.position.z > 100f) {
				if (speed > 5f) {
					speed -= 3f;
				}
			} else {
				speed = orignalSpeed;
			}
		}
	}

	/// <summary>
	/// The start x must equal a lane constant exactly. Flags are only set here, never cleared, so a
	/// flag already true from the inspector stays true.
	/// </summary>
	void CheckLane(){
		xPosition = transform.position.x;
		lane1x = -3.46f;
		lane2x = -2.59f;
		lane3x = -1.7f;
		lane4x = -0.84f;
		if (xPosition == lane1x) {
			lane1 = true;
		} else if (xPosition == lane2x) {
			lane2 = true;
		}else if (xPosition == lane3x) {
			lane3 = true;
		}else if (xPosition == lane4x) {
			lane4 = true;
		}
	}


	/// <summary>
	/// Rotates each of the first wheelNumber wheels about its local x axis by speed ×
	/// wheelRotationSpeed degrees per call. For example, a car at speed 10 turns 60 degrees per
	/// call. Only 2, 3, 4, 6, 8, 10 and 12 wheels are handled; any other count logs an error on
	/// every call.
	/// </summary>
	void RotateWheels(){
		if (wheelNumber == 2) {
			t1.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t2.Rotate (speed*wheelRotationSpeed, 0f, 0f);
		}else if (wheelNumber == 3) {
			t1.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t2.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t3.Rotate (speed*wheelRotationSpeed, 0f, 0f);
		}else if (wheelNumber == 4) {
			t1.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t2.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t3.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t4.Rotate (speed*wheelRotationSpeed, 0f, 0f);
		}else if (wheelNumber == 6) {
			t1.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t2.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t3.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t4.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t5.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t6.Rotate (speed*wheelRotationSpeed, 0f, 0f);
		}else if (wheelNumber == 8) {
			t1.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t2.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t3.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t4.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t5.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t6.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t7.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t8.Rotate (speed*wheelRotationSpeed, 0f, 0f);
		}else if (wheelNumber == 10) {
			t1.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t2.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t3.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t4.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t5.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t6.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t7.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t8.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t9.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t10.Rotate (speed*wheelRotationSpeed, 0f, 0f);
		}else if (wheelNumber == 12) {
			t1.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t2.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t3.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t4.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t5.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t6.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t7.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t8.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t9.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t10.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t11.Rotate (speed*wheelRotationSpeed, 0f, 0f);
			t12.Rotate (speed*wheelRotationSpeed, 0f, 0f);
		} else {
			Debug.LogError ("you have to right code for your required wheel rotation. Or Enter correct wheelNumer value ");
		}
	}

	void OnTriggerEnter(Collider col){
		
		// An object named Left blocks moves to the right, one named Right blocks moves to the
		// left, and the player blocks both.
		if (col.gameObject.name == "Left" || col.gameObject.tag == "Player") {
			isRight = false;
		}
		if (col.gameObject.name == "Right" || (col.gameObject.tag == "Player")) {
			isLeft = false;
		}
	}

	/// <summary>
	/// Re-applies the block on every physics step that the overlap lasts.
	/// </summary>
	void OnTriggerStay(Collider col){
		
		if (col.gameObject.name == "Left" || col.gameObject.tag == "Player") {
			isRight = false;
		}
		if (col.gameObject.name == "Right" || (col.gameObject.tag == "Player")) {
			isLeft = false;
		}
	}

	/// <summary>
	/// Lifts the block when the matching collider leaves. The flags are not counted, so one exit
	/// clears a block even if another blocking collider is still inside.
	/// </summary>
	void OnTriggerExit(Collider col){
		
		if (col.gameObject.name == "Left" || (col.gameObject.tag == "Player")) {
			isRight = true;
		}
		if (col.gameObject.name == "Right" || (col.gameObject.tag == "Player")) {
			isLeft = true;
		}
    }

    /// <summary>
    /// Lights the indicator on the side ChangeLane will move to: right from lanes 1 and 3, left
    /// from lanes 2 and 4.
    /// </summary>
    void IndicatorOn()
    {
        if (lane1)
        {
            rightIndicator.SetActive(true);
        }
        else if (lane2)
        {
            leftIndicator.SetActive(true);
        }
        else if (lane3)
        {
            rightIndicator.SetActive(true);
        }
        else if (lane4)
        {
            leftIndicator.SetActive(true);
        }
    }

    /// <summary>
    /// Turns off at most one indicator per call, checking the right one first.
    /// </summary>
    void IndicatorOff()
    {
        if (rightIndicator.activeSelf)
        {
            rightIndicator.SetActive(false);
        }
        else if (leftIndicator.activeSelf)
        {
            leftIndicator.SetActive(false);
        }
    }

	void OnDrawGizmosSelected(){
	}

	void OnDrawGizmos(){

	}
}
