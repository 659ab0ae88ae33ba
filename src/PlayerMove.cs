/*
 * Moves the player vehicle forward every frame, steers it between two lateral positions from
 * device tilt, and sets its speed from race, boost and brake flags that UI buttons or keys toggle.
 * Update refreshes the speed and distance text, then calls PlayerControl only while GameManager
 * reports no game over, revival, time over or pause; PlayerControl shifts the car sideways, eases
 * speed toward a target and then translates it forward. changeSpeedTimer is shared by all speed
 * modes, and every press or release handler zeroes it so the new mode eases from the current
 * speed. A held horn replays its clip, and pressing or releasing it also toggles headlights and
 * GameManager's headlight buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMove : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened PlayerMove.
    /// </summary>
    public static PlayerMove _instance;
    public Transform player;

    #region Variables For Player Movement

    public bool isRace;
    public bool isBrake;
    public bool isBoost;
    public float currentSpeed;
    /// <summary>
    /// changeLaneTimer grows while the device is tilted and sets how far each frame's lateral lerp
    /// moves; changeSpeedTimer drives the speed lerps and restarts at zero on each mode change.
    /// </summary>
    public float changeLaneTimer, changeLaneTime, maxSpeed, boostSpeed, changeSpeedTimer, changeSpeedTime;
    Vector3 oldPosition;
    Vector3 newPosition;
    public float turnAngle, distance;
    public Text closeCallsText;

    #endregion


    public Text distanceText, speedText, closeCallIndicatorText;
    /// <summary>
    /// km and mtr split distance into whole kilometres and the metre remainder for distanceText.
    /// </summary>
    int km;
    int mtr;
    public float turnValue, brakeValue;
    public float boostTimer, maxBoostTime;
    public Image boostImage;
    public AudioClip closeCallSound, hitSoundFast, hitSoundSlow, truckHorn, CarHorn;
    public AudioSource audioSource;
    public GameObject boostEffectImage, boostParticles;
    bool isHorn;
    float hornRate;
    /// <summary>
    /// Records the last tilt direction: false after a right tilt, true after a left tilt. Reversing
    /// direction restarts changeLaneTimer so the new move starts slowly.
    /// </summary>
    bool isLaneChange;

    private void Awake()
    {
        _instance = this;
        // GameObject.Find only returns active objects, so "Nitro" must be active in the scene at
        // Awake; it is then hidden until a boost runs.
        boostEffectImage = GameObject.Find("Nitro");
        boostEffectImage.SetActive(false);
    }

    private void Start()
    {
        isLaneChange = true;
        isHorn = false;

        // brakeValue multiplies the brake lerp's time term, so higher values stop faster: cars 7–9
        // get 1.5, 4–6 and 10 get 1.2, 1–3 get 1.1, and any other value gets 1.
        if (MainMenu.carSelected == 9 || MainMenu.carSelected == 8 || MainMenu.carSelected == 7)
        {
            brakeValue = 1.5f;
        }
        else if (MainMenu.carSelected == 6 || MainMenu.carSelected == 5 || MainMenu.carSelected == 4 || MainMenu.carSelected == 10)
        {
            brakeValue = 1.2f;
        }
        else if (MainMenu.carSelected == 3 || MainMenu.carSelected == 2 || MainMenu.carSelected == 1)
        {
            brakeValue = 1.1f;
        }
        else
        {
            brakeValue = 1f;
        }

        audioSource = GetComponent<AudioSource>();
        changeLaneTimer = 0;
        boostImage.fillAmount = boostTimer / maxBoostTime;
    }

    [SerializeField] float playerInput;

    private void Update()
    {
        // Boost visuals are hidden on every revival frame, whatever the boost state.
        if (GameManager._instance.isRevivalTime)
        {
            boostEffectImage.SetActive(false);
            boostParticles.SetActive(false);
        }

        if (currentSpeed > 15.9f)
        {
            closeCallIndicatorText.color = Color.black;
        }
        else
        {
            closeCallIndicatorText.color = Color.grey;
        }
        // Shown speed is currentSpeed times 5, e.g. 20 becomes "100 Km/h"; "00" pads to two
        // digits, so 1 shows "05".
        speedText.text = (currentSpeed * 5f).ToString("00") + " Km/h";

        updateDistance();

        // Forward translation also happens inside PlayerControl, so the car stops moving entirely
        // in any of these states.
        if (!GameManager._instance.isGameOver && !GameManager._instance.isRevivalTime && !GameManager._instance.isTimeOver && !GameManager._instance.isPause)
        {
            PlayerControl();
        }

        #region Horn Control

        // While the horn is held the clip replays: the truck (car 11) restarts 0.5 s before its
        // clip ends, so plays overlap, while other cars wait 0.5 s after the clip ends.
        if (isHorn && !GameManager._instance.isRevivalTime && !GameManager._instance.isTimeOver && !GameManager._instance.isGameComplete && !GameManager._instance.isGameOver)
        {
            if (MainMenu.carSelected == 11)
            {
                if (Time.time > hornRate)
                {
                    hornRate = Time.time + truckHorn.length - 0.5f;
                    audioSource.PlayOneShot(truckHorn);
                }
            }
            else
            {
                if (Time.time > hornRate)
                {
                    hornRate = Time.time + CarHorn.length + 0.5f;
                    audioSource.PlayOneShot(CarHorn);
                }
            }
        }

        #endregion


        // Revival forces a horn release, which also turns the headlights off and swaps the
        // headlight buttons back.
        if (GameManager._instance.isRevivalTime)
        {
            HornReleased();
        }
    }

    void updateDistance()
    {
        // The int cast binds before division. For example, z = 1404 gives distance 1500, so km = 1
        // and mtr = 500, and mtr / 10 = 50 prints "01.50Km".
        distance = transform.position.z + 96;
        km = (int)distance / 1000;
        mtr = (int)distance % 1000;
        distanceText.text = km.ToString("00") + "." + (mtr / 10).ToString("00") + "Km";
    }

    void OnTriggerExit(Collider col)
    {
        // Leaving a trigger tagged "trackreset" asks the track generator to reset the track.
        if (col.gameObject.tag == "trackreset")
        {
            Track_Genrator._instance.ResetTrack();
        }
    }
    void PlayerControl()
    {
        if (!GameManager._instance.isGameComplete && !GameManager._instance.isPause)
        {
            // Tilt beyond ±0.05 on the x axis counts as steering; smaller readings are treated as
            // centred.
            playerInput = Input.acceleration.x;
            #region Left Right Movement
            if (playerInput > 0.05f)
            {
                if (isLaneChange)
                {
                    changeLaneTimer = 0;
                    isLaneChange = false;
                }
                // Speed bands set the timer growth and the turnValue multiplier. Above 8 the timer
                // grows at deltaTime/10 with turnValue 3–10, from 6 to 8 inclusive it grows at
                // deltaTime/20 with 1.5, and below 6 at deltaTime/50 with 1.2. The >35 and >30
                // bands use identical values.
                if (currentSpeed > 35)
                {
                    changeLaneTimer += Time.deltaTime/10;
                    turnValue = 10;
                }
                else if (currentSpeed > 30)
                {
                    changeLaneTimer += Time.deltaTime / 10;
                    turnValue = 10;
                }
                else if (currentSpeed > 22)
                {
                    changeLaneTimer += Time.deltaTime / 10;
                    turnValue = 8;
                }
                else if (currentSpeed > 16)
                {
                    changeLaneTimer += Time.deltaTime / 10;
                    turnValue = 6;
                }
                else if (currentSpeed > 8)
                {
                    changeLaneTimer += Time.deltaTime / 10;
                    turnValue = 3;
                }
                else if (currentSpeed < 6)
                {
                    changeLaneTimer += Time.deltaTime / 50;
                    turnValue = 1.2f;
                }
                else
                {
                    changeLaneTimer += Time.deltaTime / 20;
                    turnValue = 1.5f;
                }
                oldPosition = transform.position;
                // A right tilt targets x = -0.8, and a left tilt targets x = -3.5.
                newPosition = new Vector3(-0.8f, transform.position.y, transform.position.z);
                // Below speed 3 the timer still accumulates but the car neither slides nor turns.
                if (currentSpeed > 3)
                {
                    // oldPosition is re-read every frame, so each frame covers a growing fraction
                    // of the remaining gap. For example, with changeLaneTime 1 and turnValue 8, a
                    // timer of 0.05 closes 40% of the gap; Lerp clamps the fraction at 1.
                    transform.position = Vector3.Lerp(oldPosition, newPosition, changeLaneTimer / changeLaneTime * turnValue);
                    // The body yaws toward turnAngle until x passes -0.9, within 0.1 of the
                    // target, then straightens at a rate of deltaTime*10.
                    if (transform.position.x < -0.9f)
                    {
                        player.localEulerAngles = new Vector3(0, Mathf.LerpAngle(player.localEulerAngles.y, turnAngle, changeLaneTimer * 3), 0);
                    }
                    else
                    {
                        player.localEulerAngles = new Vector3(0, Mathf.LerpAngle(player.localEulerAngles.y, 0, Time.deltaTime * 10), 0);
                    }
                }
            }
            else if (playerInput < -0.05f)
            {
                if (!isLaneChange)
                {
                    changeLaneTimer = 0;
                    isLaneChange = true;
                }
                if (currentSpeed > 35)
                {
                    changeLaneTimer += Time.deltaTime / 10;
                    turnValue = 10;
                }
                else if (currentSpeed > 30)
                {
                    changeLaneTimer += Time.deltaTime / 10;
                    turnValue = 10;
                }
                else if (currentSpeed > 22)
                {
                    changeLaneTimer += Time.deltaTime / 10;
                    turnValue = 8;
                }
                else if (currentSpeed > 16)
                {
                    changeLaneTimer += Time.deltaTime / 10;
                    turnValue = 6;
                }
                else if (currentSpeed > 8)
                {
                    changeLaneTimer += Time.deltaTime / 10;
                    turnValue = 3;
                }
                else if (currentSpeed < 6)
                {
                    changeLaneTimer += Time.deltaTime / 50;
                    turnValue = 1.2f;
                }
                else
                {
                    changeLaneTimer += Time.deltaTime / 20;
                    turnValue = 1.5f;
                }
                oldPosition = transform.position;
                newPosition = new Vector3(-3.5f, transform.position.y, transform.position.z);
                if (currentSpeed > 3)
                {
                    transform.position = Vector3.Lerp(oldPosition, newPosition, changeLaneTimer / changeLaneTime * turnValue);
                    // Mirror of the right-hand case: the body yaws to -turnAngle until x is within
                    // 0.05 of -3.5.
                    if (transform.position.x > -3.45f)
                    {
                        player.localEulerAngles = new Vector3(0, Mathf.LerpAngle(player.localEulerAngles.y, -turnAngle, changeLaneTimer * 3), 0);
                    }
                    else
                    {
                        player.localEulerAngles = new Vector3(0, Mathf.LerpAngle(player.localEulerAngles.y, 0, Time.deltaTime * 10), 0);
                    }
                }
            }
            else
            {
                // Centred input zeroes the lane timer, so the next tilt starts slowly again; the
                // body straightens only above speed 2.
                changeLaneTimer = 0;
                if (currentSpeed > 2)
                {
                    player.localEulerAngles = new Vector3(0, Mathf.LerpAngle(player.localEulerAngles.y, 0, Time.deltaTime * 10), 0);
                }
            }
            #endregion
        }

        // The boost bar is refreshed every call, even after the game completes and steering stops.
        boostImage.fillAmount = boostTimer / maxBoostTime;

        #region Race Control

        // Priority order is race, then boost, then brake, then coast; race and boost both require
        // !isBrake, so braking overrides them.
        if (isRace && !isBrake && !isBoost)
        {
            changeSpeedTimer += Time.deltaTime;
            // Accelerates toward maxSpeed at two-thirds of the boost rate, because the divisor is
            // scaled by 1.5.
            currentSpeed = Mathf.Lerp(currentSpeed, maxSpeed, changeSpeedTimer / (changeSpeedTime * 1.5f));
        }
        else if (isBoost && !isBrake && isRace || isBoost && !isBrake && !isRace)
        {
            if (boostTimer > 0)
            {
                boostTimer -= Time.deltaTime;
                boostImage.fillAmount = boostTimer / maxBoostTime;
                changeSpeedTimer += Time.deltaTime;
                currentSpeed = Mathf.Lerp(currentSpeed, boostSpeed, changeSpeedTimer / changeSpeedTime);
                boostEffectImage.SetActive(true);
                boostParticles.SetActive(true);
            }
            else
            {
                boostEffectImage.SetActive(false);
                boostParticles.SetActive(false);
                // Subtracting deltaTime can overshoot below zero, so the timer is clamped before
                // the boost ends.
                boostTimer = 0;
                isBoost = false;
                changeSpeedTimer = 0;
            }
        }
        else if (isBrake)
        {
            changeSpeedTimer += Time.deltaTime;
            // Speed eases toward 2, not 0, and the body pitches toward 1 degree while braking.
            currentSpeed = Mathf.Lerp(currentSpeed, 2, (changeSpeedTimer * brakeValue) / changeSpeedTime);
            player.localEulerAngles = new Vector3(Mathf.LerpAngle(player.localEulerAngles.x, 1, changeSpeedTimer * 2), player.localEulerAngles.y, player.localEulerAngles.z);
        }
        else
        {
            // Coasting settles toward speed 6. From above, the timer grows at a third of the rate,
            // so slowing down takes longer than climbing up from below. Exactly 6 leaves the timer
            // unchanged.
            if (currentSpeed > 6)
            {
                changeSpeedTimer += Time.deltaTime / 3;
                currentSpeed = Mathf.Lerp(currentSpeed, 6, changeSpeedTimer / (changeSpeedTime * 4));
            }
            else if (currentSpeed < 6)
            {
                changeSpeedTimer += Time.deltaTime;
                currentSpeed = Mathf.Lerp(currentSpeed, 6, changeSpeedTimer / (changeSpeedTime * 4));
            }
            player.localEulerAngles = new Vector3(0, player.localEulerAngles.y, player.localEulerAngles.z);
        }

        #endregion

        // Translate uses local space, moving currentSpeed / 2 units per second; speed 20 gives 10
        // units/s.
        transform.Translate(Vector3.forward * Time.deltaTime * currentSpeed / 2);

        //Keyboard
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Keys mirror the UI buttons and are read only while PlayerControl runs, under the
            // same state checks as movement.
            RaceDown();
        }
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            RaceUp();
        }
        if (Input.GetKeyDown(KeyCode.RightControl))
        {
            BoostDown();
        }
        if (Input.GetKeyUp(KeyCode.RightControl))
        {
            BoostUp();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            BrakeDown();
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            BrakeUp();
        }
    }

    //Button Controller
    public void RaceDown()
    {
        isRace = true;
        // Zeroing the shared timer makes acceleration ease in from the current speed.
        changeSpeedTimer = 0;
    }

    public void RaceUp()
    {
        isRace = false;
        changeSpeedTimer = 0;
    }

    public void BoostDown()
    {
        // Boost starts only with charge left, and its target is always 5 above maxSpeed.
        if (boostTimer > 0)
        {
            isBoost = true;
            boostSpeed = maxSpeed + 5;
            changeSpeedTimer = 0;
        }
    }

    public void BoostUp()
    {
        // Hides boost visuals even if no boost was running.
        isBoost = false;
        changeSpeedTimer = 0;
        boostEffectImage.SetActive(false);
        boostParticles.SetActive(false);
    }

    public void BrakeDown()
    {
        isBrake = true;
        changeSpeedTimer = 0;
    }

    public void BrakeUp()
    {
        isBrake = false;
        changeSpeedTimer = 0;
    }

    /// <summary>
    /// Clears the mode flags only; changeSpeedTimer and the boost visuals keep their values, and
    /// the next PlayerControl call coasts.
    /// </summary>
    public void ResetPlayerBoolValues()
    {
        isBoost = false;
        isBrake = false;
        isRace = false;
    }

    #region Horn

    public void HornPressed()
    {
        isHorn = true;
        // Expects PlayerWheelRotation in a child with at least two headLights entries.
        GetComponentInChildren<PlayerWheelRotation>().headLights[0].SetActive(true);
        GetComponentInChildren<PlayerWheelRotation>().headLights[1].SetActive(true);
        GameManager._instance.headLightOnBtn.SetActive(false);
        GameManager._instance.headLightOffBtn.SetActive(true);
    }
    public void HornReleased()
    {
        // Also called every revival frame from Update, which keeps the headlights off and the
        // on-button shown.
        isHorn = false;
        GetComponentInChildren<PlayerWheelRotation>().headLights[0].SetActive(false);
        GetComponentInChildren<PlayerWheelRotation>().headLights[1].SetActive(false);
        GameManager._instance.headLightOnBtn.SetActive(true);
        GameManager._instance.headLightOffBtn.SetActive(false);
    }
    #endregion
}
