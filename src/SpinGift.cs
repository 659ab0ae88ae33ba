/*
 * Runs a daily prize wheel. The ticket count and the time of the next free ticket are kept in
 * PlayerPrefs. Update hands out one ticket once that time has passed and the count is zero, and
 * shows a countdown otherwise. PlayWheel spends a ticket, draws a prize number from 1 to 10 with
 * per-number reroll limits and plays the clip of that number. After timed delays it plays a sound
 * and applies the prize: cash, tickets, a car unlock or an upgrade of the selected car, with one
 * ticket refunded when there is nothing left to unlock or upgrade. isGetWheelReward blocks new
 * spins and the free-ticket grant until GetYourReward closes the prize panel.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class SpinGift : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so it stays null for any script that reads it before this component has
	/// started.
	/// </summary>
	public static SpinGift _instance;
	public Text timerIntervalText;
	/// <summary>
	/// Refreshed at the top of every Update and compared with target_date, the moment the next free
	/// ticket is due, whose saved copy is the "spintime" pref.
	/// </summary>
	DateTime current_date;
	DateTime target_date;
	TimeSpan timeInterval;
	string previousDateStr;
	float timeIntervalInFloat;
	bool isDisplayCountdown;

	public Animation anim;
	public Text ticketText;
	public Text rewardText;
	public Button wheelBtn;
	public GameObject RewardBtnPanel;
	public GameObject timerImage;
	public GameObject cashIcon;
    public GameObject unlockCarIcon;
    public GameObject ticketIcon;
    public GameObject policeCarIcon;
    public GameObject upgradeCarIcon;

    /// <summary>
    /// These per-number draw counters live only for the current spin: GetRandomNumber rerolls while
    /// a counter is under its limit, and Start and GetYourReward zero them all, so values set in
    /// the inspector are overwritten.
    /// </summary>
    [SerializeField]
    int secondCounter;

    [SerializeField]
    int thirdCounter;

    [SerializeField]
    int forthCounter;

    [SerializeField]
    int sixthCounter;

    [SerializeField]
    int sevenCounter;

    [SerializeField]
    int eightCounter;

    [SerializeField]
    int tenthCounter;

    /// <summary>
    /// Prize chosen for the current spin, from 1 to 10. PlayWheelAnim reads it at once and
    /// ShowRewardPanelBtn nine seconds later, so any write in between, such as SpinMethod's,
    /// changes the prize that is applied.
    /// </summary>
    int GiftNumber;
    /// <summary>
    /// True while no prize is pending; PlayWheel clears it and GetYourReward sets it again.
    /// </summary>
    public bool isGetWheelReward;
    /// <summary>
    /// In-memory copy of the "ticket" pref; every change to it is written back to that pref.
    /// </summary>
    public int ticketNumber;
    public AudioClip giftSound;

    void Start () {
		_instance = this;
		// Runs before the timer check so that ticketNumber holds the saved count before the first
		// Update.
		SetPrefferences ();
		isGetWheelReward = true;
		secondCounter = thirdCounter = forthCounter = sixthCounter = sevenCounter = eightCounter = tenthCounter = 0;
		GiftNumber = 0;

            if (!PlayerPrefs.HasKey("spintime")) {
                current_date = DateTime.Now;
                // On the first run the due time is one second in the past, so no countdown is
                // shown at start.
                target_date = current_date.AddSeconds(-1);
                // The time is stored as text with Convert.ToString and read back with
                // Convert.ToDateTime, both in the invariant culture, so a change of the phone's
                // language or date format between sessions still reads it back.
                PlayerPrefs.SetString("spintime", Convert.ToString(target_date, CultureInfo.InvariantCulture));
            } else {
                target_date = Convert.ToDateTime(PlayerPrefs.GetString("spintime"), CultureInfo.InvariantCulture);
            }

            current_date = DateTime.Now;


            // Picks the starting state: timer hidden once the due time is reached, otherwise shown
            // and updated each frame.
            if (current_date >= target_date) {
                isDisplayCountdown = false;
                timerIntervalText.gameObject.SetActive(false);
                timerImage.SetActive(false);
            } else {
                isDisplayCountdown = true;
                timerIntervalText.gameObject.SetActive(true);
                timerImage.SetActive(true);

            }
    }
	void Update() {
		current_date = DateTime.Now;

		// Read from PlayerPrefs every frame, so ticket changes written by other code also reach
		// the label.
		ticketText.text = PlayerPrefs.GetInt ("ticket").ToString ();
		if (isDisplayCountdown) {
			CheckAndShowRemainingTime ();
		}

		
		// Grants the free ticket only when the due time has passed, no tickets are left and no
		// prize is pending. It then writes the count of 1 straight to the pref.
		if(target_date <= current_date && ticketNumber == 0 && isGetWheelReward) {
            isDisplayCountdown = false;
			timerIntervalText.gameObject.SetActive (false);
			timerImage.SetActive (false);
            ticketNumber++;
            PlayerPrefs.SetInt("ticket", ticketNumber);
        }

        // With no tickets, a future due time and no pending prize the countdown is shown. After
        // the last ticket is spent this happens only once GetYourReward has set isGetWheelReward
        // back to true.
        if (ticketNumber == 0 && target_date > current_date && isGetWheelReward) {
            isDisplayCountdown = true;
            timerIntervalText.gameObject.SetActive(true);
            timerImage.SetActive(true);
        } else if (ticketNumber > 0) {
            timerIntervalText.gameObject.SetActive(false);
            timerImage.SetActive(false);
        }

		
		// Keyboard handlers. Insert uses GetKey, so SpinMethod runs on every frame the key is
		// held, while the other two fire once per press.
		if (Input.GetKeyDown (KeyCode.Space)) {
			CheckSpinTime ();
		}

		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			AddOneDay ();
		}

		if (Input.GetKey (KeyCode.Insert)) {
			SpinMethod ();
		}
	}
	/// <summary>
	/// Moves the due time one minute past the current frame's time and saves it in the
	/// invariant-culture format that Start reads.
	/// </summary>
	void AddOneDay() {
		target_date = current_date.AddMinutes (1);
		previousDateStr = Convert.ToString (target_date);
        PlayerPrefs.SetString("spintime", Convert.ToString(target_date, CultureInfo.InvariantCulture));
	}

	void CheckSpinTime() {

        if (current_date >= target_date)
        {
        }
    }

	void CheckAndShowRemainingTime() {
		// Only the Hours, Minutes and Seconds parts are shown and Days is dropped. For example, a
		// due time of 10:00:00 tomorrow seen at 13:30:15 gives 20:29:45.
		timeInterval = target_date - current_date;
		timerIntervalText.text = timeInterval.Hours.ToString("00") + ":" + timeInterval.Minutes.ToString("00") + ":" + timeInterval.Seconds.ToString("00");
	}

	public void SpinMethod() {
		// The integer overload of Random.Range excludes its maximum, so this writes 0 to 4 into
		// GiftNumber.
		GiftNumber = UnityEngine.Random.Range (0, 5);
        Debug.LogError("Gift number \t" + GiftNumber);
	}

	/// <summary>
	/// Button handler. A spin needs both a held ticket and no pending prize; otherwise the ticket
	/// bundle panel opens and the wheel panel closes.
	/// </summary>
	public void PlayWheel() {
        MainMenu._instance.BtnSound();
        if (isGetWheelReward && ticketNumber > 0) {
            // Drawing must come first, because PlayWheelAnim picks its clip from GiftNumber.
            GetRandomNumber();
            PlayWheelAnim();
            isGetWheelReward = false;
            // The button stays disabled until GetYourReward, so the nine-second reveal cannot be
            // restarted by another press.
            wheelBtn.interactable = false;
        } else {
            MainMenu._instance.ticketBundlePanel.SetActive(true);
            MainMenu._instance.wheelGiftPanel.SetActive(false);
        }

		
	}

	void GetRandomNumber() {
		// Draws from 1 to 10. Numbers 1, 5 and 9 are kept on their first draw. The first draw of
		// 2, 3 or 4 in a spin is rerolled and the second kept. The first two draws of 6, 7, 8 or
		// 10 are rerolled and the third kept. For example, draws 6, 2, 6, 9 give 9. Every reroll
		// is a recursive call that overwrites GiftNumber, so the deepest call decides. There are
		// at most 11 rerolls (three plus eight), so one spin needs at most 12 draws.
		GiftNumber = UnityEngine.Random.Range (1, 11);
		switch (GiftNumber) {
		case 2:
			secondCounter++;
			if (secondCounter < 2) {
				GetRandomNumber ();
			}
			break;

		case 3:
			thirdCounter++;
			if (thirdCounter < 2) {
				GetRandomNumber ();
			}
			break;

		case 4:
			forthCounter++;
			if (forthCounter < 2) {
				GetRandomNumber ();
			}
			break;

		case 6:
			sixthCounter++;
			if (sixthCounter < 3) {
				GetRandomNumber ();
			}
			break;

		case 7:
			sevenCounter++;
			if (sevenCounter < 3) {
				GetRandomNumber ();
			}
			break;

		case 8:
			eightCounter++;
			if (eightCounter < 3) {
				GetRandomNumber ();
			}
			break;

		case 10:
			tenthCounter++;
			if (tenthCounter < 3) {
				GetRandomNumber ();
			}
			break;

		default:
			break;
		}
	}

	void PlayWheelAnim() {
		if (ticketNumber > 0) {
            
			// The ticket is spent here, before the animation.
			ticketNumber--;
			// Spending the last ticket starts the one-day wait for the next free ticket and saves
			// it, so the wait carries across sessions.
			if (ticketNumber == 0) {
                target_date = DateTime.Now;
                target_date = target_date.AddDays(1);
                PlayerPrefs.SetString("spintime", Convert.ToString(target_date, CultureInfo.InvariantCulture));
            }
			PlayerPrefs.SetInt ("ticket", ticketNumber);
		}

		// Each prize number plays the clip of the same name and stops any running clip. GiftNumber
		// 0 plays nothing.
		if (GiftNumber == 1) {
			anim.Play ("1", PlayMode.StopAll);
		} else if (GiftNumber == 2) {
			anim.Play ("2", PlayMode.StopAll);
		} else if (GiftNumber == 3) {
			anim.Play ("3", PlayMode.StopAll);
		} else if (GiftNumber == 4) {
			anim.Play ("4", PlayMode.StopAll);
		} else if (GiftNumber == 5) {
			anim.Play ("5", PlayMode.StopAll);
		} else if (GiftNumber == 6) {
			anim.Play ("6", PlayMode.StopAll);
		} else if (GiftNumber == 7) {
			anim.Play ("7", PlayMode.StopAll);
		} else if (GiftNumber == 8) {
			anim.Play ("8", PlayMode.StopAll);
		} else if (GiftNumber == 9) {
			anim.Play ("9", PlayMode.StopAll);
		} else if (GiftNumber == 10) {
			anim.Play ("10", PlayMode.StopAll);
		}
		// Timed to the clips: the sound plays at 8 seconds and the prize is applied at 9. Because
		// both are Invoke calls, they do not fire if this component is disabled or destroyed
		// first.
		Invoke ("ShowRewardPanelBtn", 9);
        Invoke("PlayGiftSound", 8f);
	}

    void PlayGiftSound() {
        // Plays the clip through MainMenu's button AudioSource.
        MainMenu._instance.btnSound.PlayOneShot(giftSound);
    }

	void ShowRewardPanelBtn() {
        // Every icon is hidden first, so the panel shows only the icon of the prize applied below.
        HideIconsInRewardsBtnPanel ();
		RewardBtnPanel.SetActive (true);
		// Applies the prize of GiftNumber. Nothing is applied for 0, and then rewardText keeps
		// whatever it last showed.
		if (GiftNumber == 1) {
			Gift1 ();
		} else if (GiftNumber == 2) {
			Gift2 ();
		} else if (GiftNumber == 3) {
			Gift3();
		} else if (GiftNumber == 4) {
			Gift4();
		} else if (GiftNumber == 5) {
			Gift5();
		} else if (GiftNumber == 6) {
			Gift6();
		} else if (GiftNumber == 7) {
			Gift7();
		} else if (GiftNumber == 8) {
			Gift8();
		} else if (GiftNumber == 9) {
			Gift9();
		} else if (GiftNumber == 10) {
			Gift10();
		}
	}

	void SetBoolTrue() {
	}

	void SetPrefferences() {
		// A first run starts with one ticket.
		if (!PlayerPrefs.HasKey ("ticket")) {
			PlayerPrefs.SetInt ("ticket", 1);
		}

		ticketNumber = PlayerPrefs.GetInt ("ticket");

	}

	void Gift1 () {
        rewardText.text = "You have received 2,500 cash.";
        cashIcon.SetActive(true);
        // A missing "cash" key reads as 0, so the first cash prize saves exactly 2500.
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 2500);
    }

    void Gift2 () {
		rewardText.text = "You have received 2 tickets.";
        ticketIcon.SetActive(true);
        PlayerPrefs.SetInt ("ticket", PlayerPrefs.GetInt ("ticket") + 2);
		// Adds to the saved count, which PlayWheelAnim has already lowered, and copies it back.
		// For example, spending the only ticket saves 0, and this prize then makes it 2.
		ticketNumber = PlayerPrefs.GetInt ("ticket");
	}

	void Gift3() {
        // The unlock check sets rewardText, so this prize writes no text of its own.
        CheckOf4rthCarUnlock();
        unlockCarIcon.SetActive(true);
	}

	void Gift4() {
        // Like Gift3, the upgrade check writes the message, including the refund case.
        CheckCurrentCarUpgrade();
        upgradeCarIcon.SetActive(true);
    }

	void Gift5() {
		rewardText.text = "You have received 5,000 cash.";
        cashIcon.SetActive(true);
        PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 5000);
	}

	void Gift6() {
		rewardText.text = "You have received 3 tickets.";
        ticketIcon.SetActive(true);
        PlayerPrefs.SetInt ("ticket", PlayerPrefs.GetInt ("ticket") + 3);
		ticketNumber = PlayerPrefs.GetInt ("ticket");
	}

	void Gift7() {
		rewardText.text = "You have received 10,000 cash.";
        cashIcon.SetActive(true);
        PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 10000);
	}

	void Gift8() {
        CheckOfPoliceCarUnlock();
        policeCarIcon.SetActive(true);
	}

	void Gift9() {
		rewardText.text = "You have received 1 ticket.";
        ticketIcon.SetActive(true);
        PlayerPrefs.SetInt ("ticket", PlayerPrefs.GetInt ("ticket") + 1);
		ticketNumber = PlayerPrefs.GetInt ("ticket");
	}

	void Gift10() {
		rewardText.text = "You have received 20,000 cash.";
        cashIcon.SetActive(true);
        PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 20000);
	}

	/// <summary>
	/// Prize panel button. It closes the panel, zeroes the reroll counters for the next spin and
	/// allows spins and the free-ticket grant again.
	/// </summary>
	public void GetYourReward() {
		RewardBtnPanel.SetActive (false);
		secondCounter = thirdCounter = forthCounter = sixthCounter = sevenCounter = eightCounter = tenthCounter = 0;
		isGetWheelReward = true;
		wheelBtn.interactable = true;
    }

    void HideIconsInRewardsBtnPanel() {
        cashIcon.SetActive(false);
        unlockCarIcon.SetActive(false);
        ticketIcon.SetActive(false);
        policeCarIcon.SetActive(false);
        upgradeCarIcon.SetActive(false);
    }

    /// <summary>
    /// Refund used when a car prize has no effect; it keeps the pref and ticketNumber equal.
    /// </summary>
    void Return1Ticket() {
        PlayerPrefs.SetInt("ticket", PlayerPrefs.GetInt("ticket") + 1);
        ticketNumber = PlayerPrefs.GetInt("ticket");
    }

    void CheckOf4rthCarUnlock() {
        // A "car3" value of 1 means the car is unlocked. In that case one ticket is refunded
        // instead of unlocking it again.
        if (PlayerPrefs.GetInt("car3") == 1)
        {
            rewardText.text = "4th Car is already unlock\n So \n 1 ticket is return back.";
            Return1Ticket();
        }
        else
        {
            PlayerPrefs.SetInt("car3", 1);
            rewardText.text = "4th Car is unlock.";
        }
    }

    void CheckOfPoliceCarUnlock()
    {
        // Same as the fourth-car check, but for the "car6" key.
        if (PlayerPrefs.GetInt("car6") == 1)
        {
            rewardText.text = "Police Car is already unlock\n So \n 1 ticket is return back.";
            Return1Ticket();
        }
        else
        {
            PlayerPrefs.SetInt("car6", 1);
            rewardText.text = "Police Car is unlock.";
        }
    }

    /// <summary>
    /// Upgrades the car at MainMenu.carSelected in two steps, "carNupdate1" then "carNupdate2".
    /// Once both are 1, or when the car is locked, one ticket is refunded. An index outside 0 to 11
    /// matches no branch, so no pref changes, no ticket is refunded and rewardText keeps its
    /// earlier text.
    /// </summary>
    void CheckCurrentCarUpgrade()
    {
        // Car 0 has no "car0" lock key check, so only its two upgrade keys decide the result.
        if(MainMenu.carSelected == 0)
        {
            // Both steps done means fully upgraded, so one ticket is refunded.
            if (PlayerPrefs.GetInt("car0update1") == 1 && PlayerPrefs.GetInt("car0update2") == 1)
            {
                rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                Return1Ticket();
            }
            else if (PlayerPrefs.GetInt("car0update1") == 1) {
                PlayerPrefs.SetInt("car0update2", 1);
                rewardText.text = "Current car has upgraded.";
            }
            else
            {
                PlayerPrefs.SetInt("car0update1", 1);
                rewardText.text = "Current car has upgraded.";
            }
        }
        else if(MainMenu.carSelected == 1)
        {
            // Cars 1 to 11 first need their "carN" key equal to 1. Their upgrade steps then follow
            // the same order as car 0.
            if (PlayerPrefs.GetInt("car1") == 1)
            {
                if (PlayerPrefs.GetInt("car1update1") == 1 && PlayerPrefs.GetInt("car1update2") == 1)
                {
                    rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                    Return1Ticket();
                }
                else if (PlayerPrefs.GetInt("car1update1") == 1)
                {
                    PlayerPrefs.SetInt("car1update2", 1);
                    rewardText.text = "Current car has upgraded.";
                }
                else
                {
                    PlayerPrefs.SetInt("car1update1", 1);
                    rewardText.text = "Current car has upgraded.";
                }
            }
            else
            {
                // A locked car is not upgraded and the ticket comes back.
                rewardText.text = "Current car has not upgrade\nbecause it is lock.\n So 1 ticket is return back.";
                Return1Ticket();
            }
        }
        else if (MainMenu.carSelected == 2)
        {

            if (PlayerPrefs.GetInt("car2") == 1)
            {
                if (PlayerPrefs.GetInt("car2update1") == 1 && PlayerPrefs.GetInt("car2update2") == 1)
                {
                    rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                    Return1Ticket();
                }
                else if (PlayerPrefs.GetInt("car2update1") == 1)
                {
                    PlayerPrefs.SetInt("car2update2", 1);
                    rewardText.text = "Current car has upgraded.";
                }
                else
                {
                    PlayerPrefs.SetInt("car2update1", 1);
                    rewardText.text = "Current car has upgraded.";
                }
            }
            else
            {
                rewardText.text = "Current car has not upgrade\nbecause it is lock.\n So 1 ticket is return back.";
                Return1Ticket();
            }
        }
        else if (MainMenu.carSelected == 3)
        {

            // "car3" is the same key that Gift3 sets, so a fourth car won from the wheel can later
            // be upgraded by this prize.
            if (PlayerPrefs.GetInt("car3") == 1)
            {
                if (PlayerPrefs.GetInt("car3update1") == 1 && PlayerPrefs.GetInt("car3update2") == 1)
                {
                    rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                    Return1Ticket();
                }
                else if (PlayerPrefs.GetInt("car3update1") == 1)
                {
                    PlayerPrefs.SetInt("car3update2", 1);
                    rewardText.text = "Current car has upgraded.";
                }
                else
                {
                    PlayerPrefs.SetInt("car3update1", 1);
                    rewardText.text = "Current car has upgraded.";
                }
            }
            else
            {
                rewardText.text = "Current car has not upgrade\nbecause it is lock.\n So 1 ticket is return back.";
                Return1Ticket();
            }
        }
        else if (MainMenu.carSelected == 4)
        {

            if (PlayerPrefs.GetInt("car4") == 1)
            {
                if (PlayerPrefs.GetInt("car4update1") == 1 && PlayerPrefs.GetInt("car4update2") == 1)
                {
                    rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                    Return1Ticket();
                }
                else if (PlayerPrefs.GetInt("car4update1") == 1)
                {
                    PlayerPrefs.SetInt("car4update2", 1);
                    rewardText.text = "Current car has upgraded.";
                }
                else
                {
                    PlayerPrefs.SetInt("car4update1", 1);
                    rewardText.text = "Current car has upgraded.";
                }
            }
            else
            {
                rewardText.text = "Current car has not upgrade\nbecause it is lock.\n So 1 ticket is return back.";
                Return1Ticket();
            }
        }
        else if (MainMenu.carSelected == 5)
        {

            if (PlayerPrefs.GetInt("car5") == 1)
            {
                if (PlayerPrefs.GetInt("car5update1") == 1 && PlayerPrefs.GetInt("car5update2") == 1)
                {
                    rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                    Return1Ticket();
                }
                else if (PlayerPrefs.GetInt("car5update1") == 1)
                {
                    PlayerPrefs.SetInt("car5update2", 1);
                    rewardText.text = "Current car has upgraded.";
                }
                else
                {
                    PlayerPrefs.SetInt("car5update1", 1);
                    rewardText.text = "Current car has upgraded.";
                }
            }
            else
            {
                rewardText.text = "Current car has not upgrade\nbecause it is lock.\n So 1 ticket is return back.";
                Return1Ticket();
            }
        }
        else if (MainMenu.carSelected == 6)
        {

            // "car6" is the key that the police car prize sets.
            if (PlayerPrefs.GetInt("car6") == 1)
            {
                if (PlayerPrefs.GetInt("car6update1") == 1 && PlayerPrefs.GetInt("car6update2") == 1)
                {
                    rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                    Return1Ticket();
                }
                else if (PlayerPrefs.GetInt("car6update1") == 1)
                {
                    PlayerPrefs.SetInt("car6update2", 1);
                    rewardText.text = "Current car has upgraded.";
                }
                else
                {
                    PlayerPrefs.SetInt("car6update1", 1);
                    rewardText.text = "Current car has upgraded.";
                }
            }
            else
            {
                rewardText.text = "Current car has not upgrade\nbecause it is lock.\n So 1 ticket is return back.";
                Return1Ticket();
            }
        }
        else if (MainMenu.carSelected == 7)
        {

            if (PlayerPrefs.GetInt("car7") == 1)
            {
                if (PlayerPrefs.GetInt("car7update1") == 1 && PlayerPrefs.GetInt("car7update2") == 1)
                {
                    rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                    Return1Ticket();
                }
                else if (PlayerPrefs.GetInt("car7update1") == 1)
                {
                    PlayerPrefs.SetInt("car7update2", 1);
                    rewardText.text = "Current car has upgraded.";
                }
                else
                {
                    PlayerPrefs.SetInt("car7update1", 1);
                    rewardText.text = "Current car has upgraded.";
                }
            }
            else
            {
                rewardText.text = "Current car has not upgrade\nbecause it is lock.\n So 1 ticket is return back.";
                Return1Ticket();
            }
        }
        else if (MainMenu.carSelected == 8)
        {

            if (PlayerPrefs.GetInt("car8") == 1)
            {
                if (PlayerPrefs.GetInt("car8update1") == 1 && PlayerPrefs.GetInt("car8update2") == 1)
                {
                    rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                    Return1Ticket();
                }
                else if (PlayerPrefs.GetInt("car8update1") == 1)
                {
                    PlayerPrefs.SetInt("car8update2", 1);
                    rewardText.text = "Current car has upgraded.";
                }
                else
                {
                    PlayerPrefs.SetInt("car8update1", 1);
                    rewardText.text = "Current car has upgraded.";
                }
            }
            else
            {
                rewardText.text = "Current car has not upgrade\nbecause it is lock.\n So 1 ticket is return back.";
                Return1Ticket();
            }
        }
        else if (MainMenu.carSelected == 9)
        {

            if (PlayerPrefs.GetInt("car9") == 1)
            {
                if (PlayerPrefs.GetInt("car9update1") == 1 && PlayerPrefs.GetInt("car9update2") == 1)
                {
                    rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                    Return1Ticket();
                }
                else if (PlayerPrefs.GetInt("car9update1") == 1)
                {
                    PlayerPrefs.SetInt("car9update2", 1);
                    rewardText.text = "Current car has upgraded.";
                }
                else
                {
                    PlayerPrefs.SetInt("car9update1", 1);
                    rewardText.text = "Current car has upgraded.";
                }
            }
            else
            {
                rewardText.text = "Current car has not upgrade\nbecause it is lock.\n So 1 ticket is return back.";
                Return1Ticket();
            }
        }
        else if (MainMenu.carSelected == 10)
        {

            if (PlayerPrefs.GetInt("car10") == 1)
            {
                if (PlayerPrefs.GetInt("car10update1") == 1 && PlayerPrefs.GetInt("car10update2") == 1)
                {
                    rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                    Return1Ticket();
                }
                else if (PlayerPrefs.GetInt("car10update1") == 1)
                {
                    PlayerPrefs.SetInt("car10update2", 1);
                    rewardText.text = "Current car has upgraded.";
                }
                else
                {
                    PlayerPrefs.SetInt("car10update1", 1);
                    rewardText.text = "Current car has upgraded.";
                }
            }
            else
            {
                rewardText.text = "Current car has not upgrade\nbecause it is lock.\n So 1 ticket is return back.";
                Return1Ticket();
            }
        }
        else if (MainMenu.carSelected == 11)
        {

            // Car 11 is the last index handled; the same lock, step and refund rules apply.
            if (PlayerPrefs.GetInt("car11") == 1)
            {
                if (PlayerPrefs.GetInt("car11update1") == 1 && PlayerPrefs.GetInt("car11update2") == 1)
                {
                    rewardText.text = "Current car is already\n MAX upgraded.\n So 1 ticket is return back.";
                    Return1Ticket();
                }
                else if (PlayerPrefs.GetInt("car11update1") == 1)
                {
                    PlayerPrefs.SetInt("car11update2", 1);
                    rewardText.text = "Current car has upgraded.";
                }
                else
                {
                    PlayerPrefs.SetInt("car11update1", 1);
                    rewardText.text = "Current car has upgraded.";
                }
            }
            else
            {
                rewardText.text = "Current car has not upgrade\nbecause it is lock.\n So 1 ticket is return back.";
                Return1Ticket();
            }
        }
    }
}
