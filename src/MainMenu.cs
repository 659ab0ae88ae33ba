/*
 * Runs the game's front-end menu. It shows and hides panels and keeps the chosen mode,
 * environment, traffic direction, level and car in static fields. Cash, unlocks, upgrades and
 * settings are stored in PlayerPrefs. Most buttons send a fixed string to UiButtions, while car
 * browsing, upgrades, level stepping and rewarded videos have their own public methods. Start
 * seeds missing PlayerPrefs keys before any screen reads them. CheckVehiclesUnlocking and
 * CheckUpgradedCar set the prices that BuyCars and UpgradeCars later charge, so they must run
 * first; a finished rewarded video raises a static flag that Update turns into a payout chosen by
 * videoRewardstr.
 */
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    /// <summary>
    /// Set in Awake to the instance that woke most recently, so a second MainMenu in the scene
    /// would replace the first.
    /// </summary>
    public static MainMenu _instance;

    /// <summary>
    /// Base model of each car, indexed by carSelected from 0 to 11. ActiveCars shows one entry from
    /// this array, update1PlayerCars or update2PlayerCars for the same index, so all three arrays
    /// need the same order and at least 12 entries.
    /// </summary>
    [Header("Player Cars")]
    public GameObject[] playerCars;

    /// <summary>
    /// Model shown once the car's first upgrade key (carNupdate1) is 1, and also used as the
    /// stage-one preview in CheckUpgradedCar.
    /// </summary>
    [Header("Player Cars")]
    public GameObject[] update1PlayerCars;
    /// <summary>
    /// Model shown once both upgrade keys are 1, and also used as the stage-two preview in
    /// CheckUpgradedCar.
    /// </summary>
    [Header("Player Cars")]
    public GameObject[] update2PlayerCars;

    public GameObject mainMenuPanel;
    public GameObject wheelGiftPanel;
    public GameObject quitPanel;
    public GameObject levelsPanel;
    public GameObject storePanel;
    public GameObject morePanel;
    public GameObject coinsBundlePanel;
    public GameObject unLocklevelPanel;
    public GameObject giftPanel;
    public GameObject ticketBundlePanel;
    public GameObject modePanel;
    public GameObject environmentPanel;
    public GameObject loadingPanel;

    /// <summary>
    /// The store panel pairs with StoreCamera and every other panel with mainMenuCamera. Each
    /// switch to or from the store here toggles both cameras so that only one of them is active.
    /// </summary>
    public GameObject mainMenuCamera;
    public GameObject StoreCamera;

    public GameObject soundOnBtn;
    public GameObject soundOffBtn;

    public GameObject levelDescriptionBgImg;

    /// <summary>
    /// Static, so the value outlasts a scene load. When Start finds it true, the menu opens on the
    /// levels panel and clears the flag, so the next fresh load opens on the main menu.
    /// </summary>
    public static bool isLevelPanel;
    /// <summary>
    /// Index from 0 to 11 of the car shown in the store. It is static, so the choice is still set
    /// after a scene change. RightButton and LeftButton wrap it at both ends.
    /// </summary>
    public static int carSelected;

    public Text carPriceText;

    public Text showCashText;
    public Text showCashText1;

    public Text showUpgradePirceText;
    public Text levelDescriptionText;

    /// <summary>
    /// Set by CheckVehiclesUnlocking when a locked car is displayed, and charged by BuyCars and the
    /// video or share unlock. When an owned car is shown it keeps its last value.
    /// </summary>
    int buyCarPrice;
    /// <summary>
    /// Set by CheckUpgradedCar for the stage being previewed and charged by UpgradeCars.
    /// </summary>
    int upgradeCarPrice;

    /// <summary>
    /// Selected level from 1 to 15; LevelDescriptionFunction also handles 0 with a prompt. It is
    /// static across scenes and mirrored by the zero-based levelcount.
    /// </summary>
    public static int levelNumber = 1;

    public GameObject buyButton;
    public GameObject playBtn;
    public GameObject UpgradeCheckBtn;
    public GameObject UpgradeDoneBtn;
    public GameObject nextBtn;
    public GameObject maxImage;
    public GameObject unlockLevelBtn;
    public GameObject removeAdsBtn;

    public Image imgSpeed;
    public Image imgBrake;
    public Image imgHandling;

    public Image imgSpeedUpgrade;
    public Image imgBrakeUpgrade;
    public Image imgHandlingUpgrade;

    /// <summary>
    /// Drives the upgrade button as a toggle. True means the next CheckUpgradedCar call opens the
    /// preview; false means it closes the preview and restores the normal view.
    /// </summary>
    private bool isUpgradeCarCheck = false;
    /// <summary>
    /// Remembers which screen opened the gift panel, so the back chain knows where to return. The
    /// store and coin bundle flags below work the same way and are cleared when back is used.
    /// </summary>
    private bool giftFromMainMenu = false;
    private bool giftFromStore = false;
    private bool storeFromEnvironment = false;
    private bool storeFromLevels = false;
    private bool coinBundleFromEviro = false;
    private bool coinBundleFromMainMenu = false;

    public AudioSource btnSound;
    public AudioClip btnSoundClip;

    /// <summary>
    /// Raised outside this class when a rewarded video ends. Update reads it, pays one reward and
    /// clears it.
    /// </summary>
    public static bool isRewardedVideoComplete;
    /// <summary>
    /// Reward kind written by WatchVideo before the ad starts; Update compares it against
    /// "unlockcar", "unlocklevel", "rewardcash" and "rewardticket".
    /// </summary>
    private string videoRewardstr;
    /// <summary>
    /// Videos still needed to unlock the displayed car. It is loaded from that car's carNvideoCount
    /// key in CheckVehiclesUnlocking and decremented by UnlockCarVideoComplete.
    /// </summary>
    private static int remainingVideoCountValue;

    [Header("Level Buttons")]
    public GameObject[] levelBtn;
    /// <summary>
    /// Zero-based index into levelBtn. Start, LevelLeft, LevelRight and UnOneLevelOnVideoComplete
    /// keep it equal to the level minus one.
    /// </summary>
    private int levelcount;

    /// <summary>
    /// Free-ride traffic density in percent. Start sets it to 0; the density buttons and free ride
    /// mode set it to 20, 30, 40 or 50.
    /// </summary>
    public int freeModeTrafficDensity;

    public GameObject unlockCarByWatchVideo;
    /// <summary>
    /// Indexed by the remaining video count minus one, so entry 0 shows when one video is left. It
    /// needs at least 13 entries, the largest starting count in CheckVehiclesUnlocking.
    /// </summary>
    public Sprite[] videoCountImages;
    public Sprite shareOnFbImage;
    private Image tempUnlockCarByWatchVideoImage;

    public GameObject twoWayTrafficLockImg;

    /// <summary>
    /// Game mode flags. Each mode button in UiButtions sets one of the four to true and the rest to
    /// false.
    /// </summary>
    public static bool isEndlessMode;
    public static bool isCareerMode;
    public static bool isTimeTrialMode;
    public static bool isFreeMode;

    /// <summary>
    /// Environment flags, set one-of-four by the track buttons. A locked track leaves the earlier
    /// choice in place.
    /// </summary>
    public static bool isGreenHighway;
    public static bool isDesert;
    public static bool isCity;
    public static bool isSnow;

    /// <summary>
    /// Traffic direction flags. next_to_store needs one of these together with an environment.
    /// </summary>
    public static bool isOneWayTraffic;
    public static bool isTwoWayTraffic;

    /// <summary>
    /// Glow arrays indexed in button order: green highway 0, desert 1, city 2, snow 3; one way 0,
    /// two way 1; densities 20% to 50% as 0 to 3.
    /// </summary>
    public GameObject[] glowEnvImages;
    public GameObject[] glowTrafficImages;
    /// <summary>
    /// Lock overlays and purchase buttons for desert 0, city 1 and snow 2, refreshed by
    /// CheckEnvironmentUnlocking.
    /// </summary>
    public GameObject[] EnvironmentLockImages;
    public GameObject[] EnvironmentPurchaseBtn;
    public GameObject[] trafficDensityGlowImages;
    public GameObject[] trafficDensityBtn;


    private void Awake()
    {
        // Unity runs Awake before any Start in the scene, so _instance is already set when other
        // Start methods run.
        _instance = this;
    }

    // Use this for initialization
    void Start () {



        // A return to the level list keeps the earlier mode and environment. A fresh menu clears
        // them so the environment check in next_to_store starts empty. The traffic direction flags
        // are not reset here.
        if (isLevelPanel == false)
        {


            isFreeMode = false;
			isTimeTrialMode = false;
			isCareerMode = false;
			isEndlessMode = false;

            isSnow = false;
            isCity = false;
            isDesert = false;
            isGreenHighway = false;
        }
     

        // Stops the device from dimming or sleeping while this scene runs.
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
        // Cached so that the unlock button's sprite can be swapped whenever a locked car is shown.
        tempUnlockCarByWatchVideoImage = unlockCarByWatchVideo.GetComponent<Image>();
        freeModeTrafficDensity = 0;
        // levelNumber may still hold the level chosen before a scene change, so the button index
        // follows it.
        levelcount = levelNumber - 1;
        // The toggle starts closed, so the first upgrade press opens the preview.
        isUpgradeCarCheck = true;
        // Reaching stored level 11 or higher sets the two-way traffic unlock key that the
        // two_way_traffic button checks.
        if (PlayerPrefs.GetInt("level") >= 11)
        {
            PlayerPrefs.SetInt("two_way_traffic_unlock", 1);
        }

        // Seeds missing keys with their defaults so that later HasKey checks and reads see a
        // stored value.
        if (!PlayerPrefs.HasKey("remove_ads"))
        {
            PlayerPrefs.SetInt("remove_ads", 0);
        }
        if (PlayerPrefs.GetInt("remove_ads") == 1)
        {
            removeAdsBtn.SetActive(false);
        }
        if (!PlayerPrefs.HasKey("likeUsOnFb"))
        {
            PlayerPrefs.SetInt("likeUsOnFb",0);
        }
        if (!PlayerPrefs.HasKey("subscribeUsOnYT"))
        {
            PlayerPrefs.SetInt("subscribeUsOnYT", 0);
        }



        if (!PlayerPrefs.HasKey("cash"))
        {
            PlayerPrefs.SetInt("cash", 0);
        }
        if (!PlayerPrefs.HasKey("level"))
        {
            // New players start with level 1 unlocked. The level key holds the highest unlocked
            // level, and the unlock paths here cap it at 15.
            PlayerPrefs.SetInt("level", 1);
        }

        if (!PlayerPrefs.HasKey("sound"))
        {
            // Sound defaults to on for a first run.
            PlayerPrefs.SetInt("sound", 1);
        }


        // Applies the stored sound setting to the global listener volume and to which of the two
        // sound buttons is visible.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            soundOnBtn.SetActive(true);
            soundOffBtn.SetActive(false);
        }
        else
        {
            soundOnBtn.SetActive(false);
            soundOffBtn.SetActive(true);
        }

        // Shows the model for carSelected and fills the stat bars. For a fully upgraded car,
        // MaxUpgradedCar also shows the max badge and hides the upgrade button here.
        ActiveCars();

        // A return to the level list shows it in place of the main menu, with a native ad, and
        // clears the flag.
        if (isLevelPanel == true)
        {
            ShowNativeAd();
            levelsPanel.SetActive(true);
            mainMenuPanel.SetActive(false);
            isLevelPanel = false;
        }
        else
        {
            mainMenuPanel.SetActive(true);
        }
        // With all 15 levels unlocked there is nothing left to unlock, so the unlock button is
        // hidden.
        if (PlayerPrefs.GetInt("level") == 15)
        {
            unlockLevelBtn.SetActive(false);
        }

        // Must follow the code above: the level button needs levelcount, the description needs
        // levelNumber, and the environment locks read keys that CheckEnvironmentUnlocking seeds
        // when they are missing.
        ActiveLevelBtn();
        SelectLevels(levelNumber);
        LevelDescriptionFunction();
        CheckEnvironmentUnlocking();
        ShowBannerAd();
    }

    void Update()
    {
        // The flag is raised outside this class and read here once per frame. Clearing it after
        // the dispatch means one finished video pays once. An unknown videoRewardstr clears the
        // flag without paying.
        if (isRewardedVideoComplete)
        {
            if (videoRewardstr == "unlockcar")
            {
                UnlockCarVideoComplete();
            }
            else if (videoRewardstr == "unlocklevel")
            {
                UnOneLevelOnVideoComplete();
            }
            else if (videoRewardstr == "rewardcash")
            {
                RewardedCashAdded();
            }
            else if (videoRewardstr == "rewardticket")
            {
                RewardedTicketAdded();
            }
            isRewardedVideoComplete = false;
        }

        // Redraws cash and both price labels every frame, so any PlayerPrefs change shows without
        // an explicit refresh.
        UpdateCash();

        // The device back key, read as Escape, runs the same chain as the on-screen back buttons.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UiButtions("back");
        }
    }


    /// <summary>
    /// Handles every menu button, each of which passes a fixed string. At most one branch of the
    /// else-if chain runs per call. An unknown string only plays the click sound.
    /// </summary>
    public void UiButtions(string str)
    {
        BtnSound();

        // Each density button clears every glow, lights its own and stores the percent; for
        // example, 30% lights index 1 and sets 30.
        if (str == "20%")
        {
            foreach (GameObject trafficDensityGlowImage in trafficDensityGlowImages)
            {
                trafficDensityGlowImage.SetActive(false);
            }

            trafficDensityGlowImages[0].SetActive(true);
            freeModeTrafficDensity = 20;
        }
        else if (str == "30%")
        {
            foreach (GameObject trafficDensityGlowImage in trafficDensityGlowImages)
            {
                trafficDensityGlowImage.SetActive(false);
            }

            trafficDensityGlowImages[1].SetActive(true);
            freeModeTrafficDensity = 30;
        }
        else if (str == "40%")
        {
            foreach (GameObject trafficDensityGlowImage in trafficDensityGlowImages)
            {
                trafficDensityGlowImage.SetActive(false);
            }

            trafficDensityGlowImages[2].SetActive(true);
            freeModeTrafficDensity = 40;
        }
        else if (str == "50%")
        {
            foreach (GameObject trafficDensityGlowImage in trafficDensityGlowImages)
            {
                trafficDensityGlowImage.SetActive(false);
            }

            trafficDensityGlowImages[3].SetActive(true);
            freeModeTrafficDensity = 50;
        }

        else if (str == "purchase_desert")
        {
            // Desert costs 25000: with 30000 cash, 5000 is left and the refresh hides the lock and
            // the buy button. With too little cash, the coin bundle opens and records that back
            // should return to the environment panel.
            if (PlayerPrefs.GetInt("cash") >= 25000)
            {
                PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")-25000);
                PlayerPrefs.SetInt("desert_unlock", 1);
                CheckEnvironmentUnlocking();
            }
            else
            {
                coinsBundlePanel.SetActive(true);
                environmentPanel.SetActive(false);
                coinBundleFromEviro = true;
            }
        }
        else if (str == "purchase_city")
        {
            // City costs 50000 and uses the same coin bundle fallback.
            if (PlayerPrefs.GetInt("cash") >= 50000)
            {
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 50000);
                PlayerPrefs.SetInt("city_unlock", 1);
                CheckEnvironmentUnlocking();
            }
            else
            {
                coinsBundlePanel.SetActive(true);
                environmentPanel.SetActive(false);
                coinBundleFromEviro = true;
            }
        }
        else if (str == "purchase_snow")
        {
            // Snow costs 100000 and uses the same coin bundle fallback.
            if (PlayerPrefs.GetInt("cash") >= 100000)
            {
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 100000);
                PlayerPrefs.SetInt("snow_unlock", 1);
                CheckEnvironmentUnlocking();
            }
            else
            {
                coinsBundlePanel.SetActive(true);
                environmentPanel.SetActive(false);
                coinBundleFromEviro = true;
            }
        }
        else if (str == "career")
        {
            // Career goes to level selection. Endless, time trial and free ride skip the levels
            // and go to the environment panel.
            isCareerMode = true;
            isEndlessMode = false;
            isTimeTrialMode = false;
            isFreeMode = false;

            levelsPanel.SetActive(true);
            modePanel.SetActive(false);
        }
        else if (str == "endless")
        {
            isCareerMode = false;
            isEndlessMode = true; 
            isTimeTrialMode = false;
            isFreeMode = false;
            modePanel.SetActive(false);

            environmentPanel.SetActive(true);
            // Endless and time trial hide the density buttons, which only free ride uses.
            foreach (GameObject trafficdensitybtn in trafficDensityBtn)
            {
                trafficdensitybtn.SetActive(false);
            }
            HideNativeAd();
        }
        else if (str == "time_trial")
        {
            isCareerMode = false;
            isEndlessMode = false;
            isTimeTrialMode = true;
            isFreeMode = false;
            modePanel.SetActive(false);
            environmentPanel.SetActive(true);
            foreach (GameObject trafficdensitybtn in trafficDensityBtn)
            {
                trafficdensitybtn.SetActive(false);
            }
            HideNativeAd();
        }
        else if (str == "free_ride")
        {
            // Free ride resets the density to 20% with its glow lit, so a value from an earlier
            // visit does not carry over. It also shows the density buttons.
            isFreeMode = true;
            isCareerMode = false;
            isEndlessMode = false;
            isTimeTrialMode = false;
            modePanel.SetActive(false);
            environmentPanel.SetActive(true);

            foreach (GameObject trafficDensityGlowImage in trafficDensityGlowImages)
            {
                trafficDensityGlowImage.SetActive(false);
            }
            freeModeTrafficDensity = 20;
            trafficDensityGlowImages[0].SetActive(true);

            foreach (GameObject trafficdensitybtn in trafficDensityBtn)
            {
                trafficdensitybtn.SetActive(true);
            }
            HideNativeAd();
        }
        else if (str == "one_way_traffic")
        {
            foreach (GameObject gt in glowTrafficImages)
            {
                gt.SetActive(false);
            }

            isOneWayTraffic = true;
            isTwoWayTraffic = false;
            glowTrafficImages[0].SetActive(true);
        }
        else if (str == "two_way_traffic")
        {
            // Two-way traffic needs the unlock key that Start sets at level 11. Until then only a
            // toast appears, and the current direction stays selected.
            if (PlayerPrefs.GetInt("two_way_traffic_unlock") == 1)
            {
                foreach (GameObject gt in glowTrafficImages)
                {
                    gt.SetActive(false);
                }

                isTwoWayTraffic = true;
                isOneWayTraffic = false;
                glowTrafficImages[1].SetActive(true);
            }
            else
            {
                ShowToast.showToastMessage("Complete level 10 to unlock this.");
            }

        }
        else if (str == "green_highway_track")
        {
            // Green highway needs no unlock. The other tracks check their keys and do nothing
            // while locked.
            foreach (GameObject ge in glowEnvImages)
            {
                ge.SetActive(false);
            }

            isGreenHighway = true;
            isDesert = false;
            isCity = false;
            isSnow = false;

            glowEnvImages[0].SetActive(true);
        }

        else if (str == "desert_track")
        {
            if (PlayerPrefs.GetInt("desert_unlock") == 1)
            {
                foreach (GameObject ge in glowEnvImages)
                {
                    ge.SetActive(false);
                }
                isGreenHighway = false;
                isDesert = true;
                isCity = false;
                isSnow = false;

                glowEnvImages[1].SetActive(true);
            }
        }
        else if (str == "city_track")
        {
            if (PlayerPrefs.GetInt("city_unlock") == 1)
            {
                foreach (GameObject ge in glowEnvImages)
                {
                    ge.SetActive(false);
                }
                isGreenHighway = false;
                isDesert = false;
                isCity = true;
                isSnow = false;
                glowEnvImages[2].SetActive(true);
            }
        }
        else if (str == "winter_track")
        {
            if (PlayerPrefs.GetInt("snow_unlock") == 1)
            {
                foreach (GameObject ge in glowEnvImages)
                {
                    ge.SetActive(false);
                }
                isGreenHighway = false;
                isDesert = false;
                isCity = false;
                isSnow = true;
                glowEnvImages[3].SetActive(true);
            }
        }
        else if (str == "next_to_store")
        {
            // Opens the store only when both an environment and a direction are set. Because the
            // flags are static, choices made on an earlier visit still count.
            if (((isGreenHighway || isCity || isDesert || isSnow) && (isOneWayTraffic || isTwoWayTraffic)))
            {
                HideNativeAd();
                storeFromEnvironment = true;
                storePanel.SetActive(true);
                environmentPanel.SetActive(false);
                StoreCamera.SetActive(true);
                mainMenuCamera.SetActive(false);
                // Hides a confirm button left from an upgrade preview that was not completed.
                if (UpgradeDoneBtn.activeSelf)
                {
                    UpgradeDoneBtn.SetActive(false);
                }
                // The model goes up first, then CheckVehiclesUnlocking sets the buttons and
                // buyCarPrice. That order lets the upgrade button respect the max badge shown by
                // ActiveCars.
                ActiveCars();
                CheckVehiclesUnlocking();

                CallInterStitialAd();
            }
            else if (!isOneWayTraffic && !isTwoWayTraffic && !isGreenHighway && !isCity && !isDesert && !isSnow)
            {
                ShowToast.showToastMessage("Please select both a traffic direction and an envoirnment.");
      
            }
            else if (isOneWayTraffic || isTwoWayTraffic)
            {
                ShowToast.showToastMessage("Please select an envoirnment.");
            }
            else if (isGreenHighway || isCity || isDesert || isSnow)
            {
                ShowToast.showToastMessage("Please select a traffic direction.");
            }
        }

        else if (str == "mode_panel")
        {
            // Opening the mode panel shows a native ad, and backing out of it hides the ad again.
            ShowNativeAd();
            modePanel.SetActive(true);
            mainMenuPanel.SetActive(false);
        }
        else if (str == "sound_on")
        {
            // The sound toggles write the key and set the volume at once; Start applies the same
            // key on the next load.
            soundOnBtn.SetActive(true);
            soundOffBtn.SetActive(false);
            PlayerPrefs.SetInt("sound", 1);

            AudioListener.volume = 1;
        }
        else if (str == "sound_off")
        {
            soundOnBtn.SetActive(false);
            soundOffBtn.SetActive(true);
            PlayerPrefs.SetInt("sound", 0);
            AudioListener.volume = 0;
        }
        else if (str == "more")
        {
            ShowNativeAd();
            morePanel.SetActive(true);
            mainMenuPanel.SetActive(false);
        }
        else if (str == "like_us")
        {
            Application.OpenURL("https://social.example/highway-racing-studio");
        }

        else if (str == "share")
        {
            SocialNetworks.ShareURL("Highway Traffic Racing Moto", "https://store.example/apps/details?id=com.example.highway.traffic.racing");
        }

        else if (str == "wheel_panel")
        {
            // The wheel panel hides the native ad while it is open.
            HideNativeAd();
            wheelGiftPanel.SetActive(true);
            mainMenuPanel.SetActive(false);
        }

        else if (str == "giftsFromMenu")
        {
            ShowNativeAd();
            giftPanel.SetActive(true);
            mainMenuPanel.SetActive(false);
            giftFromMainMenu = true;
        }

        else if (str == "giftsFromStore")
        {
            // The gift panel is drawn by the main camera, so the store camera is switched off;
            // back restores it from the giftFromStore flag.
            ShowNativeAd();
            giftPanel.SetActive(true);
            storePanel.SetActive(false);
            mainMenuCamera.SetActive(true);
            StoreCamera.SetActive(false);
            giftFromStore = true;
        }
        else if (str == "back")
        {
            // Back checks the panels in this order, and the first match wins. Overlays such as the
            // ticket bundle and the wheel are tested before the panels beneath them. If no branch
            // matches, back does nothing.
            if (ticketBundlePanel.activeSelf)
            {
                wheelGiftPanel.SetActive(true);
                ticketBundlePanel.SetActive(false);
            }
            else if (wheelGiftPanel.activeSelf && (SpinGift._instance.isGetWheelReward == true))
            {
                mainMenuPanel.SetActive(true);
                wheelGiftPanel.SetActive(false);
            }

            else if (mainMenuPanel.activeSelf)
            {
                mainMenuPanel.SetActive(false);
                quitPanel.SetActive(true);

                ShowNativeAd();
                if (PlayerPrefs.GetInt("remove_ads") == 0)
                {
                    AdsManager.Instance.QuitApplovinHeyzappUnity();
                }
            }
            else if (modePanel.activeSelf)
            {
                HideNativeAd();
                modePanel.SetActive(false);
                mainMenuPanel.SetActive(true);
            }
            else if (environmentPanel.activeSelf)
            {
                ShowNativeAd();
                environmentPanel.SetActive(false);
                modePanel.SetActive(true);
            }
            else if ((giftPanel.activeSelf) && (giftFromMainMenu))
            {
                HideNativeAd();
                giftPanel.SetActive(false);
                mainMenuPanel.SetActive(true);
                giftFromMainMenu = false;
            }

            else if ((giftPanel.activeSelf) && (giftFromStore))
            {
                HideNativeAd();
                giftPanel.SetActive(false);
                storePanel.SetActive(true);
                giftFromStore = false;
                mainMenuCamera.SetActive(false);
                StoreCamera.SetActive(true);
            }

            else if ((coinsBundlePanel.activeSelf) && (coinBundleFromEviro))
            {
                coinsBundlePanel.SetActive(false);
                environmentPanel.SetActive(true);
                coinBundleFromEviro = false;
            }
            else if ((coinsBundlePanel.activeSelf) && (coinBundleFromMainMenu))
            {
                coinBundleFromMainMenu = false;
                coinsBundlePanel.SetActive(false);
                mainMenuPanel.SetActive(true);
            }

            else if (coinsBundlePanel.activeSelf)
            {
                coinsBundlePanel.SetActive(false);
                storePanel.SetActive(true);
                StoreCamera.SetActive(true);
                mainMenuCamera.SetActive(false);
                if (UpgradeDoneBtn.activeSelf)
                {
                    UpgradeDoneBtn.SetActive(false);
                }
                CheckVehiclesUnlocking();
            }

            else if (unLocklevelPanel.activeSelf)
            {
                unLocklevelPanel.SetActive(false);
                levelsPanel.SetActive(true);
            }

            else if (quitPanel.activeSelf)
            {
                HideNativeAd();
                quitPanel.SetActive(false);
                mainMenuPanel.SetActive(true);
            }
            else if (morePanel.activeSelf)
            {
                HideNativeAd();
                morePanel.SetActive(false);
                mainMenuPanel.SetActive(true);
            }
            else if (levelsPanel.activeSelf)
            {
                levelsPanel.SetActive(false);
                modePanel.SetActive(true);
            }

            else if ((storePanel.activeSelf) && (storeFromLevels))
            {
                mainMenuCamera.SetActive(true);
                StoreCamera.SetActive(false);
                storePanel.SetActive(false);
                levelsPanel.SetActive(true);
                DeactiveCars();
                HideUpgradeSpecsBars();
                isUpgradeCarCheck = true;
                storeFromLevels = false;

                ShowNativeAd();
            }

            else if ((storePanel.activeSelf) && (storeFromEnvironment))
            {
                storeFromEnvironment = false;
                mainMenuCamera.SetActive(true);
                StoreCamera.SetActive(false);
                storePanel.SetActive(false);
                environmentPanel.SetActive(true);
                DeactiveCars();
                HideUpgradeSpecsBars();
                isUpgradeCarCheck = true;
            }

        }
        else if (str == "unlock_all_levels")
        {
            levelsPanel.SetActive(false);
            unLocklevelPanel.SetActive(true);
        }
        else if (str == "buy")
        {
            // buyCarPrice must already have been set by CheckVehiclesUnlocking for the car on
            // display.
            BuyCars();
        }
        else if (str == "play")
        {
            // Shows the loading panel, then after 8 seconds hides the native ad and banner and
            // loads the game scene. The three Invoke calls share the same delay.
            ShowNativeAd();
           
            loadingPanel.SetActive(true);
            Invoke("HideNativeAd", 8.0f);
            Invoke("hideBanner", 8.0f);
            Invoke("LoadGamePlay", 8.0f);
        }

        else if (str == "buycoinsfromstore")
        {
            // No from-flag is set here, so back reaches the plain coin bundle branch and returns
            // to the store.
            storePanel.SetActive(false);
            coinsBundlePanel.SetActive(true);

            mainMenuCamera.SetActive(true);
            StoreCamera.SetActive(false);
        }

        else if (str == "buycoinsfrommainmenu")
        {
            // The flag sends back to the main menu rather than the store.
            coinBundleFromMainMenu = true;
            mainMenuPanel.SetActive(false);
            coinsBundlePanel.SetActive(true);
        }

        else if (str == "tryit")
        {
            Application.OpenURL("https://store.example/apps/developer?id=Example%20Studio");
        }

        else if (str == "yes")
        {
            // Reached from the quit confirmation.
            Application.Quit();
        }

        else if (str == "rateus")
        {
            Application.OpenURL("https://store.example/apps/details?id=com.example.highway.traffic.racing");
        }
        else if (str == "AD1")
        {
            Application.OpenURL("https://store.example/apps/details?id=com.example.bike.stunt");
        }
        else if (str == "AD2")
        {
            Application.OpenURL("https://store.example/apps/details?id=com.example.motorbike.race");
        }
        else if (str == "AD3")
        {
            Application.OpenURL("https://store.example/apps/details?id=com.example.dino.bike.race");
        }

        else if (str == "next")
        {
            // Same entry into the store as next_to_store, but from the level list, which
            // storeFromLevels records for the back button. SelectLevels shows the next button only
            // for unlocked levels.
            HideNativeAd();
            storeFromLevels = true;
            storePanel.SetActive(true);
            levelsPanel.SetActive(false);
            StoreCamera.SetActive(true);
            mainMenuCamera.SetActive(false);
            if (UpgradeDoneBtn.activeSelf)
            {
                UpgradeDoneBtn.SetActive(false);
            }
            ActiveCars();
            CheckVehiclesUnlocking();

            CallInterStitialAd();
        }

        else if (str == "restart")
        {
            // Reloads the scene that is currently loaded.
            Application.LoadLevel(Application.loadedLevel);
        }

    }

    ////////-----Select Levels----/////////
    public void SelectLevels(int i)
    {
        // The next button appears only for levels at or below the highest unlocked one; for
        // example, with a stored level of 4, choosing 5 hides it. The click sound plays only in
        // the unlocked case.
        levelNumber = i;
        if (PlayerPrefs.GetInt("level") >= levelNumber)
        {
            nextBtn.SetActive(true);
            BtnSound();

        }
        else
        {
            nextBtn.SetActive(false);
        }
        LevelDescriptionFunction();
    }


	////////-----Select Car From List----/////////

	public void RightButton()
	{
        // Closes any open upgrade preview and the max badge, which belong to the previous car,
        // then steps forward and wraps 11 to 0. ActiveCars shows the badge again if the new car is
        // fully upgraded.
        BtnSound();
		UpgradeDoneBtn.SetActive (false);
		isUpgradeCarCheck = true;
		maxImage.SetActive (false);
		DeactiveCars ();
		carSelected = carSelected + 1;
		if (carSelected > 11)
		{
			carSelected = 0;
		}


		ActiveCars ();
		CheckVehiclesUnlocking ();
		HideUpgradeSpecsBars ();
	}

	public void LeftButton()
	{
        // Mirrors RightButton, stepping back and wrapping 0 to 11.
        BtnSound();
        UpgradeDoneBtn.SetActive (false);
		isUpgradeCarCheck = true;
		maxImage.SetActive (false);
		DeactiveCars ();
		carSelected = carSelected - 1;
		if (carSelected < 0)
		{
			carSelected =11;
		}


		ActiveCars ();
		CheckVehiclesUnlocking ();
		HideUpgradeSpecsBars ();
      
    }
    ////////-----Update Cash----/////////

    void UpdateCash()
    {
        // Two labels on different panels show the same cash value.
        showCashText.text = PlayerPrefs.GetInt("cash").ToString();
        showCashText1.text = PlayerPrefs.GetInt("cash").ToString();
        // The prices show the last computed values, even while an owned car is displayed.
        carPriceText.text = "" + buyCarPrice;
        showUpgradePirceText.text = "" + upgradeCarPrice;
    }

	/// <summary>
	/// Sets the store buttons for carSelected from its carN ownership key. Owned cars get play and,
	/// unless the car is maxed, upgrade; locked cars get buy and a price. Car 0 needs no key.
	/// Locked cars from index 2 upward also show the video button, with a share sprite for index 2
	/// and a count sprite for the others.
	/// </summary>
	void CheckVehiclesUnlocking()
	{
		// The video button belongs to a locked car only; the locked branches below show it again.
		unlockCarByWatchVideo.SetActive (false);

		//========car 1 =========\\

		if (carSelected == 0)
		{

			buyButton.SetActive (false);
			// The max badge keeps the upgrade button hidden for a fully upgraded car, so
			// ActiveCars must run first for the badge to match this car.
			if (maxImage.activeSelf == false) 
			{
				UpgradeCheckBtn.SetActive (true);
			}
			playBtn.SetActive (true);

		} 

		//========car 2 =========\\

		else if (carSelected == 1)
		{
			if (PlayerPrefs.GetInt ("car1") == 1)
			{
				buyButton.SetActive (false);
				if (maxImage.activeSelf == false) 
				{
					UpgradeCheckBtn.SetActive (true);
				}
				playBtn.SetActive (true);
			}
			else
			{
                buyCarPrice = 2500;
				buyButton.SetActive (true);
				playBtn.SetActive (false);
				UpgradeCheckBtn.SetActive (false);
				unlockCarByWatchVideo.SetActive (false);
			}		
		} 

		//========car 3 =========\\

		else if (carSelected == 2)
		{
			if (PlayerPrefs.GetInt ("car2") == 1)
			{
				buyButton.SetActive (false);
				if (maxImage.activeSelf == false)
				{
					UpgradeCheckBtn.SetActive (true);
				}
				playBtn.SetActive (true);
			}
			else
			{
                buyCarPrice = 5000;
				buyButton.SetActive (true);
				playBtn.SetActive (false);
				UpgradeCheckBtn.SetActive (false);
				unlockCarByWatchVideo.SetActive (true);
				// Index 2 unlocks by sharing instead of videos; WatchVideo handles that case.
				tempUnlockCarByWatchVideoImage.sprite = shareOnFbImage;

			}		
		} 

		//========car 4 =========\\

		else if (carSelected == 3)
		{
			if (PlayerPrefs.GetInt ("car3") == 1) 
			{
				buyButton.SetActive (false);
				if (maxImage.activeSelf == false)
				{
					UpgradeCheckBtn.SetActive (true);
				}
				playBtn.SetActive (true);
			}
			else
			{
                buyCarPrice = 7000;
				buyButton.SetActive (true);
				playBtn.SetActive (false);
				UpgradeCheckBtn.SetActive (false);
				unlockCarByWatchVideo.SetActive (true);
				// The first view of a locked car seeds its video count, here 5; later views read
				// the saved remainder. The sprite index is the count minus one, so a count of 5
				// shows videoCountImages[4].
				if (!PlayerPrefs.HasKey("car3videoCount"))
				{
					PlayerPrefs.SetInt ("car3videoCount", 5);
				}
				remainingVideoCountValue = PlayerPrefs.GetInt("car3videoCount");
				tempUnlockCarByWatchVideoImage.sprite = videoCountImages[remainingVideoCountValue-1];
			}		
		} 

		//========car 5 =========\\

		else if (carSelected == 4)
		{
			if (PlayerPrefs.GetInt ("car4") == 1)
			{
				buyButton.SetActive (false);
				if (maxImage.activeSelf == false)
				{
					UpgradeCheckBtn.SetActive (true);
				}
				playBtn.SetActive (true);
			}
			else
			{
                buyCarPrice = 10000;
				buyButton.SetActive (true);
				playBtn.SetActive (false);
				UpgradeCheckBtn.SetActive (false);
				unlockCarByWatchVideo.SetActive (true);
				if (!PlayerPrefs.HasKey("car4videoCount"))
				{
					// The starting counts rise along the list: 6 here, then 7, 8, 9 and 10. Index
					// 10 starts at 6 and index 11 at 13.
					PlayerPrefs.SetInt ("car4videoCount", 6);
				}
				remainingVideoCountValue = PlayerPrefs.GetInt("car4videoCount");
				tempUnlockCarByWatchVideoImage.sprite = videoCountImages[remainingVideoCountValue-1];
			}		
		} 

		//========car 6 =========\\

		else if (carSelected == 5)
		{
			if (PlayerPrefs.GetInt ("car5") == 1)
			{
				buyButton.SetActive (false);
				if (maxImage.activeSelf == false)
				{
					UpgradeCheckBtn.SetActive (true);
				}
				playBtn.SetActive (true);
			}
			else
			{
                buyCarPrice = 15000;
				buyButton.SetActive (true);
				playBtn.SetActive (false);
				UpgradeCheckBtn.SetActive (false);
				unlockCarByWatchVideo.SetActive (true);
				if (!PlayerPrefs.HasKey("car5videoCount"))
				{
					PlayerPrefs.SetInt ("car5videoCount", 7);
				}
				remainingVideoCountValue = PlayerPrefs.GetInt("car5videoCount");
				tempUnlockCarByWatchVideoImage.sprite = videoCountImages[remainingVideoCountValue-1];
			}		
		} 

		//========car 7 =========\\

		else if (carSelected == 6)
		{
			if (PlayerPrefs.GetInt ("car6") == 1)
			{
				buyButton.SetActive (false);
				if (maxImage.activeSelf == false)
				{
					UpgradeCheckBtn.SetActive (true);
				}
				playBtn.SetActive (true);
			}
			else
			{
                buyCarPrice = 20000;
				buyButton.SetActive (true);
				playBtn.SetActive (false);
				UpgradeCheckBtn.SetActive (false);
				unlockCarByWatchVideo.SetActive (true);
				if (!PlayerPrefs.HasKey("car6videoCount"))
				{
					PlayerPrefs.SetInt ("car6videoCount", 8);
				}
				remainingVideoCountValue = PlayerPrefs.GetInt("car6videoCount");
				tempUnlockCarByWatchVideoImage.sprite = videoCountImages[remainingVideoCountValue-1];
			}		
		} 

		//========car 8 =========\\

		else if (carSelected == 7)
		{
			if (PlayerPrefs.GetInt ("car7") == 1)
			{
				buyButton.SetActive (false);
				if (maxImage.activeSelf == false)
				{
					UpgradeCheckBtn.SetActive (true);
				}
				playBtn.SetActive (true);
			}
			else
			{
                buyCarPrice = 25000;
				buyButton.SetActive (true);
				playBtn.SetActive (false);
				UpgradeCheckBtn.SetActive (false);
				unlockCarByWatchVideo.SetActive (true);
				if (!PlayerPrefs.HasKey("car7videoCount"))
				{
					PlayerPrefs.SetInt ("car7videoCount", 9);
				}
				remainingVideoCountValue = PlayerPrefs.GetInt("car7videoCount");
				tempUnlockCarByWatchVideoImage.sprite = videoCountImages[remainingVideoCountValue-1];
			}		
		} 

		//========car 9 =========\\

		else if (carSelected == 8)
		{
			if (PlayerPrefs.GetInt ("car8") == 1)
			{
				buyButton.SetActive (false);
				if (maxImage.activeSelf == false)
				{
					UpgradeCheckBtn.SetActive (true);
				}
				playBtn.SetActive (true);
			}
			else
			{
                buyCarPrice = 35000;
				buyButton.SetActive (true);
				playBtn.SetActive (false);
				UpgradeCheckBtn.SetActive (false);
				unlockCarByWatchVideo.SetActive (true);
				if (!PlayerPrefs.HasKey("car8videoCount"))
				{
					PlayerPrefs.SetInt ("car8videoCount", 10);
				}
				remainingVideoCountValue = PlayerPrefs.GetInt("car8videoCount");
				tempUnlockCarByWatchVideoImage.sprite = videoCountImages[remainingVideoCountValue-1];
			}		
		} 

		//========car 10 =========\\

		else if (carSelected == 9)
		{
			if (PlayerPrefs.GetInt ("car9") == 1)
			{
				buyButton.SetActive (false);
				if (maxImage.activeSelf == false)
				{
					UpgradeCheckBtn.SetActive (true);
				}
				playBtn.SetActive (true);
			}
			else
			{
                buyCarPrice = 50000;
				buyButton.SetActive (true);
				playBtn.SetActive (false);
				UpgradeCheckBtn.SetActive (false);
				unlockCarByWatchVideo.SetActive (true);
				if (!PlayerPrefs.HasKey("car9videoCount"))
				{
					PlayerPrefs.SetInt ("car9videoCount", 11);
				}
				remainingVideoCountValue = PlayerPrefs.GetInt("car9videoCount");
				tempUnlockCarByWatchVideoImage.sprite = videoCountImages[remainingVideoCountValue-1];
			}		
		} 

		//========car 11 =========\\

		else if (carSelected == 10)
		{
			if (PlayerPrefs.GetInt ("car10") == 1)
			{
				buyButton.SetActive (false);
				if (maxImage.activeSelf == false)
				{
					UpgradeCheckBtn.SetActive (true);
				}
				playBtn.SetActive (true);
			}
			else
			{
                // Index 10 has the same price as index 4, 10000, and the same starting count of 6.
                buyCarPrice = 10000;
				buyButton.SetActive (true);
				playBtn.SetActive (false);
				UpgradeCheckBtn.SetActive (false);
				unlockCarByWatchVideo.SetActive (true);
				if (!PlayerPrefs.HasKey("car10videoCount"))
				{
					PlayerPrefs.SetInt ("car10videoCount", 6);
				}
				remainingVideoCountValue = PlayerPrefs.GetInt("car10videoCount");
				tempUnlockCarByWatchVideoImage.sprite = videoCountImages[remainingVideoCountValue-1];
			}		
		}   

		//========car 12 =========\\

		else if (carSelected == 11)
		{
			if (PlayerPrefs.GetInt ("car11") == 1)
			{
				buyButton.SetActive (false);
				if (maxImage.activeSelf == false)
				{
					UpgradeCheckBtn.SetActive (true);
				}
				playBtn.SetActive (true);
			}
			else
			{
                buyCarPrice = 80000;
				buyButton.SetActive (true);
				UpgradeCheckBtn.SetActive (false);
				playBtn.SetActive (false);
				unlockCarByWatchVideo.SetActive (true);
				if (!PlayerPrefs.HasKey("car11videoCount"))
				{
					// A starting count of 13 needs videoCountImages to hold at least 13 sprites.
					PlayerPrefs.SetInt ("car11videoCount", 13);
				}
				remainingVideoCountValue = PlayerPrefs.GetInt("car11videoCount");
				tempUnlockCarByWatchVideoImage.sprite = videoCountImages[remainingVideoCountValue-1];
			}		
		} 
	}

	//========Buy Car =========\\

	void BuyCars()
	{
		// Charges buyCarPrice and sets the ownership key for carSelected. Index 0 has no branch
		// here, so it is not charged. The price comes from the last CheckVehiclesUnlocking call.
		if (PlayerPrefs.GetInt ("cash")>=buyCarPrice)
		{
			if (carSelected == 1)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - buyCarPrice);
				PlayerPrefs.SetInt ("car1", 1);
			}
			else if (carSelected == 2)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - buyCarPrice);
				PlayerPrefs.SetInt ("car2", 1);
			}
			else if (carSelected == 3)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - buyCarPrice);
				PlayerPrefs.SetInt ("car3", 1);
			}
			else if (carSelected == 4)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - buyCarPrice);
				PlayerPrefs.SetInt ("car4", 1);
			}
			else if (carSelected == 5)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - buyCarPrice);
				PlayerPrefs.SetInt ("car5", 1);
			}
			else if (carSelected == 6)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - buyCarPrice);
				PlayerPrefs.SetInt ("car6", 1);
			}
			else if (carSelected == 7)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - buyCarPrice);
				PlayerPrefs.SetInt ("car7", 1);
			}
			else if (carSelected == 8)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - buyCarPrice);
				PlayerPrefs.SetInt ("car8", 1);
			}
			else if (carSelected == 9)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - buyCarPrice);
				PlayerPrefs.SetInt ("car9", 1);
			}
			else if (carSelected == 10)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - buyCarPrice);
				PlayerPrefs.SetInt ("car10", 1);
			}
			else if (carSelected == 11)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - buyCarPrice);
				PlayerPrefs.SetInt ("car11", 1);
			}

		}
		else 
		{
            // With too little cash, the coin bundle opens under the main camera. No from-flag is
            // set, so back returns to the store.
            coinsBundlePanel.SetActive(true);
			storePanel.SetActive(false);
			StoreCamera.SetActive(false);
			mainMenuCamera.SetActive(true);
		}
		// The new ownership key makes CheckVehiclesUnlocking take the owned branch; the model is
		// then redrawn from a clean state.
		CheckVehiclesUnlocking();
		DeactiveCars ();
		ActiveCars ();
	}

	//========Active Car and Speed Braker and Steering specs=========\\

	void ActiveCars()
	{
		//Vehicle 1\\

		if(carSelected == 0)
		{
			// Picks the model from the upgrade keys: both keys give the update2 model and the max
			// badge, update1 alone gives the update1 model, and otherwise the base model shows.
			// The bars are fill fractions from 0 to 1; car 0's speed bar goes 0.10, 0.11, 0.12
			// across the stages. Callers hide the other models first with DeactiveCars.
			if (PlayerPrefs.GetInt("car0update1") == 1 && PlayerPrefs.GetInt("car0update2") == 1)
			{
				MaxUpgradedCar ();
				update2PlayerCars[carSelected].SetActive (true);
				imgSpeed.fillAmount = 0.12f;
				imgBrake.fillAmount = 0.09f;
				imgHandling.fillAmount = 0.09f;
			}
			else if (PlayerPrefs.GetInt("car0update1") == 1)
			{
				update1PlayerCars [carSelected].SetActive (true);
				imgSpeed.fillAmount = 0.11f;
				imgBrake.fillAmount = 0.09f;
				imgHandling.fillAmount = 0.09f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.10f;
				imgBrake.fillAmount = 0.08f;
				imgHandling.fillAmount = 0.08f;
			}
		}
		//Vehicle 2\\

		else if(carSelected == 1)
		{
			if (PlayerPrefs.GetInt("car1update1") == 1 && PlayerPrefs.GetInt("car1update2") == 1)
			{
				update2PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.15f;
				imgBrake.fillAmount = 0.12f;
				imgHandling.fillAmount = 0.12f;
				MaxUpgradedCar ();
			}
			else if (PlayerPrefs.GetInt("car1update1") == 1)
			{
				update1PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.14f;
				imgBrake.fillAmount = 0.10f;
				imgHandling.fillAmount = 0.10f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.13f;
				imgBrake.fillAmount = 0.10f;
				imgHandling.fillAmount = 0.10f;
			}
		}
		//Vehicle 3\\

		else if(carSelected == 2)
		{
			if (PlayerPrefs.GetInt("car2update1") == 1 && PlayerPrefs.GetInt("car2update2") == 1)
			{
				update2PlayerCars[carSelected].SetActive(true);
				MaxUpgradedCar ();
				imgSpeed.fillAmount = 0.24f;
				imgBrake.fillAmount = 0.15f;
				imgHandling.fillAmount = 0.15f;
			}
			else if (PlayerPrefs.GetInt("car2update1") == 1)
			{
				update1PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.21f;
				imgBrake.fillAmount = 0.14f;
				imgHandling.fillAmount = 0.14f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.20f;
				imgBrake.fillAmount = 0.12f;
				imgHandling.fillAmount = 0.12f;
			}
		}
		//Vehicle 4\\

		else if(carSelected == 3)
		{
			if (PlayerPrefs.GetInt("car3update1") == 1 && PlayerPrefs.GetInt("car3update2") == 1)
			{
				update2PlayerCars[carSelected].SetActive(true);
				MaxUpgradedCar ();
				imgSpeed.fillAmount = 0.3f;
				imgBrake.fillAmount = 0.22f;
				imgHandling.fillAmount = 0.22f;
			}
			else if (PlayerPrefs.GetInt("car3update1") == 1)
			{
				update1PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.28f;
				imgBrake.fillAmount = 0.20f;
				imgHandling.fillAmount = 0.20f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.26f;
				imgBrake.fillAmount = 0.18f;
				imgHandling.fillAmount = 0.18f;
			}
		}
		//Vehicle 5\\

		else if(carSelected == 4)
		{
			if (PlayerPrefs.GetInt("car4update1") == 1 && PlayerPrefs.GetInt("car4update2") == 1)
			{
				update2PlayerCars[carSelected].SetActive(true);
				MaxUpgradedCar ();
				imgSpeed.fillAmount = 0.35f;
				imgBrake.fillAmount = 0.24f;
				imgHandling.fillAmount = 0.24f;
			}
			else if (PlayerPrefs.GetInt("car4update1") == 1)
			{
				update1PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.34f;
				imgBrake.fillAmount = 0.23f;
				imgHandling.fillAmount = 0.23f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.32f;
				imgBrake.fillAmount = 0.22f;
				imgHandling.fillAmount = 0.22f;
			}
		}
		//Vehicle 6\\

		else if(carSelected == 5)
		{
			if (PlayerPrefs.GetInt("car5update1") == 1 && PlayerPrefs.GetInt("car5update2") == 1)
			{
				update2PlayerCars[carSelected].SetActive(true);
				MaxUpgradedCar ();
				imgSpeed.fillAmount = 0.38f;
				imgBrake.fillAmount = 0.26f;
				imgHandling.fillAmount = 0.26f;
			}
			else if (PlayerPrefs.GetInt("car5update1") == 1)
			{
				update1PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.37f;
				imgBrake.fillAmount = 0.25f;
				imgHandling.fillAmount = 0.25f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.36f;
				imgBrake.fillAmount = 0.24f;
				imgHandling.fillAmount = 0.24f;
			}
		}
		//Vehicle 7\\

		else if(carSelected == 6)
		{
			if (PlayerPrefs.GetInt("car6update1") == 1 && PlayerPrefs.GetInt("car6update2") == 1)
			{
				update2PlayerCars[carSelected].SetActive(true);
				MaxUpgradedCar ();
				imgSpeed.fillAmount = 0.44f;
				imgBrake.fillAmount = 0.29f;
				imgHandling.fillAmount = 0.29f;
			}
			else if (PlayerPrefs.GetInt("car6update1") == 1)
			{
				update1PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.42f;
				imgBrake.fillAmount = 0.28f;
				imgHandling.fillAmount = 0.28f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.40f;
				imgBrake.fillAmount = 0.27f;
				imgHandling.fillAmount = 0.27f;
			}
		}
		//Vehicle 8\\

		else if(carSelected == 7)
		{
			if (PlayerPrefs.GetInt("car7update1") == 1 && PlayerPrefs.GetInt("car7update2") == 1)
			{
				update2PlayerCars[carSelected].SetActive(true);
				MaxUpgradedCar ();
				imgSpeed.fillAmount = 0.5f;
				imgBrake.fillAmount = 0.29f;
				imgHandling.fillAmount = 0.29f;
			}
			else if (PlayerPrefs.GetInt("car7update1") == 1)
			{
				update1PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.48f;
				imgBrake.fillAmount = 0.29f;
				imgHandling.fillAmount = 0.29f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.46f;
				imgBrake.fillAmount = 0.29f;
				imgHandling.fillAmount = 0.29f;
			}
		}
		//Vehicle 9\\

		else if(carSelected == 8)
		{
			if (PlayerPrefs.GetInt("car8update1") == 1 && PlayerPrefs.GetInt("car8update2") == 1)
			{
				update2PlayerCars[carSelected].SetActive(true);
				MaxUpgradedCar ();
				imgSpeed.fillAmount = 0.59f;
				imgBrake.fillAmount = 0.34f;
				imgHandling.fillAmount = 0.34f;
			}
			else if (PlayerPrefs.GetInt("car8update1") == 1)
			{
				update1PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.56f;
				imgBrake.fillAmount = 0.32f;
				imgHandling.fillAmount = 0.32f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.53f;
				imgBrake.fillAmount = 0.30f;
				imgHandling.fillAmount = 0.30f;
			}
		}
		//Vehicle 10\\

		else if(carSelected == 9)
		{
			if (PlayerPrefs.GetInt("car9update1") == 1 && PlayerPrefs.GetInt("car9update2") == 1)
			{
				update2PlayerCars[carSelected].SetActive(true);
				MaxUpgradedCar ();
				imgSpeed.fillAmount = 0.7f;
				imgBrake.fillAmount = 0.40f;
				imgHandling.fillAmount = 0.40f;
			}
			else if (PlayerPrefs.GetInt("car9update1") == 1)
			{
				update1PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.66f;
				imgBrake.fillAmount = 0.36f;
				imgHandling.fillAmount = 0.36f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.62f;
				imgBrake.fillAmount = 0.32f;
				imgHandling.fillAmount = 0.32f;
			}
		}
		//Vehicle 11\\
		else if(carSelected == 10)
		{
			// Index 10's base bars equal index 4's base bars, 0.32 and 0.22.
			if (PlayerPrefs.GetInt("car10update1") == 1 && PlayerPrefs.GetInt("car10update2") == 1)
			{
				update2PlayerCars[carSelected].SetActive(true);
				MaxUpgradedCar ();
				imgSpeed.fillAmount = 0.40f;
				imgBrake.fillAmount = 0.26f;
				imgHandling.fillAmount = 0.26f;
			}
			else if (PlayerPrefs.GetInt("car10update1") == 1)
			{
				update1PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.36f;
				imgBrake.fillAmount = 0.24f;
				imgHandling.fillAmount = 0.24f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.32f;
				imgBrake.fillAmount = 0.22f;
				imgHandling.fillAmount = 0.22f;
			}
		}

		//Vehicle 12\\

		else if(carSelected == 11)
		{
			if (PlayerPrefs.GetInt("car11update1") == 1 && PlayerPrefs.GetInt("car11update2") == 1)
			{
				update2PlayerCars[carSelected].SetActive(true);
				MaxUpgradedCar ();
				imgSpeed.fillAmount = 0.40f;
				imgBrake.fillAmount = 0.26f;
				imgHandling.fillAmount = 0.26f;
			}
			else if (PlayerPrefs.GetInt("car11update1") == 1)
			{
				update1PlayerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.38f;
				imgBrake.fillAmount = 0.25f;
				imgHandling.fillAmount = 0.25f;
			}
			else
			{
				playerCars[carSelected].SetActive(true);
				imgSpeed.fillAmount = 0.36f;
				imgBrake.fillAmount = 0.24f;
				imgHandling.fillAmount = 0.24f;
			}
		}
	}

	//========Deactive Car =========\\

	void DeactiveCars()
	{
		// Hides every model in all three arrays, so a following ActiveCars leaves exactly one
		// visible.
		foreach(GameObject go in playerCars)
		{
			go.SetActive (false);
		}

		foreach (GameObject go in update1PlayerCars) 
		{
			go.SetActive (false);

		}

		foreach (GameObject go in update2PlayerCars) 
		{
			go.SetActive (false);
		}

	}

	void HideUpgradeSpecsBars()
	{
		// The three preview bars are shown and hidden together, so the speed bar stands for all of
		// them.
		if(imgSpeedUpgrade.gameObject.activeSelf == true)
		{
			imgSpeedUpgrade.gameObject.SetActive (false);
			imgBrakeUpgrade.gameObject.SetActive (false);
			imgHandlingUpgrade.gameObject.SetActive (false);
		}
	}

	void ShowUpgradeSpecsBars()
	{
		// Used only by the upgrade preview; HideUpgradeSpecsBars undoes it.
		imgSpeedUpgrade.gameObject.SetActive (true);
		imgBrakeUpgrade.gameObject.SetActive (true);
		imgHandlingUpgrade.gameObject.SetActive (true);
	}

	//========Upgrade Cars=========\\
	public void CheckUpgradedCar()
	{
        BtnSound();

        // When the toggle is closed, this hides the current model and shows the next upgrade stage
        // as a preview, with its bars, price and confirm button. When it is open, it restores the
        // normal car view and buttons. The flag flips at the end in both cases.
        if (isUpgradeCarCheck == true) 
		{
			DeactiveCars ();
			ShowUpgradeSpecsBars ();
			playBtn.SetActive (false);

			//Car 1\\

			if(carSelected == 0)
			{
				// With update1 owned, the preview is stage two; otherwise it is stage one. For
				// example, car 0 costs 1000 and then 2000. A maxed car has its upgrade button
				// hidden, so no third stage is offered.
				if (PlayerPrefs.GetInt ("car0update1") == 1)
				{
					upgradeCarPrice = 2000;
					update2PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.12f;
					imgBrakeUpgrade.fillAmount = 0.09f;
					imgHandlingUpgrade.fillAmount = 0.09f;
				} 
				else
				{
					update1PlayerCars [carSelected].SetActive (true);
					upgradeCarPrice = 1000;
					imgSpeedUpgrade.fillAmount = 0.11f;
					imgBrakeUpgrade.fillAmount = 0.09f;
					imgHandlingUpgrade.fillAmount = 0.09f;
				}
			}
			//Car 2\\

			else if(carSelected == 1)
			{
				if (PlayerPrefs.GetInt ("car1update1") == 1)
				{
					update2PlayerCars[carSelected].SetActive (true);
					upgradeCarPrice = 4500;
					imgSpeedUpgrade.fillAmount = 0.15f;
					imgBrakeUpgrade.fillAmount = 0.12f;
					imgHandlingUpgrade.fillAmount = 0.12f;
				}
				else
				{
					update1PlayerCars[carSelected].SetActive (true);
					upgradeCarPrice = 3500;
					imgSpeedUpgrade.fillAmount = 0.14f;
					imgBrakeUpgrade.fillAmount = 0.10f;
					imgHandlingUpgrade.fillAmount = 0.10f;
				}
			}

			//Car 3\\

			else if(carSelected == 2)
			{
				if (PlayerPrefs.GetInt ("car2update1") == 1)
				{
					upgradeCarPrice = 7000;
					update2PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.24f;
					imgBrakeUpgrade.fillAmount = 0.15f;
					imgHandlingUpgrade.fillAmount = 0.15f;
				}
				else
				{
					upgradeCarPrice = 6000;
					update1PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.21f;
					imgBrakeUpgrade.fillAmount = 0.14f;
					imgHandlingUpgrade.fillAmount = 0.14f;
				}
			}

			//Car 4\\

			else if(carSelected == 3)
			{
				if (PlayerPrefs.GetInt ("car3update1") == 1)
				{
					upgradeCarPrice = 9000;
					update2PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.30f;
					imgBrakeUpgrade.fillAmount = 0.22f;
					imgHandlingUpgrade.fillAmount = 0.22f;
				}
				else
				{
					upgradeCarPrice = 8000;
					update1PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.28f;
					imgBrakeUpgrade.fillAmount = 0.20f;
					imgHandlingUpgrade.fillAmount = 0.20f;
				}
			}
			//Car 5\\

			else if(carSelected == 4)
			{
				if (PlayerPrefs.GetInt ("car4update1") == 1)
				{
					upgradeCarPrice = 13000;
					update2PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.35f;
					imgBrakeUpgrade.fillAmount = 0.24f;
					imgHandlingUpgrade.fillAmount = 0.24f;
				}
				else
				{
					upgradeCarPrice = 12000;
					update1PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.34f;
					imgBrakeUpgrade.fillAmount = 0.23f;
					imgHandlingUpgrade.fillAmount = 0.23f;
				}
			}
			//Car 6\\

			else if(carSelected == 5)
			{
				if (PlayerPrefs.GetInt ("car5update1") == 1)
				{
					upgradeCarPrice = 18000;
					update2PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.38f;
					imgBrakeUpgrade.fillAmount = 0.26f;
					imgHandlingUpgrade.fillAmount = 0.26f;
				}
				else
				{
					upgradeCarPrice = 17000;
					update1PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.37f;
					imgBrakeUpgrade.fillAmount = 0.25f;
					imgHandlingUpgrade.fillAmount = 0.25f;
				}
			}
			//Car 7\\

			else if(carSelected == 6)
			{
				if (PlayerPrefs.GetInt ("car6update1") == 1)
				{
					upgradeCarPrice = 23000;
					update2PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.44f;
					imgBrakeUpgrade.fillAmount = 0.29f;
					imgHandlingUpgrade.fillAmount = 0.29f;
				}
				else
				{
					upgradeCarPrice = 22000;
					update1PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.42f;
					imgBrakeUpgrade.fillAmount = 0.28f;
					imgHandlingUpgrade.fillAmount = 0.28f;
				}
			}
			//Car 8\\

			else if(carSelected == 7)
			{
				if (PlayerPrefs.GetInt ("car7update1") == 1)
				{
					upgradeCarPrice = 32000;
					update2PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.50f;
					imgBrakeUpgrade.fillAmount = 0.29f;
					imgHandlingUpgrade.fillAmount = 0.29f;
				}
				else
				{
					upgradeCarPrice = 28000;
					update1PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.48f;
					imgBrakeUpgrade.fillAmount = 0.29f;
					imgHandlingUpgrade.fillAmount = 0.29f;
				}
			}
			//Car 9\\

			else if(carSelected == 8)
			{
				if (PlayerPrefs.GetInt ("car8update1") == 1)
				{
					upgradeCarPrice = 45000;
					update2PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.59f;
					imgBrakeUpgrade.fillAmount = 0.34f;
					imgHandlingUpgrade.fillAmount = 0.34f;
				}
				else
				{
					upgradeCarPrice = 40000;
					update1PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.56f;
					imgBrakeUpgrade.fillAmount = 0.32f;
					imgHandlingUpgrade.fillAmount = 0.32f;
				}
			}
			//Car 10\\

			else if(carSelected == 9)
			{
				if (PlayerPrefs.GetInt ("car9update1") == 1)
				{
					upgradeCarPrice = 70000;
					update2PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.7f;
					imgBrakeUpgrade.fillAmount = 0.40f;
					imgHandlingUpgrade.fillAmount = 0.40f;
				}
				else
				{
					upgradeCarPrice = 60000;
					update1PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.66f;
					imgBrakeUpgrade.fillAmount = 0.36f;
					imgHandlingUpgrade.fillAmount = 0.36f;
				}
			}

			//Car 11\\

			else if(carSelected == 10)
			{
				if (PlayerPrefs.GetInt ("car10update1") == 1)
				{
					// Index 10 costs 12000 then 13000, and index 11 costs 90000 then 100000.
					upgradeCarPrice = 13000;
					update2PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.4f;
					imgBrakeUpgrade.fillAmount = 0.26f;
					imgHandlingUpgrade.fillAmount = 0.26f;
				}
				else
				{
					upgradeCarPrice = 12000;
					update1PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.36f;
					imgBrakeUpgrade.fillAmount = 0.24f;
					imgHandlingUpgrade.fillAmount = 0.24f;
				}
			}
			//Car 12\\

			else if(carSelected == 11)
			{
				if (PlayerPrefs.GetInt ("car11update1") == 1)
				{
					upgradeCarPrice = 100000;
					update2PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.4f;
					imgBrakeUpgrade.fillAmount = 0.26f;
					imgHandlingUpgrade.fillAmount = 0.26f;
				}
				else
				{
					upgradeCarPrice = 90000;
					update1PlayerCars[carSelected].SetActive (true);
					imgSpeedUpgrade.fillAmount = 0.38f;
					imgBrakeUpgrade.fillAmount = 0.25f;
					imgHandlingUpgrade.fillAmount = 0.25f;
				}
			}
			// The confirm button shows only while a preview is open; UpgradeCars and closing the
			// preview hide it.
			UpgradeDoneBtn.SetActive (true);
		}

		else
		{
			DeactiveCars ();
			UpgradeDoneBtn.SetActive (false);
			ActiveCars ();
			CheckVehiclesUnlocking ();
			HideUpgradeSpecsBars ();
		}
		isUpgradeCarCheck = !isUpgradeCarCheck;
	}

	public void UpgradeCars()
	{
        BtnSound();
        // Buys the next stage for carSelected at upgradeCarPrice: stage two when update1 is owned,
        // otherwise stage one. Stage two also shows the max badge and hides the upgrade button.
        // With too little cash, the coin bundle opens.
        if (carSelected == 0)
		{
			if (PlayerPrefs.GetInt ("car0update1") == 1)
			{
				// upgradeCarPrice comes from the preview, so this must follow CheckUpgradedCar for
				// the same car and stage.
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car0update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				} 
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car0update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}

		else if (carSelected == 1)
		{
			if (PlayerPrefs.GetInt ("car1update1") == 1)
			{
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car1update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				}
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car1update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}

		else if (carSelected == 2)
		{
			if (PlayerPrefs.GetInt ("car2update1") == 1)
			{
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car2update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				} 
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car2update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}

		else if (carSelected == 3)
		{
			if (PlayerPrefs.GetInt ("car3update1") == 1)
			{
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car3update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				} 
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car3update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}

		else if (carSelected == 4)
		{
			if (PlayerPrefs.GetInt ("car4update1") == 1)
			{
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car4update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				} 
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car4update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}

		else if (carSelected == 5)
		{
			if (PlayerPrefs.GetInt ("car5update1") == 1)
			{
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car5update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				} 
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car5update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}

		else if (carSelected == 6)
		{
			if (PlayerPrefs.GetInt ("car6update1") == 1)
			{
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car6update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				} 
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car6update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}

		else if (carSelected == 7)
		{
			if (PlayerPrefs.GetInt ("car7update1") == 1)
			{
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car7update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				} 
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car7update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}

		else if (carSelected == 8)
		{
			if (PlayerPrefs.GetInt ("car8update1") == 1)
			{
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car8update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				} 
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car8update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}

		else if (carSelected == 9)
		{
			if (PlayerPrefs.GetInt ("car9update1") == 1)
			{
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car9update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				} 
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car9update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}

		else if (carSelected == 10)
		{
			if (PlayerPrefs.GetInt ("car10update1") == 1)
			{
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car10update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				} 
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car10update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}

		else if (carSelected == 11)
		{
			if (PlayerPrefs.GetInt ("car11update1") == 1)
			{
				if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
				{
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
					PlayerPrefs.SetInt ("car11update2", 1);
					playBtn.SetActive (true);
					UpgradeCheckBtn.SetActive (false);
					maxImage.SetActive (true);
				} 
				else 
				{
					ShowCoinBundleAtLessCashOnUpgrade ();
				}
			}
			else if (PlayerPrefs.GetInt("cash")>=upgradeCarPrice)
			{
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt("cash") - upgradeCarPrice);
				PlayerPrefs.SetInt ("car11update1", 1);
				playBtn.SetActive (true);
			}
			else
			{
				ShowCoinBundleAtLessCashOnUpgrade ();
			}
		}
		// Whatever the outcome, the model is redrawn from the new keys, the confirm button is
		// hidden and the toggle is reset to closed.
		DeactiveCars ();
		ActiveCars ();
		UpgradeDoneBtn.SetActive (false);
		isUpgradeCarCheck = true;
	}

	void ShowCoinBundleAtLessCashOnUpgrade()
	{
        // Switches to the main camera together with the coin bundle. No from-flag is set, so back
        // returns to the store.
        mainMenuCamera.SetActive (true);
		StoreCamera.SetActive (false);
		coinsBundlePanel.SetActive (true);
		storePanel.SetActive (false);
	}

	void MaxUpgradedCar ()
	{
		// Called from ActiveCars for fully upgraded cars.
		maxImage.SetActive (true);
		UpgradeCheckBtn.SetActive (false);
	}

	void LoadGamePlay()
	{
        // Loads scene index 1 of the build list.
        SceneManager.LoadScene(1);
	}


	void UnOneLevelOnVideoComplete()
	{
		// Raises the stored level by one, up to 15, and points levelcount at it; level 7 becomes 8
		// with levelcount 7. At 15 the unlock button is hidden.
		if (PlayerPrefs.GetInt("level")<15)
		{
			PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level")+1);
			levelcount = PlayerPrefs.GetInt("level")-1;
		}
		if (PlayerPrefs.GetInt ("level") == 15)
		{
			unlockLevelBtn.SetActive (false);
		}
		unLocklevelPanel.SetActive (false);
		levelsPanel.SetActive (true);
		// Selecting the new top level shows its description and the next button.
		SelectLevels(PlayerPrefs.GetInt("level"));
		ActiveLevelBtn ();

	}

    public void BtnSound()
    {
        // Plays only while the stored sound flag is 1, in addition to the listener volume being
        // set.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            btnSound.PlayOneShot(btnSoundClip);
        }
    }
	void LevelDescriptionFunction()
	{
        // The background is hidden while the text changes and shown again afterwards. A
        // levelNumber outside 0 to 15 keeps the old text.
        levelDescriptionBgImg.SetActive(false);
        if (levelNumber == 0)
		{
			levelDescriptionText.text = "PLEASE SELECT LEVEL";
		}
		else if (levelNumber == 1)
		{
			levelDescriptionText.text = "LEVEL 1 \n " + "COVER 1KM DISTANCE IN 150 SECONDS";
		}
		else if (levelNumber == 2)
		{
			levelDescriptionText.text = "LEVEL 2 \n " + "COVER 1KM DISTANCE IN 150 SECONDS";
		}

		else if (levelNumber == 3)
		{
			levelDescriptionText.text = "LEVEL 3 \n " + "COVER 1KM DISTANCE IN 150 SECONDS";
		}
		else if (levelNumber == 4)
		{
			levelDescriptionText.text = "LEVEL 4 \n " + "COVER 2KM DISTANCE IN 160 SECONDS";
		}
		else if (levelNumber == 5)
		{
			levelDescriptionText.text = "LEVEL 5 \n "+ "OVERTAKE 10 VEHICALES IN 150 SECONDS";
		}
		else if (levelNumber == 6)
		{
			levelDescriptionText.text = "LEVEL 6 \n " + "OVERTAKE 20 VEHICALES IN 200 SECONDS";
		}
		else if (levelNumber == 7)
		{
			levelDescriptionText.text = "LEVEL 7 \n " + "COVER 2KM DISTANCE IN 200 SECONDS";
		}
		else if (levelNumber == 8)
		{
			levelDescriptionText.text = "LEVEL 8 \n " + "COVER 4KM DISTANCE IN 330 SECONDS";
		}
		else if (levelNumber == 9)
		{
			levelDescriptionText.text = "LEVEL 9 \n " + "OVERTAKE 25 VEHICALES IN 200 SECONDS";
		}
		else if (levelNumber == 10)
		{
			levelDescriptionText.text = "LEVEL 10 \n "+ "OVERTAKE 30 VEHICALES IN 250 SECONDS";
		}
		else if (levelNumber == 11)
		{
			levelDescriptionText.text = "LEVEL 11 \n " + "COVER 3KM DISTANCE IN 250 SECONDS";
		}
		else if (levelNumber == 12)
		{
			levelDescriptionText.text = "LEVEL 12 \n " + "COVER 3KM DISTANCE IN 270 SECONDS";
		}
		else if (levelNumber == 13)
		{
			levelDescriptionText.text = "LEVEL 13 \n " + "OVERTAKE 40 VEHICALES IN 320 SECONDS";
		}
		else if (levelNumber == 14)
		{
			levelDescriptionText.text = "LEVEL 14 \n " + "OVERTAKE 40 VEHICALES IN 320 SECONDS";
		}
		else if (levelNumber == 15)
		{
			levelDescriptionText.text = "LEVEL 15 \n "+ "COVER 5KM DISTANCE IN 350 SECONDS";
		}

        levelDescriptionBgImg.SetActive(true);
    }

	public void LevelLeft ()
	{
		// levelcount and levelNumber step together and wrap at the same point: left from level 1
		// (index 0) goes to 15 (index 14).
		levelcount = levelcount-1;	
		if (levelcount<0)
		{
			levelcount = 14;
		}

		levelNumber = levelNumber - 1;
		if (levelNumber<1)
		{
			levelNumber = 15;
		}

		SelectLevels (levelNumber);
		ActiveLevelBtn ();
	}

	public void LevelRight ()
	{
		// Right from level 15 (index 14) wraps to level 1 (index 0).
		levelcount = levelcount + 1;
		if (levelcount > 14)
		{
			levelcount = 0;
		}

		levelNumber = levelNumber + 1;
		if (levelNumber>15)
		{
			levelNumber = 1;
		}

		SelectLevels (levelNumber);
		ActiveLevelBtn ();
	}
		
	void ActiveLevelBtn()
	{
		// Leaves only the button for levelcount visible, which must lie from 0 to 14.
		foreach (GameObject go in levelBtn)
		{
			go.SetActive (false);
		}

		levelBtn [levelcount].SetActive (true);
	}

	public void WatchVideo(string str)
	{
        // Store cars unlock by sharing at index 2 or by videos from index 3 upward; indices 0 and
        // 1 do nothing. For videos, the reward kind is stored before the ad starts so that Update
        // can pay it later.
        BtnSound();
        if (str == "store")
		{
			if (carSelected == 2)
			{
				// The share path credits the car's price and buys the car at once, so the cash
				// total ends where it started.
				SocialNetworks.ShareURL("Highway Traffic Racing Moto", "https://store.example/apps/details?id=com.example.highway.traffic.racing");
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+buyCarPrice);
				BuyCars();
			}
			else if (carSelected > 2)
			{
				videoRewardstr = "unlockcar";
				AdsManager.Instance.showRewardedUnity();
			}
		}
		else if (str == "unlocklevel")
		{
			videoRewardstr = "unlocklevel";
			AdsManager.Instance.showRewardedUnity();
			
		}
		else if (str == "rewardcash")
		{
			videoRewardstr = "rewardcash";
			AdsManager.Instance.showRewardedUnity();
		}
		else if(str == "rewardticket")
		{
			videoRewardstr = "rewardticket";
			AdsManager.Instance.showRewardedUnity();
		}
	}

	void UnlockCarVideoComplete()
	{
			// Each finished video lowers the count and updates the sprite while videos remain,
			// since index count minus one would be -1 at zero. It saves the count for this car;
			// for example, 5 becomes 4 and shows videoCountImages[3]. At zero the car is bought.
			remainingVideoCountValue--;
			if (remainingVideoCountValue > 0)
			{
				tempUnlockCarByWatchVideoImage.sprite = videoCountImages[remainingVideoCountValue-1];
			}

			if (carSelected == 3)
			{
				PlayerPrefs.SetInt ("car3videoCount", remainingVideoCountValue);
			}

			else if (carSelected == 4)
			{
				PlayerPrefs.SetInt ("car4videoCount", remainingVideoCountValue);
			}

			else if (carSelected == 5)
			{
				PlayerPrefs.SetInt ("car5videoCount", remainingVideoCountValue);
			}

			else if (carSelected == 6)
			{
				PlayerPrefs.SetInt ("car6videoCount", remainingVideoCountValue);
			}

			else if (carSelected == 7)
			{
				PlayerPrefs.SetInt ("car7videoCount", remainingVideoCountValue);
			}

			else if (carSelected == 8)
			{
				PlayerPrefs.SetInt ("car8videoCount", remainingVideoCountValue);
			}

			else if (carSelected == 9)
			{
				PlayerPrefs.SetInt ("car9videoCount", remainingVideoCountValue);
			}

			else if (carSelected == 10)
			{
				PlayerPrefs.SetInt ("car10videoCount", remainingVideoCountValue);
			}

			else if (carSelected == 11)
			{
				PlayerPrefs.SetInt ("car11videoCount", remainingVideoCountValue);
			}
		if (remainingVideoCountValue == 0)
		{
			UnlockCarVideoCompleteConditionComplete ();
		}

	}

	void UnlockCarVideoCompleteConditionComplete()
	{
		// The price is added first so that the cash check in BuyCars passes and the cash total
		// ends where it started.
		PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+buyCarPrice);
		BuyCars();
	}

	void RewardedCashAdded()
	{
		// Each rewarded cash video adds 1000.
		PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 1000);
		ShowToast.showToastMessage ("1000 Cash has successfully added.");
    }

	void RewardedTicketAdded()
	{

		// The ticket count lives in PlayerPrefs and is copied to the wheel script's field. The
		// ticket bundle then closes and the wheel reappears.
		PlayerPrefs.SetInt("ticket", PlayerPrefs.GetInt("ticket") + 1);
		ShowToast.showToastMessage("1 Ticket successfully has added.");
		SpinGift._instance.ticketNumber = PlayerPrefs.GetInt("ticket");
		ticketBundlePanel.SetActive(false);
		wheelGiftPanel.SetActive(true);
	}
	public void LikeUsOnFb()
	{
        BtnSound();
        Application.OpenURL("https://social.example/highway-racing-studio");

		// Opens the page each time, but pays 500 cash only once; the likeUsOnFb key records the
		// claim.
		if (PlayerPrefs.GetInt ("likeUsOnFb")==0)
		{
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 500);
			ShowToast.showToastMessage ("500 Cash successfully has added.");
			PlayerPrefs.SetInt("likeUsOnFb",1);
		} 
		else 
		{
			ShowToast.showToastMessage ("You have already taken this reward.");
		}
	}

	public void SubscribeUsOnYoututbe()
	{
        BtnSound();
        Application.OpenURL("https://video.example/channel/highway-racing-studio");

		// Same one-time 500 cash reward as LikeUsOnFb, recorded under the subscribeUsOnYT key.
		if (PlayerPrefs.GetInt ("subscribeUsOnYT")==0)
		{
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 500);
			ShowToast.showToastMessage ("500 Cash successfully has added.");
			PlayerPrefs.SetInt("subscribeUsOnYT",1);
		} 
		else 
		{
			ShowToast.showToastMessage ("You have already taken this reward.");
		}
	}

	public void Unlock_All_levels()
	{
		
			// Sets the top level and saves PlayerPrefs to disk at once; nothing in this method
			// checks for a payment.
			PlayerPrefs.SetInt ("level",15);
			PlayerPrefs.Save ();
			unLocklevelPanel.SetActive (false);
			levelsPanel.SetActive (true);
			unlockLevelBtn.SetActive (false);

	}

	void CheckEnvironmentUnlocking()
	{
		// Seeds the three environment keys and the two-way key with 0 when missing. It then shows
		// the lock and buy button for each locked environment (desert 0, city 1, snow 2) and the
		// two-way lock. Start and each environment purchase call it.
		if (!PlayerPrefs.HasKey("desert_unlock"))
		{
			PlayerPrefs.SetInt("desert_unlock",0);
		}
		if (!PlayerPrefs.HasKey("city_unlock"))
		{
			PlayerPrefs.SetInt("city_unlock",0);
		}
		if (!PlayerPrefs.HasKey("snow_unlock"))
		{
			PlayerPrefs.SetInt("snow_unlock",0);
		}
		if (!PlayerPrefs.HasKey("two_way_traffic_unlock"))
		{
			PlayerPrefs.SetInt("two_way_traffic_unlock",0);
		}


		if (PlayerPrefs.GetInt("desert_unlock") == 1)
		{
			EnvironmentLockImages[0].SetActive(false);
			EnvironmentPurchaseBtn[0].SetActive(false);
		}
		else
		{
			EnvironmentLockImages[0].SetActive(true);
			EnvironmentPurchaseBtn[0].SetActive(true);

		}
		if (PlayerPrefs.GetInt("city_unlock") == 1)
		{
			EnvironmentLockImages[1].SetActive(false);
			EnvironmentPurchaseBtn[1].SetActive(false);
		}
		else
		{
			EnvironmentLockImages[1].SetActive(true);
			EnvironmentPurchaseBtn[1].SetActive(true);

		}

		if (PlayerPrefs.GetInt("snow_unlock") == 1)
		{
			EnvironmentLockImages[2].SetActive(false);
			EnvironmentPurchaseBtn[2].SetActive(false);

		}
		else
		{
			EnvironmentLockImages[2].SetActive(true);
			EnvironmentPurchaseBtn[2].SetActive(true);

		}
		if (PlayerPrefs.GetInt("two_way_traffic_unlock") == 1)
		{
			twoWayTrafficLockImg.SetActive(false);			
		}
		else
		{
			twoWayTrafficLockImg.SetActive(true);
		}
		
	}

    public void TestDeleteAll()
    {
        // Erases all saved progress, including cash, unlocks, upgrades and sound.
        PlayerPrefs.DeleteAll();
    }

	public void TestSetCash()
	{
		// Sets cash to 10000000.
		PlayerPrefs.SetInt("cash",10000000);
	}

	public void TestUnlockLevels ()
	{
		PlayerPrefs.SetInt ("level", 15);
	}

	void HideNativeAd()
	{
		// Every ad helper checks remove_ads first, so once it is 1 no ad call reaches the ad
		// manager from these methods.
		if (PlayerPrefs.GetInt("remove_ads") == 0)
		{
            AdsManager.Instance.hideNativeAd();
		}       
	}

	void ShowNativeAd()
	{
		if (PlayerPrefs.GetInt("remove_ads") == 0)
		{
            AdsManager.Instance.showNativeAds();
		}      
	}

	void ShowBannerAd()
	{
		if (PlayerPrefs.GetInt("remove_ads") == 0)
		{
            AdsManager.Instance.ShowBanner();
		}
	}

	void hideBanner()
	{
		if (PlayerPrefs.GetInt("remove_ads") == 0)
		{
            AdsManager.Instance.HideBanner();
		}
	}

	void CallInterStitialAd()
	{
		if (PlayerPrefs.GetInt("remove_ads") == 0)
		{		
            AdsManager.Instance.ShowInterstitial();
		}
	}
}
