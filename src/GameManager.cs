/*
 * Runs one gameplay scene as a scene-wide singleton. Start sets up the chosen mode and freezes the
 * scene at timeScale 0 behind an info panel until TapToStartLevel runs. Each frame, Update handles
 * Escape for pause, checks close-call goals and counts down the timer. When time runs out, or
 * RevivePanelActive is called, a revival window opens: the player resumes after a rewarded video
 * or a cash payment, or else levelFail runs after ten real-time seconds. Completion and failure
 * compute a score total and add it to the "cash" PlayerPrefs value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so anything reading it earlier may still see null or
    /// the object from a previously loaded scene.
    /// </summary>
    public static GameManager _instance = null;

    #region UI
    public GameObject gamePlayPanel;
    public GameObject pausePanel;
    public GameObject completePanel;
    public GameObject failPanel;
    public GameObject scorePanel;
    public GameObject revivalPanel;
    public GameObject infoPanel;
    public Transform finishLine;
    #endregion
    #region Variables
    /// <summary>
    /// Seconds remaining, counted down by TimeMethod. It is set per level in CareerModeFunction and
    /// to 60 for time trial, and the time bonus reads it at completion.
    /// </summary>
    public float levelTime;
    public Text timerText;
    public Text levelCompleteText;
    public Text closeOverTakeText;
    public Text timeBonusText;
    public Text totalText;
    /// <summary>
    /// Start resets all five flags to false; together they gate Escape handling, the countdown and
    /// close-call completion.
    /// </summary>
    public bool isGameOver = false;
    public bool isGameComplete = false;
    public bool isPause = false;
    public bool isRevivalTime = false;
    public bool isTimeOver = false;

    /// <summary>
    /// Overwritten every timed frame by TimeMethod, so values set in the Inspector do not carry
    /// into play.
    /// </summary>
    [SerializeField] private int mint;
    [SerializeField] private int second;
    /// <summary>
    /// Base reward set per career level. The double-score path doubles it in place, and a
    /// non-career failure replaces it with the distance covered.
    /// </summary>
    [SerializeField] private int levelCompleteScoreValue;
    [SerializeField] private int timeBonusValue;
    [SerializeField] private int overTakeScoreValue;
    [SerializeField] private int totalScoreValue;
    
    #endregion
    #region Light and Camera
    public GameObject player;
    public GameObject headLightOnBtn;
    public GameObject headLightOffBtn;
    public GameObject mainCamera;
    public GameObject frontCamera;
    public GameObject timeDisplayImage;
    /// <summary>
    /// 0 means the main camera is active, 1 means the front camera is active; SwitchCamera cycles
    /// between them.
    /// </summary>
    int cameraCount;
    #endregion

    /// <summary>
    /// Handle to the RevivalWait countdown so a revive or a back-out can stop it before it fails
    /// the level.
    /// </summary>
    public Coroutine playAgain = null;
    /// <summary>
    /// Latch that makes time-over handling run once per expiry; it is re-armed when a revive grants
    /// extra time.
    /// </summary>
    bool onceTimeOver;
    /// <summary>
    /// On close-call levels the goal is reached when the player's closeCalls equals closeCallTarget
    /// instead of crossing the finish line.
    /// </summary>
    bool isCloseCallLevel = false;
    int closeCallTarget = 0;

    public Text levelDescriptionText;
    public Text pauseDescriptionText;

    /// <summary>
    /// Records which rewarded video was requested; Update reads it to decide what to grant once
    /// isRewardedVideoComplete turns true.
    /// </summary>
    string videoStr;

    void Awake()
    {
    }
    void Start()
    {
        _instance = this;
        // Audio stays muted until TapToStartLevel applies the sound setting.
        AudioListener.volume = 0;
        transform.GetComponent<AudioSource>().Stop();
        
        onceTimeOver = true;
        cameraCount = 0;
        // GameObject.Find only returns active objects, so FrontCamera must start active in the
        // scene; it is switched off right after being found.
        frontCamera = GameObject.Find("FrontCamera");
        frontCamera.SetActive(false);

        player = GameObject.FindGameObjectWithTag("Player");

        isGameOver = isGameComplete = isPause = isRevivalTime = isTimeOver = false;
        headLightOffBtn.SetActive(false);
        // A stored value of 1 means ads were already removed, so the purchase button is disabled.
        if (PlayerPrefs.GetInt("remove_ads") == 1)
        {
            removeAdsBtn.GetComponent<Button>().interactable = false;
        }
        // Career mode gets per-level goals. The other modes hide the finish line, and Free and
        // Endless also hide the timer display because TimeMethod never runs for them.
        if (MainMenu.isCareerMode)
        {
            CareerModeFunction();
        }
        else
        {
            if (MainMenu.isFreeMode)
            {
                timeDisplayImage.SetActive(false);
                levelDescriptionText.text = "Free Mode";
                pauseDescriptionText.text = "Free Mode";
            }
            else if (MainMenu.isEndlessMode)
            {
                timeDisplayImage.SetActive(false);
                levelDescriptionText.text = "Endless Mode";
                pauseDescriptionText.text = "Endless Mode";
            }
            else if (MainMenu.isTimeTrialMode)
            {
                timeDisplayImage.SetActive(true);
                levelTime = 60;
                levelDescriptionText.text = "Time Trial Mode";
                pauseDescriptionText.text = "Time Trial Mode";
            }
            // No non-career mode ends at a finish line.
            finishLine.gameObject.SetActive(false);
        }
        gamePlayPanel.SetActive(false);
        infoPanel.SetActive(true);
        // Freezes gameplay while the info panel is shown; TapToStartLevel sets it back to 1.
        Time.timeScale = 0;
    }
    #region Back Function
    void Update()
    {
        // The static flag is consumed at most once per frame: the matching reward is granted and
        // the flag is cleared, so the reward is not applied again next frame.
        if (isRewardedVideoComplete)
        { 
            if (videoStr.Equals("double_score"))
            {
                DoubleScoreCalculationAfterWatchVideo();
            }
            else if (videoStr.Equals("revival_video"))
            {
                PlayAgainAfterReviveVideoComplete();
            }
            isRewardedVideoComplete = false;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape toggles pause only during active play, not while the game is over, complete,
            // reviving, timed out or showing the info panel.
            if (!isGameOver && !isGameComplete && !isRevivalTime && !isTimeOver && !infoPanel.activeSelf)
            {
                if (!isPause)
                {
                    {
                        Pause();
                    }
                }
                else
                {
                    Resume();
                }
            }
        }
        CheckCloseCallTargetComplete();
        if (finishLine.gameObject.activeSelf)
        {
            // Scrolls the second material's texture by Time.time * 2; for example, after 3 seconds
            // of scaled time the offset is (0, 6). Time.time stops advancing at timeScale 0, so
            // the stripe freezes while paused.
            finishLine.GetComponent<Renderer>().materials[1].mainTextureOffset = new Vector2(0, Time.time * 2);
        }
        // Only career and time-trial modes have a countdown.
        if (MainMenu.isCareerMode || MainMenu.isTimeTrialMode)
        {
            TimeMethod();
        }
    }

    void CheckCloseCallTargetComplete()
    {
        // Setting isGameComplete at once stops the timer and Escape handling during the two-second
        // delay. Clearing isCloseCallLevel keeps this from firing again on later frames.
        if (isCloseCallLevel && closeCallTarget == player.GetComponent<PlayerWheelRotation>().closeCalls && !isGameOver && !isTimeOver)
        {
            isGameComplete = true;
            // Invoke uses scaled time, so the delay stretches if timeScale drops.
            Invoke("InvokeLevelCompleteOnCloseCalls", 2f);
            isCloseCallLevel = false;
        }
    }
    void TimeMethod()
    {
        // Time.deltaTime is 0 while timeScale is 0, so pausing also stops the countdown.
        if (!isTimeOver && !isGameOver && !isGameComplete && !isRevivalTime)
        {
            levelTime -= Time.deltaTime;
            print("Time from start\t" + Time.timeSinceLevelLoad + "");
        }
        // Opens the revival panel once; the timer stays at or just below zero because the
        // decrement above stops once isTimeOver is set.
        if (levelTime <= 0 && onceTimeOver)
        {
            isTimeOver = true;
            RevivePanelActive();
            onceTimeOver = false;
        }
        // Truncates to whole seconds: 125.7 gives 125, so mint 2 and second 5 display as "02:05".
        // A leftover value of -0.016 truncates to 0 and shows "00:00".
        mint = ((int)levelTime) / 60;
        second = ((int)levelTime) % 60;
        timerText.text = mint.ToString("00") + ":" + second.ToString("00");
    }
    public void Restart()
    {
        hideBanner();
        // Time.timeScale is global and survives scene loads, so it must be restored before loading
        // or the new scene would start frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene("GamePlay");
    }
    public void Home()
    {
        hideBanner();
        Time.timeScale = 1;
        // The interstitial is requested before the main menu scene is loaded.
        CallInterStitialAd();
        SceneManager.LoadScene("MainMenu");
    }
    public void Resume()
    {
        // When sound is off the volume stays at 0.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.volume = 1;
        }

        Time.timeScale = 1;
        gamePlayPanel.SetActive(true);
        pausePanel.SetActive(false);
        // This toggles isPause rather than setting it, so it relies on being called only from the
        // paused state, as Update and the pause panel arrange.
        isPause = !isPause;
        hideBanner();
    }
    public void Pause()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.volume = 0;
        }
        Time.timeScale = 0;
        gamePlayPanel.SetActive(false);
        pausePanel.SetActive(true);
        isPause = !isPause;
        // Refreshes the pause panel text for the current mode; career mode rewrites the level
        // goal.
        if (MainMenu.isCareerMode)
        {
            LevelDescriptionFunction();
        }
        else if (MainMenu.isFreeMode)
        {
            pauseDescriptionText.text = "Free Mode.";
        }
        else if (MainMenu.isTimeTrialMode)
        {
            pauseDescriptionText.text = "Time Trial Mode.";
        }
        else if (MainMenu.isEndlessMode)
        {
            pauseDescriptionText.text = "Endless Mode.";
        }

        // The banner and the ads manager's pause call are skipped once ads are removed.
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            AdsManager.Instance.ShowBanner();
            AdsManager.Instance.PauseUnityHeyzappAdmob();
        }
    }

    public void Next()
    {
        hideBanner();
        Time.timeScale = 1;
        // Level numbers are capped at 15; isLevelPanel tells the main menu to open on its level
        // panel.
        if (MainMenu.levelNumber < 15)
            MainMenu.levelNumber++;
        MainMenu.isLevelPanel = true;
        SceneManager.LoadScene("MainMenu");
    }
    #endregion
    #region Lights
    public void HeadLightOn()
    {
        // Expects headLights to hold at least two entries.
        player.GetComponent<PlayerWheelRotation>().headLights[0].SetActive(true);
        player.GetComponent<PlayerWheelRotation>().headLights[1].SetActive(true);
        headLightOffBtn.SetActive(true);
        headLightOnBtn.SetActive(false);
    }
    public void HeadLightOff()
    {
        player.GetComponent<PlayerWheelRotation>().headLights[0].SetActive(false);
        player.GetComponent<PlayerWheelRotation>().headLights[1].SetActive(false);
        headLightOffBtn.SetActive(false);
        headLightOnBtn.SetActive(true);
    }
    #endregion
    #region Level Complete
    public void LevelComplete()
    {
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            AdsManager.Instance.ShowBanner();
            AdsManager.Instance.CompleteUnityAdmob();
        }
        // Switches back to the main camera if the front view was active when the level ended.
        if (frontCamera.activeSelf)
        {
            mainCamera.SetActive(true);
            frontCamera.SetActive(false);
        }        
        AudioListener.volume = 0.5f;
        gamePlayPanel.SetActive(false);
        completePanel.SetActive(true);
        scorePanel.SetActive(true);
        if (MainMenu.isCareerMode)
        {
            OnCompleteScoreCalculation();
            // The stored unlock only advances when the player finishes their highest unlocked
            // level or beyond, and never past 15. With level 5 stored, finishing level 3 changes
            // nothing, while finishing level 5 stores 6.
            if (PlayerPrefs.GetInt("level") < 15 && PlayerPrefs.GetInt("level") <= MainMenu.levelNumber)
                PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
        }
    }
    #endregion
    #region Fail Level
    public void levelFail()
    {
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            AdsManager.Instance.FailHeyzappUnityAdmob();
        }
        // The score is computed before the panels are shown, so the score texts are already filled
        // when scorePanel appears.
        OnFailScoreCalculation();
        AudioListener.volume = 0.5f;
        // Also called from RevivalWait and BackFromRevival, so it closes the revival panel that
        // was open.
        revivalPanel.SetActive(false);
        failPanel.SetActive(true);
        scorePanel.SetActive(true);
    }
    #endregion
    #region Score
    /// <summary>
    /// Only one of these two labels is shown on the score panel: the level bonus in career mode,
    /// the distance bonus for a non-career failure.
    /// </summary>
    public GameObject distanceBonusTextObj;
    public GameObject levelBonusTextObj;
    void OnCompleteScoreCalculation()
    {
        // The time bonus is whole remaining seconds × 10, but only above a per-level threshold: 19
        // for levels 4 and 11, 14 for 12 and 15, and 9 for the rest. At or below the threshold,
        // timeBonusValue keeps whatever it held before. Example: level 4 with 42.8 s left gives
        // 420.
        if (MainMenu.levelNumber == 4 || MainMenu.levelNumber == 11)
        {
            if (levelTime > 19)
            {
                timeBonusValue = ((int)levelTime) * 10;
            }
        }
        else if (MainMenu.levelNumber == 1 || MainMenu.levelNumber == 2 || MainMenu.levelNumber == 3 || MainMenu.levelNumber == 5 ||
            MainMenu.levelNumber == 6 || MainMenu.levelNumber == 7 || MainMenu.levelNumber == 8 || MainMenu.levelNumber == 9 ||
            MainMenu.levelNumber == 10 || MainMenu.levelNumber == 13 || MainMenu.levelNumber == 14)
        {
            if (levelTime > 9)
            {
                timeBonusValue = ((int)levelTime) * 10;
            }
        }
        else if (MainMenu.levelNumber == 12 || MainMenu.levelNumber == 15)
        {
            if (levelTime > 14)
            {
                timeBonusValue = ((int)levelTime) * 10;
            }
        }
        else
        {
            // Only level numbers outside 1–15 reach this branch.
            timeBonusValue = 0;
        }
        levelBonusTextObj.SetActive(true);
        distanceBonusTextObj.SetActive(false);
        // Level 4 with 3 close calls: 3 × 50 = 150, so the total is 420 + 2000 + 150 = 2570, added
        // to cash.
        overTakeScoreValue = player.GetComponent<PlayerWheelRotation>().closeCalls * 50;
        
        totalScoreValue = timeBonusValue + levelCompleteScoreValue + overTakeScoreValue;

        levelCompleteText.text = levelCompleteScoreValue + "";
        closeOverTakeText.text = overTakeScoreValue + "";
        timeBonusText.text = timeBonusValue + "";
        totalText.text = totalScoreValue + "";
        
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + totalScoreValue);
    }
    public Button doubleScoreBtn;
    /// <summary>
    /// Nothing in this class sets it to true; Update polls it and clears it after handling.
    /// </summary>
    public static bool isRewardedVideoComplete = false;
    public void WatchVideoForDoubleScore()
    {
        // The tag must be set before the request so that Update grants the right reward when the
        // flag flips.
        videoStr = "double_score";
        AdsManager.Instance.showRewardedUnity();
    }
    /// <summary>
    /// Recomputes at doubled rates and adds the new total to cash on top of the normal award
    /// already given. For level 4 with 42.8 s left and 3 close calls: 840 + 4000 + 300 = 5140, for
    /// 7710 added in all.
    /// </summary>
    void DoubleScoreCalculationAfterWatchVideo()
    {
        if (MainMenu.levelNumber == 4 || MainMenu.levelNumber == 11)
        {
            if (levelTime > 19)
            {
                timeBonusValue = ((int)levelTime) * 20;
            }
        }
        else if (MainMenu.levelNumber == 1 || MainMenu.levelNumber == 2 || MainMenu.levelNumber == 3 || MainMenu.levelNumber == 5 ||
            MainMenu.levelNumber == 6 || MainMenu.levelNumber == 7 || MainMenu.levelNumber == 8 || MainMenu.levelNumber == 9 ||
            MainMenu.levelNumber == 10 || MainMenu.levelNumber == 13 || MainMenu.levelNumber == 14)
        {
            if (levelTime > 9)
            {
                timeBonusValue = ((int)levelTime) * 20;
            }
        }
        else if (MainMenu.levelNumber == 12 || MainMenu.levelNumber == 15)
        {
            if (levelTime > 14)
            {
                timeBonusValue = ((int)levelTime) * 20;
            }
        }
        else
        {
            timeBonusValue = 0;
        }
        levelBonusTextObj.SetActive(true);
        distanceBonusTextObj.SetActive(false);        
        // Doubles the stored field itself, so each further call would double it again.
        levelCompleteScoreValue = levelCompleteScoreValue * 2;
        overTakeScoreValue = player.GetComponent<PlayerWheelRotation>().closeCalls * 100;
        
        totalScoreValue = timeBonusValue + levelCompleteScoreValue + overTakeScoreValue;

        levelCompleteText.text = levelCompleteScoreValue + "";
        closeOverTakeText.text = overTakeScoreValue + "";
        timeBonusText.text = timeBonusValue + "";
        totalText.text = totalScoreValue + "";
        
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + totalScoreValue);
        // The button is disabled so the doubled award cannot be claimed through it a second time.
        doubleScoreBtn.interactable = false;
    }
    void OnFailScoreCalculation()
    {
        // Career failures earn no base reward. Other modes earn the distance covered, truncated:
        // 1234.9 gives 1234, plus 4 close calls × 50 makes 1434.
        if (MainMenu.isCareerMode)
        {
            levelCompleteScoreValue = 0;
            distanceBonusTextObj.SetActive(false);
            levelBonusTextObj.SetActive(true);
        }
        else
        {
            levelCompleteScoreValue = (int)PlayerMove._instance.distance;
            distanceBonusTextObj.SetActive(true);
            levelBonusTextObj.SetActive(false);
        }
        timeBonusValue = 0;
        overTakeScoreValue = player.GetComponent<PlayerWheelRotation>().closeCalls * 50;
        
        totalScoreValue = timeBonusValue + levelCompleteScoreValue + overTakeScoreValue;

        levelCompleteText.text = levelCompleteScoreValue + "";
        closeOverTakeText.text = overTakeScoreValue + "";
        timeBonusText.text = timeBonusValue + "";
        totalText.text = totalScoreValue + "";
        
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + totalScoreValue);
    }
    #endregion
    #region Camera
    public void SwitchCamera()
    {
        // Wraps 2 back to 0, so presses alternate between main (0) and front (1) camera.
        cameraCount++;
        if (cameraCount == 2)
        {
            cameraCount = 0;
        }
        if (cameraCount == 0)
        {
            mainCamera.SetActive(true);
            frontCamera.SetActive(false);
        }
        else if (cameraCount == 1)
        {
            mainCamera.SetActive(false);
            frontCamera.SetActive(true);
        }
    }
    #endregion

    #region Revival Panel / LEVEL FAIL / RIVIVAL
    public void RevivePanelActive()
    {
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            AdsManager.Instance.ShowBanner();
        }
        // This flag freezes the countdown and blocks Escape. The scene keeps its current timeScale
        // while the panel is shown.
        isRevivalTime = true;
        PlayerMove._instance.ResetPlayerBoolValues();
        // Starts the ten-second real-time window after which the level fails unless the player
        // revives.
        playAgain = StartCoroutine(RevivalWait());

        gamePlayPanel.SetActive(false);
        revivalPanel.SetActive(true);
    }

    public void PlayAgainAfterReviveVideoComplete()
    {
        // Stops the countdown first so it cannot fail the level after the player has revived. This
        // method also serves the cash-payment path.
        StopCoroutine(playAgain);
        hideBanner();
        gamePlayPanel.SetActive(true);
        revivalPanel.SetActive(false);

        // A time-out revive grants 20 more seconds and re-arms the latch so a second expiry opens
        // the panel again. Any other revive restores the player through PlayerWheelRotation.
        if (isTimeOver)
        {
            levelTime = 20;
            isTimeOver = false;
            onceTimeOver = true;
        }
        else
        {
            player.GetComponent<PlayerWheelRotation>().RevivPlayer();
        }
        isRevivalTime = false;
    }
    public void watchVideoToContinue()
    {
        videoStr = "revival_video";
        AdsManager.Instance.showRewardedUnity();
    }
    public void PayCashToCountinue()
    {
        // Costs 2000 cash: a balance of 2500 drops to 500. Below 2000 only a toast is shown and
        // the countdown keeps running.
        if (PlayerPrefs.GetInt("cash") >= 2000)
        {
            PlayAgainAfterReviveVideoComplete();
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 2000);
            hideBanner();
        }
        else
        {
            ShowToast.showToastMessage("You don't have enough cash.");
        }
    }

    /// <summary>
    /// Wrapper so LevelComplete can be scheduled by name through Invoke.
    /// </summary>
    void InvokeLevelCompleteOnCloseCalls()
    {
        LevelComplete();
    }
    public void BackFromRevival()
    {
        // Stops the countdown so levelFail does not run a second time when it would have expired.
        StopCoroutine(playAgain);
        isGameOver = true;
        levelFail();
        Time.timeScale = 1;
    }
    #endregion
    #region Level Description
    void LevelDescriptionFunction()
    {
        // Level numbers outside 1–15 leave both texts as they were.
        if (MainMenu.levelNumber == 1)
        {
            levelDescriptionText.text = "LEVEL 1 \n COVER 1KM DISTANCE IN 150 SECONDS";
            pauseDescriptionText.text = "LEVEL 1 \n COVER 1KM DISTANCE IN 150 SECONDS";
        }
        else if (MainMenu.levelNumber == 2)
        {
            levelDescriptionText.text = "LEVEL 2 \n COVER 1KM DISTANCE IN 150 SECONDS";
            pauseDescriptionText.text = "LEVEL 2 \n COVER 1KM DISTANCE IN 150 SECONDS";
        }
        else if (MainMenu.levelNumber == 3)
        {
            levelDescriptionText.text = "LEVEL 3 \n COVER 1KM DISTANCE IN 150 SECONDS";
            pauseDescriptionText.text = "LEVEL 3 \n COVER 1KM DISTANCE IN 150 SECONDS";
        }
        else if (MainMenu.levelNumber == 4)
        {
            levelDescriptionText.text = "LEVEL 4 \n COVER 2KM DISTANCE IN 160 SECONDS";
            pauseDescriptionText.text = "LEVEL 4 \n COVER 2KM DISTANCE IN 160 SECONDS";
        }
        else if (MainMenu.levelNumber == 5)
        {
            levelDescriptionText.text = "LEVEL 5 \n OVERTAKE 10 VEHICALES IN 150 SECONDS";
            pauseDescriptionText.text = "LEVEL 5 \n OVERTAKE 10 VEHICALES IN 150 SECONDS";
        }
        else if (MainMenu.levelNumber == 6)
        {
            levelDescriptionText.text = "LEVEL 6 \n OVERTAKE 20 VEHICALES IN 200 SECONDS";
            pauseDescriptionText.text = "LEVEL 6 \n OVERTAKE 20 VEHICALES IN 200 SECONDS";
        }
        else if (MainMenu.levelNumber == 7)
        {
            levelDescriptionText.text = "LEVEL 7 \n COVER 2KM DISTANCE IN 200 SECONDS";
            pauseDescriptionText.text = "LEVEL 7 \n COVER 2KM DISTANCE IN 200 SECONDS";
        }
        else if (MainMenu.levelNumber == 8)
        {
            levelDescriptionText.text = "LEVEL 8 \n COVER 4KM DISTANCE IN 330 SECONDS";
            pauseDescriptionText.text = "LEVEL 8 \n COVER 4KM DISTANCE IN 330 SECONDS";
        }
        else if (MainMenu.levelNumber == 9)
        {
            levelDescriptionText.text = "LEVEL 9 \n OVERTAKE 25 VEHICALES IN 200 SECONDS";
            pauseDescriptionText.text = "LEVEL 9 \n OVERTAKE 25 VEHICALES IN 200 SECONDS";
        }
        else if (MainMenu.levelNumber == 10)
        {
            levelDescriptionText.text = "LEVEL 10 \n OVERTAKE 30 VEHICALES IN 250 SECONDS";
            pauseDescriptionText.text = "LEVEL 10 \n OVERTAKE 30 VEHICALES IN 250 SECONDS";
        }
        else if (MainMenu.levelNumber == 11)
        {
            levelDescriptionText.text = "LEVEL 11 \n COVER 3KM DISTANCE IN 250 SECONDS";
            pauseDescriptionText.text = "LEVEL 11 \n COVER 3KM DISTANCE IN 250 SECONDS";
        }
        else if (MainMenu.levelNumber == 12)
        {
            levelDescriptionText.text = "LEVEL 12 \n COVER 3KM DISTANCE IN 270 SECONDS";
            pauseDescriptionText.text = "LEVEL 12 \n COVER 3KM DISTANCE IN 270 SECONDS";
        }
        else if (MainMenu.levelNumber == 13)
        {
            levelDescriptionText.text = "LEVEL 13 \n OVERTAKE 40 VEHICALES IN 320 SECONDS";
            pauseDescriptionText.text = "LEVEL 13 \n OVERTAKE 40 VEHICALES IN 320 SECONDS";
        }
        else if (MainMenu.levelNumber == 14)
        {
            levelDescriptionText.text = "LEVEL 14 \n OVERTAKE 40 VEHICALES IN 320 SECONDS";
            pauseDescriptionText.text = "LEVEL 14 \n OVERTAKE 40 VEHICALES IN 320 SECONDS";
        }
        else if (MainMenu.levelNumber == 15)
        {
            levelDescriptionText.text = "LEVEL 15 \n COVER 5KM DISTANCE IN 350 SECONDS";
            pauseDescriptionText.text = "LEVEL 15 \n COVER 5KM DISTANCE IN 350 SECONDS";
        }
    }
    #endregion
    public void TapToStartLevel()
    {
        // Applies the stored sound setting and starts this object's AudioSource only when sound is
        // on.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.volume = 1;
            transform.GetComponent<AudioSource>().Play();
        }
        else
        {
            AudioListener.volume = 0;
        }

        // Releases the freeze set in Start and swaps the info panel for the gameplay HUD.
        Time.timeScale = 1;
        gamePlayPanel.SetActive(true);
        infoPanel.SetActive(false);
    }
    IEnumerator RevivalWait()
    {
        while (true)
        {
            // Uses realtimeSinceStartup, so the ten seconds pass even when timeScale is 0.
            float dely = Time.realtimeSinceStartup + 10f;
            // yield return 0 waits one frame per loop pass.
            while (Time.realtimeSinceStartup < dely)
                yield return 0;
            levelFail();
            Time.timeScale = 1;
            isGameOver = true;
            // The break makes the outer loop run only once.
            break;
        }
    }
    void CareerModeFunction()
    {
        // On these levels only the button pair starts in the "lights on" state; the lights
        // themselves are not changed here.
        if (MainMenu.levelNumber == 10 || MainMenu.levelNumber == 13 || MainMenu.levelNumber == 14)
        {
            headLightOffBtn.SetActive(true);
            headLightOnBtn.SetActive(false);
        }
        if (MainMenu.levelNumber == 1)
        {
            levelCompleteScoreValue = 1000;
            isCloseCallLevel = false;
            closeCallTarget = 0;
            levelTime = 80f;
            // Moves the finish line forward from its scene position; a line placed at z = 90 ends
            // up at z = 1000. Because the offset is added, the line's scene position is its zero
            // point.
            finishLine.position = new Vector3(finishLine.position.x, finishLine.position.y, finishLine.position.z + 910f);
        }
        else if (MainMenu.levelNumber == 2)
        {
            levelCompleteScoreValue = 1500;
            isCloseCallLevel = false;
            closeCallTarget = 0;
            levelTime = 80f;
            finishLine.position = new Vector3(finishLine.position.x, finishLine.position.y, finishLine.position.z + 910f);
        }
        else if (MainMenu.levelNumber == 3)
        {
            levelCompleteScoreValue = 1500;
            isCloseCallLevel = false;
            closeCallTarget = 0;
            levelTime = 80f;
            finishLine.position = new Vector3(finishLine.position.x, finishLine.position.y, finishLine.position.z + 910f);
        }
        else if (MainMenu.levelNumber == 4)
        {
            levelCompleteScoreValue = 2000;
            isCloseCallLevel = false;
            closeCallTarget = 0;
            levelTime = 100f;
            finishLine.position = new Vector3(finishLine.position.x, finishLine.position.y, finishLine.position.z + 1910f);
        }
        else if (MainMenu.levelNumber == 5)
        {
            levelCompleteScoreValue = 2000;
            // Close-call levels hide the finish line and finish through
            // CheckCloseCallTargetComplete instead.
            isCloseCallLevel = true;
            closeCallTarget = 10;
            levelTime = 150;
            finishLine.gameObject.SetActive(false);
        }
        else if (MainMenu.levelNumber == 6)
        {
            levelCompleteScoreValue = 3000;
            isCloseCallLevel = true;
            closeCallTarget = 20;
            levelTime = 200;
            finishLine.gameObject.SetActive(false);
        }
        else if (MainMenu.levelNumber == 7)
        {
            levelCompleteScoreValue = 3000;
            isCloseCallLevel = false;
            closeCallTarget = 0;
            levelTime = 150f;
            finishLine.position = new Vector3(finishLine.position.x, finishLine.position.y, finishLine.position.z + 1910);
        }
        else if (MainMenu.levelNumber == 8)
        {
            levelCompleteScoreValue = 4000;
            isCloseCallLevel = false;
            closeCallTarget = 0;
            levelTime = 270f;
            finishLine.position = new Vector3(finishLine.position.x, finishLine.position.y, finishLine.position.z + 3910);
        }
        else if (MainMenu.levelNumber == 9)
        {
            levelCompleteScoreValue = 5000;
            isCloseCallLevel = true;
            closeCallTarget = 25;
            levelTime = 220;
            finishLine.gameObject.SetActive(false);
        }
        else if (MainMenu.levelNumber == 10)
        {
            levelCompleteScoreValue = 5000;
            isCloseCallLevel = true;
            closeCallTarget = 30;
            levelTime = 250;
            finishLine.gameObject.SetActive(false);
        }
        else if (MainMenu.levelNumber == 11)
        {
            levelCompleteScoreValue = 5000;
            isCloseCallLevel = false;
            closeCallTarget = 0;
            levelTime = 270f;
            finishLine.position = new Vector3(finishLine.position.x, finishLine.position.y, finishLine.position.z + 2910);
        }
        else if (MainMenu.levelNumber == 12)
        {
            levelCompleteScoreValue = 6000;
            isCloseCallLevel = false;
            closeCallTarget = 0;
            levelTime = 270f;
            finishLine.position = new Vector3(finishLine.position.x, finishLine.position.y, finishLine.position.z + 2910);
        }
        else if (MainMenu.levelNumber == 13)
        {
            levelCompleteScoreValue = 6000;
            isCloseCallLevel = true;
            closeCallTarget = 40;
            levelTime = 320;
            finishLine.gameObject.SetActive(false);
        }
        else if (MainMenu.levelNumber == 14)
        {
            levelCompleteScoreValue = 6000;
            isCloseCallLevel = true;
            closeCallTarget = 40;
            levelTime = 320;
            finishLine.gameObject.SetActive(false);
        }
        else if (MainMenu.levelNumber == 15)
        {
            levelCompleteScoreValue = 8000;
            isCloseCallLevel = false;
            closeCallTarget = 0;
            levelTime = 350f;
            finishLine.position = new Vector3(finishLine.position.x, finishLine.position.y, finishLine.position.z + 4910);
        }
        else
        {
            // Unknown level numbers hide the finish line and keep the serialized levelTime and
            // score.
            finishLine.gameObject.SetActive(false);
        }
        // Writes the goal text shown on the info panel before play starts.
        LevelDescriptionFunction();
        timeDisplayImage.SetActive(true);
    }
    #region For Remove Ads func
    public GameObject removeAdsBtn;
    public void CallRemoveAdsInapp()
    {
        // Passes the product id "remove_ads" to PurchaseHandler; AfterRemoveAdsPurchasing applies
        // the result.
        PurchaseHandler.instance.Purchase("remove_ads");
    }
    public void AfterRemoveAdsPurchasing()
    {
        // Must run before the flag is set, because hideBanner skips the ads manager once
        // "remove_ads" is 1.
        hideBanner();
        PlayerPrefs.SetInt("remove_ads", 1);
        // Writes the flag to disk right away instead of waiting for PlayerPrefs to save at
        // shutdown.
        PlayerPrefs.Save();
        removeAdsBtn.GetComponent<Button>().interactable = false;
    }
    void hideBanner()
    {
        // Every banner and interstitial call in this class goes through the same "remove_ads"
        // check.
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
    #endregion
}
