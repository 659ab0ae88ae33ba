/*
 * Drives the player vehicle's visuals and its reactions to traffic. Each frame it reads the parent
 * PlayerMove's speed to spin the wheels, shows the brake lights while braking, and writes the
 * close-call count to the UI text. Leaving a "closecall" trigger adds boost time, and above a
 * speed threshold it also counts the close call. Hitting a traffic car fast opens the revive
 * panel. Hitting one slowly makes that car blink until it is destroyed a second later.
 * tempTrafficCar and the blink flag carry that car between the collision, Update, CarHitBoolFalse
 * and RevivPlayer.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerWheelRotation : MonoBehaviour {


    /// <summary>
    /// Static reference assigned in Start, so the last instance to start is the one it holds.
    /// </summary>
    public static PlayerWheelRotation _instance;
    /// <summary>
    /// While true, Update flips tempTrafficCar's active state every 0.2 seconds, making it blink.
    /// </summary>
    bool disableTrafficCarWhichHitPlayer = false;
    float disableTrafficRate;
    [SerializeField]
    float wheelRotationSpeed;

    public float wheelSpeed;
    public int wheelNumber;

    public Coroutine playAgain;

    public int closeCalls;

    public bool isCar;
    public bool isBus;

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

    [Header("Brake Lights")]
    public GameObject[] brakeLight;

    [Header("Head Lights")]
    public GameObject[] headLights;

    public GameObject tempTrafficCar;

    void Start() {
        _instance = this;
        closeCalls = 0;
        // Only levels 10, 13 and 14 switch on headlights, using the first two entries of
        // headLights.
        if (MainMenu.levelNumber == 10 || MainMenu.levelNumber == 13 || MainMenu.levelNumber == 14) {
            headLights[0].SetActive(true);
            headLights[1].SetActive(true);
        }
        // isCar is checked first, so it wins if both flags are set; with neither flag set, the
        // inspector value is kept.
        if (isCar) {
            wheelRotationSpeed = 6.0f;
        } else if (isBus) {
            wheelRotationSpeed = 5.0f;
        }
        wheelSpeed = GetComponentInParent<PlayerMove>().currentSpeed;
    }

    void Update() {
        // Zeroing local X every frame keeps the body on the parent's centre line.
        transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
        wheelSpeed = GetComponentInParent<PlayerMove>().currentSpeed;
        GetComponentInParent<PlayerMove>().closeCallsText.text = closeCalls.ToString();
        // The wheels stop spinning during game over, revival and time over.
        if (!GameManager._instance.isGameOver && !GameManager._instance.isRevivalTime && !GameManager._instance.isTimeOver) {
            RotateWheels();
        }
        if (disableTrafficCarWhichHitPlayer && Time.time > disableTrafficRate) {
            disableTrafficRate = Time.time + 0.2f;
            tempTrafficCar.SetActive(!tempTrafficCar.activeInHierarchy);
        }
        if (PlayerMove._instance.isBrake) {
            brakeLight[0].SetActive(true);
            brakeLight[1].SetActive(true);
        } else {
            brakeLight[0].SetActive(false);
            brakeLight[1].SetActive(false);
        }
    }
    void RotateWheels() {
        // Only the first wheelNumber entries spin, from t1 onward. Each turns wheelSpeed *
        // wheelRotationSpeed degrees about local X per frame, so a car at speed 10 turns its
        // wheels 60 degrees a frame.
        Transform[] wheels = { t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12 };
        switch (wheelNumber) {
            case 2:
            case 3:
            case 4:
            case 6:
            case 8:
            case 10:
            case 12:
                for (int i = 0; i < wheelNumber; i++) {
                    wheels[i].Rotate(wheelSpeed * wheelRotationSpeed, 0, 0);
                }
                break;
            // Counts such as 5, 7 or any value above 12 only log an error and spin no wheels.
            default:
                Debug.LogError("you have to right code for your required wheel rotation. Or Enter correct wheelNumer value ");
                break;
        }
    }
    void OnTriggerExit(Collider col) {
        if (col.tag == "closecall" && !GameManager._instance.isGameComplete && !GameManager._instance.isGameOver && !GameManager._instance.isRevivalTime) {
            GetComponentInParent<PlayerMove>().boostTimer += 1;
            // Each close call adds 1 to boostTimer, capped at maxBoostTime.
            if (GetComponentInParent<PlayerMove>().boostTimer > GetComponentInParent<PlayerMove>().maxBoostTime) {
                GetComponentInParent<PlayerMove>().boostTimer = GetComponentInParent<PlayerMove>().maxBoostTime;
            }
            // Boost is granted at any speed, but the sound and the counter need a speed above
            // 15.9.
            if (wheelSpeed > 15.9f) {
                GetComponentInParent<PlayerMove>().audioSource.PlayOneShot(GetComponentInParent<PlayerMove>().closeCallSound);
                closeCalls += 1;
            }
        }
    }
    void OnCollisionEnter(Collision col) {
        if (col.gameObject.tag == "trafficCar") {
            // tempTrafficCar holds one car, so a car still blinking from a bump is removed now,
            // before the new hit takes the reference.
            if (disableTrafficCarWhichHitPlayer) {
                CancelInvoke("CarHitBoolFalse");
                CarHitBoolFalse();
            }
            // Above speed 9.9 the hit counts as a crash. The traffic car stops, and the revive
            // panel opens unless the game is already over or reviving.
            if (PlayerMove._instance.currentSpeed > 9.9f) {
                col.gameObject.GetComponent<Car_Traffic_Script>().isCarStop = true;
                GetComponentInParent<PlayerMove>().audioSource.PlayOneShot(GetComponentInParent<PlayerMove>().hitSoundFast);
                tempTrafficCar = col.gameObject;
                if (!GameManager._instance.isGameOver && !GameManager._instance.isRevivalTime) {
                    GameManager._instance.RevivePanelActive();
                }
            } else {
                //This is suppose to disable the traffic car when hit with the player, so that we dont enter the loop of constent Slow down.
                tempTrafficCar = col.gameObject;
                disableTrafficCarWhichHitPlayer = true;
                // Disabling the collider stops repeat hits while the car blinks, and the Invoke
                // destroys it after one second.
                tempTrafficCar.GetComponent<BoxCollider>().enabled = false;
                Invoke("CarHitBoolFalse", 1.0f);
                //Check if player is behind the car.
                //We cant stop the script because then car will never gain speed.
                if (col.transform.eulerAngles.y > 170.0f) {
                    col.gameObject.GetComponent<Car_Traffic_Script>().enabled = false;
                } else {
                    GetComponentInParent<PlayerMove>().currentSpeed = col.gameObject.GetComponent<Car_Traffic_Script>().speed - 3.0f;
                }
                GetComponentInParent<PlayerMove>().audioSource.PlayOneShot(GetComponentInParent<PlayerMove>().hitSoundSlow);
            }
        }
    }
    /// <summary>
    /// Ends the blinking and destroys the car, even if it is inactive at that moment.
    /// </summary>
    void CarHitBoolFalse() {
        disableTrafficCarWhichHitPlayer = false;
        Destroy(tempTrafficCar.gameObject);
    }
    //calle when revival panel appears.
    public void RevivPlayer() {
        //destroy the car hit by player. if any
        if (tempTrafficCar != null) {
            Destroy(tempTrafficCar);
        }
        // The player restarts at speed 6 with the tilt on player cleared.
        GetComponentInParent<PlayerMove>().currentSpeed = 6.0f;
        GetComponentInParent<PlayerMove>().player.localEulerAngles = new Vector3(0, 0, 0);
    }
}
