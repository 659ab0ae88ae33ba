/*
 * Drives the main menu scene through scripted clicks, key presses and timed waits, then checks
 * saved preferences, which panels and images are shown, static menu state, and printed output such
 * as toasts, shares, store answers and ad calls. Each test begins with Game.Start, and most reach
 * a screen by the same chain of buttons, so the order of clicks matters: mode_panel comes before
 * career, free_ride, endless or time_trial, and career comes before next into the garage. Between
 * clicks, preferences are written directly through PlayerPrefs to set up cash, level, tickets or
 * video counts. Where the menu must read them again on load, the scene is reloaded.
 */
using System;
using System.Globalization;
using Sdkbox;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Sends a button name to the menu's shared UiButtions handler, so Click ("back") and Click
	/// ("career") both go through the same dispatch.
	/// </summary>
	static void Click (string button) => Game.Do ("click MainMenu.UiButtions " + button);

	[Fact]
	public void FirstRunWritesTheDefaultsAndShowsTheMainMenu ()
	{
		// A fresh run must seed every default key; the two unlock keys only need to exist here,
		// and their values are checked by the lock images further down.
		Game.Start ();
		Assert.Equal (0, Game.Pref ("cash"));
		Assert.Equal (1, Game.Pref ("level"));
		Assert.Equal (1, Game.Pref ("sound"));
		Assert.Equal (1, Game.Pref ("ticket"));
		Assert.Equal (0, Game.Pref ("remove_ads"));
		Assert.True (PlayerPrefs.HasKey ("desert_unlock") && PlayerPrefs.HasKey ("two_way_traffic_unlock"));
		Assert.True (Game.Shown ("mainMenuPanel"));
		Assert.True (Game.Shown ("playerCars[0]"));
		// The speed bar of the first car, which is shown by default, fills to a tenth.
		Assert.Equal (0.10f, MainMenu._instance.imgSpeed.fillAmount);
		Assert.StartsWith ("LEVEL 1", Game.Text ("levelDescriptionText"));
		Assert.True (Game.Shown ("EnvironmentLockImages[0]") && Game.Shown ("EnvironmentLockImages[2]") && Game.Shown ("twoWayTrafficLockImg"));
	}

	[Fact]
	public void SoundButtonsSwapAndTheListenerFollows ()
	{
		Game.Start ();
		Click ("sound_off");
		Assert.True (Game.Shown ("soundOffBtn") && !Game.Shown ("soundOnBtn"));
		Assert.Equal (0, Game.Pref ("sound"));
		Assert.Equal (0f, AudioListener.volume);
		Click ("sound_on");
		Assert.True (Game.Shown ("soundOnBtn") && !Game.Shown ("soundOffBtn"));
		Assert.Equal (1f, AudioListener.volume);
	}

	[Fact]
	public void ModesOpenTheirPanelsAndLevelsWrapWithNextUpToTheHighestUnlocked ()
	{
		Game.Start ();
		Click ("mode_panel");
		Click ("career");
		Assert.True (Game.Shown ("levelsPanel") && MainMenu.isCareerMode);
		// On a fresh run only level 1 is open, so stepping left from level 1 wraps to level 15.
		// The next button hides because 15 is above the highest unlocked level.
		Game.Do ("click MainMenu.LevelLeft");
		Assert.Equal (15, MainMenu.levelNumber);
		Assert.StartsWith ("LEVEL 15", Game.Text ("levelDescriptionText"));
		Assert.False (Game.Shown ("nextBtn"));
		// Stepping right from 15 wraps back to 1, which is unlocked, so next shows again.
		Game.Do ("click MainMenu.LevelRight");
		Assert.Equal (1, MainMenu.levelNumber);
		Assert.True (Game.Shown ("nextBtn") && Game.Shown ("levelBtn[0]"));
		// Picking level 3 directly also hides next, because level 3 is still locked.
		Game.Do ("click MainMenu.SelectLevels 3");
		Assert.False (Game.Shown ("nextBtn"));
		Click ("back");
		Click ("free_ride");
		// Free ride opens with a traffic density of 20 and shows the density buttons. Endless,
		// below, hides them.
		Assert.True (Game.Shown ("environmentPanel") && Game.Shown ("trafficDensityBtn[3]") && MainMenu.isFreeMode);
		Assert.Equal (20, MainMenu._instance.freeModeTrafficDensity);
		Click ("back");
		Click ("endless");
		Assert.False (Game.Shown ("trafficDensityBtn[0]"));
		Click ("back");
		Click ("time_trial");
		Assert.True (MainMenu.isTimeTrialMode && Game.Shown ("environmentPanel"));
	}

	[Fact]
	public void TheGarageOpensOnlyWithATrackAndATrafficDirectionChosen ()
	{
		Game.Start ();
		Click ("mode_panel");
		Click ("free_ride");
		Click ("next_to_store");
		// next_to_store refuses to open the garage and names whichever of the two choices is
		// missing. Here neither is set, so both are named.
		Assert.Contains ("Toast: Please select both a traffic direction and an envoirnment.", Game.Printed);
		Click ("desert_track");
		// The desert is locked on a fresh run, so clicking it leaves isDesert false.
		Assert.False (MainMenu.isDesert);
		Click ("two_way_traffic");
		// Two-way traffic stays locked while the saved level is 1.
		Assert.Contains ("Toast: Complete level 10 to unlock this.", Game.Printed);
		Assert.False (MainMenu.isTwoWayTraffic);
		Click ("one_way_traffic");
		Click ("next_to_store");
		Assert.Contains ("Toast: Please select an envoirnment.", Game.Printed);
		// The flag is cleared by hand so that only the environment is set, which produces the
		// third toast text.
		MainMenu.isOneWayTraffic = false;
		Click ("green_highway_track");
		Click ("next_to_store");
		Assert.Contains ("Toast: Please select a traffic direction.", Game.Printed);
		Click ("one_way_traffic");
		Click ("40%");
		// Density 40 lights the third glow image, index 2, and turns off the glow for the default
		// button at index 0.
		Assert.Equal (40, MainMenu._instance.freeModeTrafficDensity);
		Assert.True (Game.Shown ("trafficDensityGlowImages[2]") && !Game.Shown ("trafficDensityGlowImages[0]"));
		Click ("next_to_store");
		Assert.True (Game.Shown ("storePanel") && Game.Shown ("StoreCamera") && !Game.Shown ("environmentPanel"));
	}

	[Fact]
	public void TwoWayTrafficOpensOnceLevelTenIsCleared ()
	{
		Game.Start ();
		// A saved level of 11 means level 10 is cleared. The scene is reloaded so the menu reads
		// the new level and drops the two-way lock.
		PlayerPrefs.SetInt ("level", 11);
		Engine.LoadScene ("MainMenu");
		Engine.Frame ();
		Click ("two_way_traffic");
		Assert.True (MainMenu.isTwoWayTraffic && Game.Shown ("glowTrafficImages[1]"));
		Assert.False (Game.Shown ("twoWayTrafficLockImg"));
	}

	[Fact]
	public void AnEnvironmentIsBoughtWithCashOrTheCoinBundleOpens ()
	{
		Game.Start ();
		Click ("mode_panel");
		Click ("free_ride");
		// With no cash the city purchase opens the coin bundle instead and leaves city_unlock at
		// 0.
		Click ("purchase_city");
		Assert.True (Game.Shown ("coinsBundlePanel") && !Game.Shown ("environmentPanel"));
		Assert.Equal (0, Game.Pref ("city_unlock"));
		Click ("back");
		// With 60000 cash the purchase succeeds and leaves 10000, so the city costs 50000.
		PlayerPrefs.SetInt ("cash", 60000);
		Click ("purchase_city");
		Assert.Equal (1, Game.Pref ("city_unlock"));
		Assert.Equal (10000, Game.Pref ("cash"));
		Assert.False (Game.Shown ("EnvironmentLockImages[1]"));
		Click ("city_track");
		Assert.True (MainMenu.isCity);
	}

	[Fact]
	public void TheGarageWrapsOverTwelveCarsAndBuysOrOpensTheCoinBundle ()
	{
		Game.Start ();
		Click ("mode_panel");
		Click ("career");
		Click ("next");
		Assert.True (Game.Shown ("storePanel") && Game.Shown ("playBtn"));
		// There are twelve cars: left from car 0 wraps to 11, and two steps right go 11, 0, 1.
		Game.Do ("click MainMenu.LeftButton");
		Assert.Equal (11, MainMenu.carSelected);
		Assert.True (Game.Shown ("playerCars[11]") && !Game.Shown ("playerCars[0]"));
		Game.Do ("click MainMenu.RightButton", "click MainMenu.RightButton");
		Assert.Equal (1, MainMenu.carSelected);
		// Car 1 is not owned, so the buy button replaces play.
		Assert.True (Game.Shown ("buyButton") && !Game.Shown ("playBtn"));
		Click ("buy");
		Assert.True (Game.Shown ("coinsBundlePanel") && !Game.Shown ("storePanel"));
		Assert.Equal (0, Game.Pref ("car1"));
		Click ("back");
		// Buying with 3000 leaves 500, so car 1 costs 2500. Once owned, the play button returns.
		PlayerPrefs.SetInt ("cash", 3000);
		Click ("buy");
		Assert.Equal (1, Game.Pref ("car1"));
		Assert.Equal (500, Game.Pref ("cash"));
		Assert.True (Game.Shown ("playBtn") && !Game.Shown ("buyButton"));
	}

	[Fact]
	public void UpgradesPreviewThenBuyTwoTiersUpToTheMaxBadge ()
	{
		Game.Start ();
		PlayerPrefs.SetInt ("cash", 2500);
		Click ("mode_panel");
		Click ("career");
		Click ("next");
		// The upgrade check is opened once, then the test goes back and into the garage again
		// before the previews below are checked.
		Game.Do ("click MainMenu.CheckUpgradedCar");
		Click ("back");
		Click ("next");
		Game.Do ("click MainMenu.CheckUpgradedCar");
		Assert.True (Game.Shown ("update1PlayerCars[0]") && Game.Shown ("UpgradeDoneBtn"));
		// The first tier costs 1000: cash goes from 2500 to 1500.
		Assert.Equal ("1000", Game.Text ("showUpgradePirceText"));
		Game.Do ("click MainMenu.UpgradeCars");
		Assert.Equal (1, Game.Pref ("car0update1"));
		Assert.Equal (1500, Game.Pref ("cash"));
		Game.Do ("click MainMenu.CheckUpgradedCar");
		// The second tier costs 2000. With 1500 left the purchase opens the coin bundle and grants
		// nothing.
		Assert.Equal ("2000", Game.Text ("showUpgradePirceText"));
		Game.Do ("click MainMenu.UpgradeCars");
		Assert.True (Game.Shown ("coinsBundlePanel"));
		Assert.Equal (0, Game.Pref ("car0update2"));
		Click ("back");
		PlayerPrefs.SetInt ("cash", 2000);
		// With exactly 2000 the second tier is bought. The max badge then shows and the upgrade
		// check button hides.
		Game.Do ("click MainMenu.CheckUpgradedCar", "click MainMenu.UpgradeCars");
		Assert.Equal (1, Game.Pref ("car0update2"));
		Assert.True (Game.Shown ("maxImage") && Game.Shown ("update2PlayerCars[0]") && !Game.Shown ("UpgradeCheckBtn"));
	}

	[Fact]
	public void CarTwoUnlocksBySharingAndLaterCarsCountDownTheirVideos ()
	{
		Game.Start ();
		Click ("mode_panel");
		Click ("career");
		Click ("next");
		// Car 2 unlocks through a share rather than a video, and no cash is spent.
		Game.Do ("click MainMenu.RightButton", "click MainMenu.RightButton", "click MainMenu.WatchVideo store");
		Assert.Contains ("Share: ", Game.Printed);
		Assert.Equal (1, Game.Pref ("car2"));
		Assert.Equal (0, Game.Pref ("cash"));
		Game.Do ("click MainMenu.RightButton");
		var image = MainMenu._instance.unlockCarByWatchVideo.GetComponent<Image> ();
		// Car 3 starts on the sprite at index 4 of the count images. Each video lowers
		// car3videoCount and the sprite index by one, so after four videos the count is 1 and the
		// car is still locked.
		Assert.Same (MainMenu._instance.videoCountImages [4], image.sprite);
		for (int video = 4; video >= 1; video--) {
			Game.Do ("click MainMenu.WatchVideo store");
			Assert.Equal (video, Game.Pref ("car3videoCount"));
			Assert.Same (MainMenu._instance.videoCountImages [video - 1], image.sprite);
		}
		Assert.Equal (0, Game.Pref ("car3"));
		// The fifth video unlocks car 3, swaps the video button for play, and still costs no cash.
		Game.Do ("click MainMenu.WatchVideo store");
		Assert.Equal (1, Game.Pref ("car3"));
		Assert.Equal (0, Game.Pref ("cash"));
		Assert.True (Game.Shown ("playBtn") && !Game.Shown ("unlockCarByWatchVideo"));
		Game.Do ("click MainMenu.RightButton");
		// The next car, car 4, is also unlocked by videos.
		Assert.True (Game.Shown ("unlockCarByWatchVideo"));
	}

	[Fact]
	public void AVideoCountLeftPartwayIsKeptForTheNextVisit ()
	{
		Game.Start ();
		// A count of 2 saved for car 11 is used as its starting point. One video lowers it to 1,
		// and leaving the car and coming back keeps that value, so one more video unlocks it.
		PlayerPrefs.SetInt ("car11videoCount", 2);
		Click ("mode_panel");
		Click ("career");
		Click ("next");
		Game.Do ("click MainMenu.LeftButton", "click MainMenu.WatchVideo store");
		Assert.Equal (1, Game.Pref ("car11videoCount"));
		Game.Do ("click MainMenu.RightButton", "click MainMenu.LeftButton", "click MainMenu.WatchVideo store");
		Assert.Equal (1, Game.Pref ("car11"));
	}

	[Fact]
	public void RewardedVideosGrantALevelCashAndATicket ()
	{
		Game.Start ();
		// Each reward kind is chosen by the argument to WatchVideo. unlocklevel raises the saved
		// level from 1 to 2 and opens the level list.
		Game.Do ("click MainMenu.WatchVideo unlocklevel");
		Assert.Equal (2, Game.Pref ("level"));
		Assert.True (Game.Shown ("levelsPanel"));
		Game.Do ("click MainMenu.WatchVideo rewardcash");
		Assert.Equal (1000, Game.Pref ("cash"));
		Assert.Contains ("Toast: 1000 Cash has successfully added.", Game.Printed);
		Click ("wheel_panel");
		// One spin runs first so the ticket count depends on the prize. The test then only checks
		// that the reward adds one to both the saved count and the wheel's own counter.
		Game.Do ("click SpinGift.PlayWheel", "wait 9", "click SpinGift.GetYourReward");
		int tickets = Game.Pref ("ticket");
		Game.Do ("click MainMenu.WatchVideo rewardticket");
		Assert.Equal (tickets + 1, Game.Pref ("ticket"));
		Assert.Equal (tickets + 1, SpinGift._instance.ticketNumber);
		Assert.True (Game.Shown ("wheelGiftPanel"));
	}

	[Fact]
	public void TheWheelSpendsATicketAndGrantsThePrizeNineSecondsLater ()
	{
		Game.Start (seed: 3);
		Click ("wheel_panel");
		Game.Do ("click SpinGift.PlayWheel");
		// The single starting ticket is spent as soon as the wheel starts, and the wheel button is
		// disabled while it spins.
		Assert.Equal (0, Game.Pref ("ticket"));
		Assert.False (SpinGift._instance.wheelBtn.interactable);
		Game.Do ("wait 8.9");
		// The reward panel must appear between 8.9 and 9.1 seconds after the spin.
		Assert.False (Game.Shown ("RewardBtnPanel"));
		Game.Do ("wait 0.2");
		Assert.True (Game.Shown ("RewardBtnPanel"));
		int prize = Game.Field<int> (SpinGift._instance, "GiftNumber");
		string[] texts = { "2,500 cash", "2 tickets", "4th Car", "upgraded", "5,000 cash", "3 tickets", "10,000 cash", "Police Car", "1 ticket", "20,000 cash" };
		// GiftNumber runs from 1 to 10 and picks the reward text. For example, gift 3 is expected
		// to mention the 4th Car.
		Assert.Contains (texts [prize - 1], Game.Text ("rewardText"));
		Game.Do ("click SpinGift.GetYourReward");
		// Collecting the reward marks it taken and re-enables the wheel button.
		Assert.True (SpinGift._instance.isGetWheelReward && SpinGift._instance.wheelBtn.interactable);
	}

	[Fact]
	public void EachSpinStartsItsRedrawChainFromZero ()
	{
		Game.Start (seed: 5);
		Click ("wheel_panel");
		// The counters line up by index with the gift numbers in the next array, so gift 6 is
		// checked against sixthCounter.
		string[] counters = { "secondCounter", "thirdCounter", "forthCounter", "sixthCounter", "sevenCounter", "eightCounter", "tenthCounter" };
		int[] numbers = { 2, 3, 4, 6, 7, 8, 10 };
		for (int spin = 0; spin < 20; spin++) {
			// The ticket is refilled in both the preference and the wheel field before every spin,
			// so all twenty spins can run.
			PlayerPrefs.SetInt ("ticket", 1);
			SpinGift._instance.ticketNumber = 1;
			Game.Do ("click SpinGift.PlayWheel");
			int prize = Game.Field<int> (SpinGift._instance, "GiftNumber");
			int kept = Array.IndexOf (numbers, prize);
			if (kept >= 0) {
				// Right after a spin, the counter for the drawn gift reads 2 for gifts up to 4 and
				// 3 for gifts 6 to 10.
				Assert.Equal (prize <= 4 ? 2 : 3, Game.Field<int> (SpinGift._instance, counters [kept]));
			}
			Game.Do ("wait 9.1", "click SpinGift.GetYourReward");
			foreach (string counter in counters) {
				// After each reward is collected, all seven counters must be back at 0 before the
				// next spin.
				Assert.Equal (0, Game.Field<int> (SpinGift._instance, counter));
			}
		}
	}

	[Fact]
	public void WithoutATicketTheBundleOpensAndTheFreeTicketReturnsADayAfterTheLastIsSpent ()
	{
		Game.Start ();
		Click ("wheel_panel");
		Game.Do ("click SpinGift.PlayWheel", "wait 9.1", "click SpinGift.GetYourReward");
		PlayerPrefs.SetInt ("ticket", 0);
		SpinGift._instance.ticketNumber = 0;
		// With no tickets left, a spin opens the ticket bundle in place of the wheel panel. It
		// also starts a countdown that reads just under a full day.
		Game.Do ("click SpinGift.PlayWheel", "wait 0.1");
		Assert.True (Game.Shown ("ticketBundlePanel") && !Game.Shown ("wheelGiftPanel"));
		Assert.True (Game.Shown ("timerIntervalText"));
		Assert.StartsWith ("23:59:", Game.Text ("timerIntervalText"));
		// Setting spintime to five seconds ago and reloading grants the free ticket and hides the
		// timer.
		PlayerPrefs.SetString ("spintime", Convert.ToString (DateTime.Now.AddSeconds (-5), CultureInfo.InvariantCulture));
		Engine.LoadScene ("MainMenu");
		Game.Do ("wait 0.1");
		Assert.Equal (1, Game.Pref ("ticket"));
		Assert.False (Game.Shown ("timerIntervalText"));
		// The time saved with the last ticket is read back after the phone's language changes.
		CultureInfo culture = CultureInfo.CurrentCulture;
		try {
			// A spin under German culture saves spintime. Reading it back under US culture must
			// still give a countdown near 24 hours, so the saved string has to parse across
			// cultures.
			CultureInfo.CurrentCulture = new CultureInfo ("de-DE");
			Game.Do ("click SpinGift.PlayWheel", "wait 9.1", "click SpinGift.GetYourReward");
			CultureInfo.CurrentCulture = new CultureInfo ("en-US");
			Engine.LoadScene ("MainMenu");
			Game.Do ("wait 0.1");
		} finally {
			// The original culture is restored even if a step fails, so other tests keep their
			// formatting.
			CultureInfo.CurrentCulture = culture;
		}
		Assert.StartsWith ("23:59:", Game.Text ("timerIntervalText"));
	}

	[Fact]
	public void TheStoreAnswersUnpaidAndNothingIsGranted ()
	{
		Game.Start ();
		// By default the purchase handler answers unpaid, so each product prints a refusal and no
		// preference or button changes.
		foreach (string product in new[] { "remove_ads", "cash_10k", "cash_35k", "cash_50k", "unlock_all_levels", "ticket_5", "ticket_10", "ticket_20" }) {
			Game.Do ("click MyGameInApp.CallInAppFuntion " + product);
			Assert.Contains ("Store: " + product + " not paid", Game.Printed);
		}
		Assert.Equal (0, Game.Pref ("cash"));
		Assert.Equal (0, Game.Pref ("remove_ads"));
		Assert.Equal (1, Game.Pref ("level"));
		Assert.Equal (1, Game.Pref ("ticket"));
		Assert.True (Game.Shown ("removeAdsBtn"));
	}

	[Fact]
	public void APaidPurchaseGrantsEachProduct ()
	{
		Game.Start ();
		// Setting answerPaid makes every later purchase succeed.
		Game.Find ("PurchaseHandler").GetComponent<IAP> ().answerPaid = true;
		Game.Do ("click MyGameInApp.CallInAppFuntion cash_10k", "click MyGameInApp.CallInAppFuntion cash_35k");
		// 10k plus 35k gives 45000. Later, 50k more gives 95000.
		Assert.Equal (45000, Game.Pref ("cash"));
		Game.Do ("click MyGameInApp.CallInAppFuntion unlock_all_levels");
		Assert.Equal (15, Game.Pref ("level"));
		Assert.False (Game.Shown ("unlockLevelBtn"));
		Game.Do ("click MyGameInApp.CallInAppFuntion ticket_5", "click MyGameInApp.CallInAppFuntion ticket_10");
		// The starting ticket plus 5 plus 10 gives 16; adding 20 later gives 36.
		Assert.Equal (16, Game.Pref ("ticket"));
		Assert.Equal (16, SpinGift._instance.ticketNumber);
		Assert.True (Game.Shown ("wheelGiftPanel"));
		Game.Do ("click MyGameInApp.CallInAppFuntion remove_ads");
		Assert.Equal (1, Game.Pref ("remove_ads"));
		Assert.False (Game.Shown ("removeAdsBtn"));
		Game.Do ("click MyGameInApp.CallInAppFuntion cash_50k", "click MyGameInApp.CallInAppFuntion ticket_20");
		Assert.Equal (95000, Game.Pref ("cash"));
		Assert.Equal (36, Game.Pref ("ticket"));
	}

	[Fact]
	public void SocialRewardsAreGrantedOnceAndLinksOpen ()
	{
		Game.Start ();
		Game.Do ("click MainMenu.LikeUsOnFb", "click MainMenu.SubscribeUsOnYoututbe");
		Assert.Equal (1000, Game.Pref ("cash"));
		Game.Do ("click MainMenu.LikeUsOnFb");
		// A second Facebook click grants nothing and prints a toast instead.
		Assert.Equal (1000, Game.Pref ("cash"));
		Assert.Contains ("Toast: You have already taken this reward.", Game.Printed);
		foreach (string link in new[] { "like_us", "rateus", "tryit", "AD1", "AD2", "AD3" }) {
			Click (link);
		}
		Click ("share");
		Assert.Equal (9, Game.Printed.Split ("Open URL: https://").Length - 1);
		Assert.Contains ("Share: Highway Traffic Racing Moto https://", Game.Printed);
	}

	[Fact]
	public void BackWalksEachPanelToWhereItWasOpenedFrom ()
	{
		Game.Start ();
		// Each row is an input and the one panel expected afterwards. Rows starting with "key" are
		// sent as raw key presses, and all other rows are sent as button clicks.
		string[,] walk = {
			{ "key Escape", "quitPanel" }, { "back", "mainMenuPanel" },
			{ "mode_panel", "modePanel" }, { "back", "mainMenuPanel" }, { "mode_panel", "modePanel" },
			{ "endless", "environmentPanel" }, { "purchase_snow", "coinsBundlePanel" }, { "back", "environmentPanel" },
			{ "green_highway_track", "environmentPanel" }, { "one_way_traffic", "environmentPanel" },
			{ "next_to_store", "storePanel" }, { "giftsFromStore", "giftPanel" }, { "back", "storePanel" },
			{ "buycoinsfromstore", "coinsBundlePanel" }, { "back", "storePanel" },
			{ "back", "environmentPanel" }, { "back", "modePanel" },
			{ "career", "levelsPanel" }, { "unlock_all_levels", "unLocklevelPanel" }, { "back", "levelsPanel" },
			{ "next", "storePanel" }, { "back", "levelsPanel" }, { "back", "modePanel" }, { "back", "mainMenuPanel" },
			{ "buycoinsfrommainmenu", "coinsBundlePanel" }, { "back", "mainMenuPanel" },
			{ "giftsFromMenu", "giftPanel" }, { "back", "mainMenuPanel" }, { "more", "morePanel" }, { "back", "mainMenuPanel" },
			{ "wheel_panel", "wheelGiftPanel" }, { "back", "mainMenuPanel" },
		};
		string[] panels = { "mainMenuPanel", "quitPanel", "modePanel", "environmentPanel", "coinsBundlePanel", "storePanel", "giftPanel", "levelsPanel", "unLocklevelPanel", "morePanel", "wheelGiftPanel" };
		for (int i = 0; i < walk.GetLength (0); i++) {
			Game.Do (walk [i, 0].StartsWith ("key") ? walk [i, 0] : "click MainMenu.UiButtions " + walk [i, 0]);
			// Exactly one of the listed panels may be shown after each step, so a back that leaves
			// two panels open fails here.
			Assert.Equal (new[] { walk [i, 1] }, Array.FindAll (panels, Game.Shown));
		}
		// The first spin uses the last ticket. The second, with no tickets, opens the ticket
		// bundle over the spinning wheel.
		Game.Do ("click MainMenu.UiButtions wheel_panel", "click SpinGift.PlayWheel", "click SpinGift.PlayWheel");
		Assert.True (Game.Shown ("ticketBundlePanel"));
		Click ("back");
		Assert.True (Game.Shown ("wheelGiftPanel") && !Game.Shown ("ticketBundlePanel"));
		// Back while the wheel is still spinning keeps the wheel panel open. After the reward is
		// collected, back returns to the main menu.
		Click ("back");
		Assert.True (Game.Shown ("wheelGiftPanel"));
		Game.Do ("wait 9.1", "click SpinGift.GetYourReward");
		Click ("back");
		Assert.True (Game.Shown ("mainMenuPanel"));
	}

	[Fact]
	public void YesOnTheQuitPanelQuitsAndSavesThePreferences ()
	{
		Game.Start ();
		// The prefs file is deleted first, so the check below only passes if quitting writes it
		// again.
		System.IO.File.Delete ("PlayerPrefs.json");
		Game.Do ("key Escape", "click MainMenu.UiButtions yes");
		Assert.True (Engine.quitRequested);
		Assert.Contains ("\"ticket\":1", System.IO.File.ReadAllText ("PlayerPrefs.json"));
	}

	[Fact]
	public void PlayShowsTheLoadingPanelAndLoadsGamePlayEightSecondsLater ()
	{
		Game.Start ();
		Click ("mode_panel");
		Click ("career");
		Click ("play");
		Assert.True (Game.Shown ("loadingPanel"));
		// Play waits eight seconds on the loading panel: the scene is still MainMenu at 7.9
		// seconds and GamePlay at 8.1 seconds.
		Game.Do ("wait 7.9");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		Game.Do ("wait 0.2");
		Assert.Equal ("GamePlay", SceneManager.GetActiveScene ().name);
		Assert.Contains ("Ads: HideBanner", Game.Printed);
	}

	[Fact]
	public void EachMenuLoadMovesTheSceneryOnAndMenuTrafficDrivesThrough ()
	{
		Game.Start ();
		string[] pairs = new string[4];
		for (int load = 0; load < 4; load++) {
			// For each load, records which of the pairs 0–1, 2–3 and 4–5 of envoirn are both
			// shown.
			pairs [load] = string.Join (",", Array.FindAll (new[] { 0, 2, 4 }, i => Game.Shown ("envoirn[" + i + "]") && Game.Shown ("envoirn[" + (i + 1) + "]")));
			Engine.LoadScene ("MainMenu");
			Engine.Frame ();
		}
		Assert.Equal (pairs [0], pairs [3]);
		// The first three loads give three different pairings, and the fourth repeats the first,
		// so the scenery cycles every three loads.
		Assert.Equal (3, new System.Collections.Generic.HashSet<string> (pairs [..3]).Count);
		Game.Do ("wait 0.9");
		Assert.Null (GameObject.FindGameObjectWithTag ("trafficCar"));
		Game.Do ("wait 0.2");
		Transform car = GameObject.FindGameObjectWithTag ("trafficCar").transform;
		float z = car.position.z;
		// The first menu traffic car appears between 0.9 and 1.1 seconds, near z = -100.
		Assert.InRange (z, -100f, -99f);
		Game.Do ("wait 3");
		// It moves 15 units in 3 seconds, which is 5 per second. Unity's boolean test on a
		// destroyed object is false, so the last check shows the car is gone 23 seconds later.
		Assert.Equal (z + 15f, car.position.z, 0.1f);
		Game.Do ("wait 23");
		Assert.False (car);
	}

	[Fact]
	public void AdsStartOncePerRunAndNoAdIsShownOnceRemoved ()
	{
		Game.Start ();
		adInitialize.initializeOnce = true;
		Engine.LoadScene ("MainMenu");
		Engine.LoadScene ("MainMenu");
		Game.Do ("wait 0.1");
		// Even with initializeOnce set and two reloads, exactly one piece of the output, split at
		// each AdMob init print, contains the Unity ads init print.
		Assert.Single (Game.Printed.Split ("Ads: initAdmob"), s => s.Contains ("Ads: InitUnityadd"));
		Assert.Contains ("Ads: ShowBanner", Game.Printed);
		Game.Find ("PurchaseHandler").GetComponent<IAP> ().answerPaid = true;
		Game.Do ("click MyGameInApp.CallInAppFuntion remove_ads");
		// Only output printed after the remove_ads purchase is checked. The walk goes through a
		// whole level start, pause and return home.
		int before = Game.Printed.Length;
		Game.Do ("click MainMenu.UiButtions mode_panel", "click MainMenu.UiButtions career", "click MainMenu.UiButtions next", "click MainMenu.UiButtions play", "wait 8.1",
			"click GameManager.TapToStartLevel", "key Escape", "click GameManager.Home");
		Assert.DoesNotContain ("Ads: ", Game.Printed.Substring (before));
	}

	[Fact]
	public void TestButtonsSetCashUnlockLevelsAndDeleteEverything ()
	{
		Game.Start ();
		// The test buttons set cash to ten million and the level to 15. DeleteAll removes saved
		// keys such as cash.
		Game.Do ("click MainMenu.TestSetCash", "click MainMenu.TestUnlockLevels");
		Assert.Equal (10000000, Game.Pref ("cash"));
		Assert.Equal (15, Game.Pref ("level"));
		Game.Do ("click MainMenu.TestDeleteAll");
		Assert.False (PlayerPrefs.HasKey ("cash"));
	}
}
