/*
 * Drives the GamePlay scene end to end through the Game and Round helpers and checks the game's
 * response: the round each mode sets up, the car's controls, traffic, pickups, revival, scoring,
 * and the pause and store buttons. Every test begins with Game.Start, either directly or through
 * Round.Career or Round.Mode, so prefs and script statics are back at their first-run values.
 * Game.Do then feeds click, key, down, up, tilt and wait commands, and plain loops over
 * Engine.Frame step single frames. Results are read back through the GameManager and PlayerMove
 * instance statics, named scene objects, shown texts and PlayerPrefs, all shared static state, so
 * the tests run one at a time.
 */
using System;
using System.Linq;
using Sdkbox;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;
using Xunit;

public class GamePlayTests
{
	/// <summary>
	/// These re-read the statics on every use, so each gives whatever instance is current at that
	/// moment.
	/// </summary>
	static GameManager Manager => GameManager._instance;
	static PlayerMove Move => PlayerMove._instance;
	/// <summary>
	/// Builds a fresh array on each call, counting only active objects tagged trafficCar, so a car
	/// that is switched off is left out.
	/// </summary>
	static GameObject[] Traffic => Engine.Objects.Where (o => o.activeInHierarchy && o.tag == "trafficCar").ToArray ();

	static void Start (int level)
	{
		Round.Career (level);
		// Begins the round from the info panel and holds the throttle. The up arrow stays down
		// until a test releases it, as the blocked-car test does with up UpArrow.
		Game.Do ("click GameManager.TapToStartLevel", "down UpArrow");
	}

	/// <summary>
	/// Places a copy of the prefab at lane x and a fixed height of 2.225, the given number of units
	/// ahead of the player car's current z.
	/// </summary>
	static GameObject Spawn (GameObject prefab, float x, float ahead) =>
		UnityEngine.Object.Instantiate (prefab, new Vector3 (x, 2.225f, Round.Car.position.z + ahead), Quaternion.identity);

	/// <summary>Holds the throttle in one lane until the car hits traffic.</summary>
	static void Crash ()
	{
		// Steps at most 3600 frames, a minute at the 60 frames a second Round.Weave counts with,
		// keeping the lane and throttle the test left. The assert then requires a revival that
		// came from a crash, not from the clock running out.
		for (int i = 0; i < 3600 && !Manager.isRevivalTime; i++) {
			Engine.Frame ();
		}
		Assert.True (Manager.isRevivalTime && Game.Shown ("revivalPanel") && !Manager.isTimeOver);
	}

	[Fact]
	public void ACareerLevelSetsItsGoalAndTheWorldWaitsForTheTap ()
	{
		Round.Career (1);
		Assert.Equal ("GamePlay", SceneManager.GetActiveScene ().name);
		Assert.True (Game.Shown ("infoPanel") && !Game.Shown ("gamePlayPanel"));
		Assert.Equal ("LEVEL 1 \n COVER 1KM DISTANCE IN 150 SECONDS", Game.Text ("levelDescriptionText"));
		// Level 1 asks for 1 km and the car starts at z -96, so the finish line sits 1000 units
		// on, at 904.
		Assert.Equal (904f, Manager.finishLine.position.z, 0.01f);
		// Escape and two seconds of waiting before the tap open no pause panel, leave the car at
		// -96 and leave the clock just under 80, so the round is held until TapToStartLevel.
		Game.Do ("key Escape", "wait 2");
		Assert.False (Game.Shown ("pausePanel"));
		Assert.Equal (-96f, Round.Car.position.z, 0.01f);
		Assert.InRange (Manager.levelTime, 79.9f, 80f);
		Game.Do ("click GameManager.TapToStartLevel");
		Assert.True (Game.Shown ("gamePlayPanel") && !Game.Shown ("infoPanel"));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1f, AudioListener.volume);
	}

	[Fact]
	public void CloseCallLevelsAndTheOtherModesSetTheirOwnRound ()
	{
		Round.Career (5);
		// Level 5 has no finish line and gives 150 seconds, while time trial gives 60 and also
		// hides the finish line.
		Assert.False (Manager.finishLine.gameObject.activeSelf);
		Assert.InRange (Manager.levelTime, 149.9f, 150f);
		Round.Mode ("time_trial");
		Assert.InRange (Manager.levelTime, 59.9f, 60f);
		Assert.Equal ("Time Trial Mode", Game.Text ("levelDescriptionText"));
		Assert.False (Manager.finishLine.gameObject.activeSelf);
		Round.Mode ("free_ride");
		Assert.Equal ("Free Mode", Game.Text ("levelDescriptionText"));
		Assert.False (Game.Shown ("timeDisplayImage"));
		Round.Mode ("endless");
		Assert.Equal ("Endless Mode", Game.Text ("levelDescriptionText"));
	}

	[Fact]
	public void ThrottleBrakeAndBoostDriveTheCarAndTheTextsFollow ()
	{
		Start (1);
		Game.Do ("wait 6.1");
		// After 6.1 seconds of throttle the speed is exactly 25, and the speed text shows five
		// times that, 125.
		Assert.Equal (25f, Move.currentSpeed);
		Assert.Equal ("125 Km/h", Game.Text ("speedText"));
		// Characters 3 and 4 of the distance text hold the tens of units travelled from -96. For
		// example, at z 154 the car has gone 250 units and they read 25.
		Assert.Equal ((int)(Round.Car.position.z + 96) / 10, int.Parse (Game.Text ("distanceText").Substring (3, 2)));
		Game.Do ("down Space", "wait 0.5");
		// Half a second of braking drops the speed into 2 to 24, lights both brake lights and
		// leaves an active skid mark clone.
		Assert.InRange (Move.currentSpeed, 2f, 24f);
		var body = Round.Car.GetComponent<PlayerWheelRotation> ();
		Assert.True (body.brakeLight [0].activeSelf && body.brakeLight [1].activeSelf);
		Assert.Contains (Engine.Objects, o => o.name == "SkidMark(Clone)" && o.activeSelf);
		Game.Do ("up Space", "wait 2.5");
		Assert.False (body.brakeLight [0].activeSelf);
		// Within 2.5 seconds of letting go, the brake lights are off and every skid mark clone is
		// gone.
		Assert.DoesNotContain (Engine.Objects, o => o.name == "SkidMark(Clone)");
		Game.Do ("down RightControl", "wait 2");
		// Boost held for 2 seconds lifts the speed above 25, up to 30, with boostTimer near 3.
		// Releasing the key hides Nitro again.
		Assert.InRange (Move.currentSpeed, 25.1f, 30f);
		Assert.InRange (Move.boostTimer, 2.9f, 3.1f);
		Assert.True (Game.Shown ("Nitro"));
		Game.Do ("up RightControl");
		Assert.False (Game.Shown ("Nitro"));
	}

	[Fact]
	public void TiltSteersBetweenTheOuterLanes ()
	{
		Start (1);
		Game.Do ("wait 2", "tilt 1", "wait 3");
		// A full positive tilt for 3 seconds pins the car at x -0.8, and a tilt of -1 later pins
		// it at -3.5. With no tilt, x holds exactly.
		Assert.Equal (-0.8f, Round.Car.position.x, 0.01f);
		Game.Do ("tilt 0");
		float x = Round.Car.position.x;
		Game.Do ("wait 1");
		Assert.Equal (x, Round.Car.position.x);
		Game.Do ("tilt -1", "wait 0.5");
		// Half a second into steering toward lower x, the yaw is a few degrees below 360, wrapped
		// into 340 to 359.9 rather than going negative.
		Assert.InRange (Move.player.localEulerAngles.y, 340f, 359.9f);
		Game.Do ("wait 3");
		Assert.Equal (-3.5f, Round.Car.position.x, 0.01f);
	}

	[Fact]
	public void TheSelectedCarAndItsUpgradesSetTheTopSpeed ()
	{
		Game.Start ();
		PlayerPrefs.SetInt ("car3", 1);
		PlayerPrefs.SetInt ("car3update1", 1);
		// Starting from car 0, three RightButton clicks reach car 3, which the prefs set just
		// before mark as owned with upgrade 1.
		Game.Do ("click MainMenu.UiButtions mode_panel", "click MainMenu.UiButtions career", "click MainMenu.UiButtions next",
			"click MainMenu.RightButton", "click MainMenu.RightButton", "click MainMenu.RightButton", "click MainMenu.UiButtions play", "wait 8.1");
		// The upgraded model is the one spawned, with top speed 32 against the 25 the first car
		// reaches in the throttle test, and brake value 1.1.
		Assert.Equal ("Car3Upgrade1", Round.Car.name);
		Assert.Equal (32f, Move.maxSpeed);
		Assert.Equal (1.1f, Move.brakeValue);
	}

	[Fact]
	public void HeadlightsTheHornAndTheCameraSwitch ()
	{
		Start (1);
		var body = Round.Car.GetComponent<PlayerWheelRotation> ();
		Game.Do ("click GameManager.HeadLightOn");
		Assert.True (body.headLights [0].activeSelf && Game.Shown ("headLightOffBtn") && !Game.Shown ("headLightOnBtn"));
		Game.Do ("click GameManager.HeadLightOff");
		Assert.False (body.headLights [1].activeSelf);
		Game.Do ("click PlayerMove.HornPressed");
		// The horn turns the headlights on and swaps the buttons as HeadLightOn does, and
		// releasing it turns them off again.
		Assert.True (body.headLights [0].activeSelf && Game.Shown ("headLightOffBtn"));
		Game.Do ("click PlayerMove.HornReleased");
		Assert.False (body.headLights [0].activeSelf);
		Game.Do ("click GameManager.SwitchCamera");
		Assert.True (Game.Shown ("FrontCamera") && !Game.Shown ("MainCamera"));
		Game.Do ("click GameManager.SwitchCamera");
		Assert.True (Game.Shown ("MainCamera") && !Game.Shown ("FrontCamera"));
	}

	[Fact]
	public void TheRoadSegmentsLeapfrogAsTheCarLeavesEach ()
	{
		Round.Career (3);
		// Level 3 runs on the two city segments and level 1 on the two highway ones, with the
		// other track hidden.
		Assert.True (Game.Shown ("city") && Game.Shown ("city1") && !Game.Shown ("highway"));
		Start (1);
		Assert.True (Game.Shown ("highway") && Game.Shown ("highway1") && !Game.Shown ("city"));
		Assert.Same (Track_Genrator._instance.SkyboxAfternoon, RenderSettings.skybox);
		Round.Weave (40, () => Round.Car.position.z > 250f);
		// Counted from z -100 in steps of 171.55: once the car passes z 250, highway1 is one step
		// on at 71.55 and highway has leapfrogged it to two steps, 243.1.
		Assert.Equal (-100f + 2 * 171.55f, Game.Find ("highway").transform.position.z, 0.01f);
		Assert.Equal (-100f + 171.55f, Game.Find ("highway1").transform.position.z, 0.01f);
	}

	[Fact]
	public void TrafficSpawnsAheadByDistanceUpToTheCapAndIsRemovedOncePassed ()
	{
		Start (1);
		// At the tap exactly one traffic car exists, 80 units ahead of the start at -96, centred
		// in one of the four lanes.
		Transform first = Traffic.Single ().transform;
		Assert.Equal (-16f, first.position.z, 0.5f);
		Assert.Contains (first.position.x, new[] { -3.46f, -2.59f, -1.7f, -0.84f });
		int most = 0;
		Round.Weave (50, () => {
			GameObject[] cars = Traffic;
			Assert.InRange (TrafficGenrator._instance.carLimitForTraffic, 0, 8);
			// No traffic car ever lags more than 4.5 units behind the player, and the cap count
			// stays within 0 to 8.
			Assert.DoesNotContain (cars, c => Round.Car.position.z - c.transform.position.z > 4.5f);
			most = Math.Max (most, cars.Length);
			return Manager.isRevivalTime;
		});
		// At some point 4 to 8 cars were on the road together, and the first car has since been
		// destroyed, so it reads false.
		Assert.InRange (most, 4, 8);
		Assert.False (first);
	}

	[Fact]
	public void NoCarSpawnsWhileTheCapIsReached ()
	{
		Start (1);
		// Seven extra cars, 200 to 260 units ahead, plus the one placed at the tap make eight, the
		// value carLimitForTraffic then holds.
		for (int i = 0; i < 7; i++) {
			Spawn (TrafficGenrator._instance.traffic_Vehicles [i], -3.46f, 200 + 10 * i);
		}
		Game.Do ("wait 0.1");
		Assert.Equal (8, TrafficGenrator._instance.carLimitForTraffic);
		Game.Do ("wait 6");
		// The car covers over 60 units, yet no ninth car appears.
		Assert.True (Round.Car.position.z > -96f + 60f);
		Assert.Equal (8, Traffic.Length);
	}

	[Fact]
	public void TwoWayLevelsSendOncomingCarsTurnedAndSlowerInTheLeftLanes ()
	{
		Start (3);
		// Weaving stops as soon as any traffic car has yaw 180, that is, drives toward the player.
		Round.Weave (20, () => Traffic.Any (c => Math.Abs (c.transform.eulerAngles.y - 180f) < 0.01f));
		GameObject car = Traffic.First (c => Math.Abs (c.transform.eulerAngles.y - 180f) < 0.01f);
		// The prefab number is the text from character 7 of the clone's name up to its '('. The
		// expected speed is 6 + number mod 5 - 4, so 5 for number 3 and 2 for number 5, in one of
		// the two left lanes.
		int prefab = int.Parse (car.name.Substring (7, car.name.IndexOf ('(') - 7));
		Assert.Equal (6 + prefab % 5 - 4f, car.GetComponent<Car_Traffic_Script> ().speed);
		Assert.Contains (car.transform.position.x, new[] { -3.46f, -2.59f });
	}

	[Fact]
	public void ABlockedCarIndicatesThenChangesLaneAndRegainsItsSpeed ()
	{
		Start (1);
		Game.Do ("up UpArrow", "down Space");
		GameObject[] prefabs = TrafficGenrator._instance.traffic_Vehicles;
		// With the player braked to a stop, behind sits 30 units ahead in lane 1 (x -3.46) and
		// ahead 8 units further on in the same lane.
		var behind = Spawn (prefabs [3], -3.46f, 30).GetComponent<Car_Traffic_Script> ();
		var ahead = Spawn (prefabs [0], -3.46f, 38).GetComponent<Car_Traffic_Script> ();
		Game.Do ("wait 1.5");
		// Once blocked, it drives 0.5 below the speed of the car in front and signals right,
		// toward lane 2.
		Assert.Equal (ahead.speed - 0.5f, behind.speed);
		Assert.True (behind.rightIndicator.activeSelf && !behind.leftIndicator.activeSelf);
		Game.Do ("wait 2");
		Assert.True (behind.isChangeLane);
		Game.Do ("wait 2.5");
		// It ends in lane 2, at -3.46 + 0.87 = -2.59, with lane flags and indicator updated, and
		// 1.1 seconds later it is back at speed 9.
		Assert.Equal (-2.59f, behind.transform.position.x, 0.001f);
		Assert.True (behind.lane2 && !behind.lane1 && !behind.rightIndicator.activeSelf);
		Game.Do ("wait 1.1");
		Assert.Equal (9f, behind.speed);
		// Blocked in lane 4 with lane 3 taken: a lane 4 car only turns left, so it waits without indicating.
		var blocked = Spawn (prefabs [3], -0.84f, 30).GetComponent<Car_Traffic_Script> ();
		GameObject right = new GameObject ("Right");
		// The trigger box sits at local x 0.86 on a car at x -1.7, so its centre is at -0.84, the
		// blocked car's lane, and level with it because both cars spawned 30 units ahead.
		right.transform.SetParent (Spawn (prefabs [0], -1.7f, 30).transform, false);
		right.transform.localPosition = new Vector3 (0.86f, 0.5f, 0);
		var side = right.AddComponent<BoxCollider> ();
		side.size = new Vector3 (0.5f, 1, 6);
		side.isTrigger = true;
		Game.Do ("wait 0.1");
		// Places a car 5 units in front of blocked in lane 4, converted to the distance from the
		// player that Spawn takes.
		Spawn (prefabs [0], -0.84f, blocked.transform.position.z - Round.Car.position.z + 5);
		Game.Do ("wait 3");
		Assert.False (blocked.isChangeLane || blocked.leftIndicator.activeSelf || blocked.rightIndicator.activeSelf);
	}

	[Fact]
	public void PoliceSirensPlayOnlyDuringLivePlay ()
	{
		Start (1);
		// Prefab 6 carries an AudioSource, enabled while the round is live. Forcing the clock to
		// 0.05 ends live play within 0.1 seconds, and the source is switched off.
		var siren = Spawn (TrafficGenrator._instance.traffic_Vehicles [6], -0.84f, 60).GetComponent<AudioSource> ();
		Game.Do ("wait 0.1");
		Assert.True (siren.enabled);
		Manager.levelTime = 0.05f;
		Game.Do ("wait 0.1");
		Assert.False (siren.enabled);
	}

	[Fact]
	public void TheClockCountsDownAndAPickupAddsTwentySeconds ()
	{
		Start (1);
		Game.Do ("wait 2");
		// The clock started just under 80 and 2 seconds have passed, leaving a little under 78,
		// which shows in whole seconds as 01:17.
		Assert.Equal ("01:17", Game.Text ("timerText"));
		float before = Manager.levelTime;
		Spawn (TrafficGenrator._instance.clockPickUp, Round.Car.position.x, 6);
		Game.Do ("wait 1");
		// A clock placed 6 units ahead in the car's lane is collected within the second: +20 for
		// the pickup and -1 for the time elapsed, so 19 more.
		Assert.Equal (before + 19f, Manager.levelTime, 0.05f);
		Assert.DoesNotContain (Engine.Objects, o => o.name == "ClockScript(Clone)");
		Round.Mode ("time_trial");
		Game.Do ("click GameManager.TapToStartLevel", "down UpArrow");
		Round.Weave (30, () => Engine.Objects.Any (o => o.name == "ClockPickUpForModes(Clone)"));
		Assert.Equal (-96f + 150f + 80f, Game.Find ("ClockPickUpForModes(Clone)").transform.position.z, 1f);
	}

	[Fact]
	public void TimeOverOpensTheRevivalPanelAndAVideoGivesTwentySeconds ()
	{
		Start (1);
		// With half a second left, one second of waiting runs the clock out, and time over raises
		// the revival panel just as a crash does.
		Manager.levelTime = 0.5f;
		Game.Do ("wait 1");
		Assert.True (Manager.isTimeOver && Manager.isRevivalTime && Game.Shown ("revivalPanel"));
		Game.Do ("click GameManager.watchVideoToContinue");
		// The video clears both flags and restarts the clock at 20 seconds. Waiting 11, past the
		// revival panel's 10-second limit, shows no failure countdown is still running.
		Assert.False (Manager.isTimeOver || Manager.isRevivalTime);
		Assert.InRange (Manager.levelTime, 19.9f, 20f);
		Assert.True (Game.Shown ("gamePlayPanel"));
		Game.Do ("wait 11");
		Assert.False (Manager.isGameOver);
	}

	[Fact]
	public void ACrashOpensTheRevivalPanelAndTwoThousandCashContinues ()
	{
		Start (2);
		Crash ();
		// While the revival panel is up, Escape opens no pause panel, and with no cash the payment
		// only prints a toast and leaves revival on.
		Game.Do ("key Escape", "click GameManager.PayCashToCountinue");
		Assert.False (Game.Shown ("pausePanel"));
		Assert.Contains ("Toast: You don't have enough cash.", Game.Printed);
		Assert.True (Manager.isRevivalTime);
		PlayerPrefs.SetInt ("cash", 2500);
		Game.Do ("click GameManager.PayCashToCountinue");
		// Continuing costs 2000 of the 2500, and the car resumes at about speed 6.
		Assert.Equal (500, Game.Pref ("cash"));
		Assert.False (Manager.isRevivalTime);
		Assert.Equal (6f, Move.currentSpeed, 0.5f);
		Game.Do ("wait 11");
		Assert.False (Manager.isGameOver);
	}

	[Fact]
	public void AVideoContinuesAfterACrashAndBackFailsTheRound ()
	{
		Start (1);
		Crash ();
		Game.Do ("click GameManager.watchVideoToContinue");
		Assert.False (Manager.isRevivalTime || Manager.isGameOver);
		Game.Do ("up UpArrow", "down UpArrow");
		// A slow bump into an oncoming car, then a crash into another before the bumped one is gone.
		GameObject[] prefabs = TrafficGenrator._instance.traffic_Vehicles;
		// An oncoming car placed right on the player: within 0.1 seconds of that contact at low
		// speed, its box collider is switched off.
		GameObject bumped = UnityEngine.Object.Instantiate (prefabs [0], Round.Car.position, Quaternion.Euler (0, 180, 0));
		Game.Do ("wait 0.1");
		Assert.False (bumped.GetComponent<BoxCollider> ().enabled);
		// Steps frames until the throttle, pressed again after the video, brings the car above
		// 9.9, so the next contact happens at speed.
		while (Move.currentSpeed <= 9.9f) {
			Engine.Frame ();
		}
		GameObject hit = Spawn (prefabs [1], Round.Car.position.x, 0);
		Crash ();
		Game.Do ("wait 1");
		// A second later the bumped car is destroyed, while the car hit in the crash is still
		// there and active.
		Assert.False (bumped);
		Assert.True (hit && hit.activeSelf);
		Game.Do ("click GameManager.BackFromRevival");
		Assert.True (Manager.isGameOver && Game.Shown ("failPanel") && !Game.Shown ("revivalPanel"));
	}

	[Fact]
	public void TheRevivalPanelFailsTheRoundAfterTenSeconds ()
	{
		Start (1);
		Crash ();
		// The revival panel waits 10 seconds: the round is still open at 9.9 and failed by 10.1.
		Game.Do ("wait 9.9");
		Assert.False (Manager.isGameOver);
		Game.Do ("wait 0.2");
		Assert.True (Manager.isGameOver && Game.Shown ("failPanel"));
	}

	[Fact]
	public void CareerLevelOneIsWonAtTheFinishLineAndTheScoreIsCredited ()
	{
		Start (1);
		Round.Weave (120, () => Manager.isGameComplete || Manager.isRevivalTime);
		// On failure, the message lists the car's z, x, clock and speed, plus every traffic car's
		// x,z, to show what ended the run.
		Assert.True (Manager.isGameComplete, $"z {Round.Car.position.z} x {Round.Car.position.x} t {Manager.levelTime} speed {Move.currentSpeed} " + string.Join (";", Traffic.Select (c => c.transform.position.x + "," + c.transform.position.z)));
		Assert.InRange (Round.Car.position.z, 900f, 905f);
		Game.Do ("wait 3.1");
		Assert.True (Game.Shown ("completePanel") && Game.Shown ("scorePanel"));
		// The time bonus is whole seconds left times 10 when more than 9 remain. For example, 23.7
		// s left gives 230, and with 3 close calls the total is 1000 + 230 + 150 = 1380.
		int bonus = Manager.levelTime > 9 ? (int)Manager.levelTime * 10 : 0, closeCalls = Round.Car.GetComponent<PlayerWheelRotation> ().closeCalls;
		Assert.Equal ("1000", Game.Text ("levelCompleteText"));
		Assert.Equal (bonus.ToString (), Game.Text ("timeBonusText"));
		Assert.Equal ((1000 + bonus + closeCalls * 50).ToString (), Game.Text ("totalText"));
		// Prefs were emptied at the start, so the cash equals the total, and the saved level moves
		// on to 2.
		Assert.Equal (1000 + bonus + closeCalls * 50, Game.Pref ("cash"));
		Assert.Equal (2, Game.Pref ("level"));
		Assert.True (Move.isBrake);
		Game.Do ("click GameManager.WatchVideoForDoubleScore");
		// The video credits the total twice more, tripling the cash, and then disables the
		// double-score button.
		Assert.Equal (3000 + 3 * bonus + closeCalls * 150, Game.Pref ("cash"));
		Assert.False (Manager.doubleScoreBtn.interactable);
	}

	[Fact]
	public void ReachingTheCloseCallTargetCompletesTheLevel ()
	{
		Start (5);
		Round.Weave (150, () => Manager.isGameComplete || Manager.isRevivalTime || Manager.isTimeOver);
		Assert.True (Manager.isGameComplete);
		// Level 5 ends as soon as the tenth close call lands, before time runs out or a crash
		// happens.
		Assert.Equal (10, Round.Car.GetComponent<PlayerWheelRotation> ().closeCalls);
		Game.Do ("wait 2.1");
		Assert.True (Game.Shown ("completePanel"));
		// Close calls pay 50 each: 10 × 50 = 500.
		Assert.Equal ("500", Game.Text ("closeOverTakeText"));
	}

	[Fact]
	public void TheTimeBonusNeedsMoreThanEachLevelsThresholdAndUnlockingStopsAtFifteen ()
	{
		// For each level and its threshold, a clock 0.5 above the threshold pays threshold × 10
		// and a clock exactly at it pays nothing. For example, level 4 with 19.5 s left shows 190.
		foreach (var (level, threshold) in new[] { (1, 9), (4, 19), (12, 14) }) {
			foreach (float left in new[] { threshold + 0.5f, threshold }) {
				Start (level);
				// With the saved level forced to 3, completing level 1 leaves it at 3, while
				// levels 4 and 12 both raise it by one, to 4.
				PlayerPrefs.SetInt ("level", 3);
				Manager.levelTime = left;
				Manager.LevelComplete ();
				Assert.Equal (left > threshold ? (threshold * 10).ToString () : "0", Game.Text ("timeBonusText"));
				Assert.Equal (level >= 3 ? 4 : 3, Game.Pref ("level"));
			}
		}
		// Completing level 15 keeps the saved level at 15.
		Start (15);
		Manager.LevelComplete ();
		Assert.Equal (15, Game.Pref ("level"));
	}

	[Fact]
	public void AFailedEndlessRoundScoresItsDistance ()
	{
		Round.Mode ("endless");
		Game.Do ("click GameManager.TapToStartLevel", "down UpArrow");
		Crash ();
		Game.Do ("click GameManager.BackFromRevival");
		// A failed endless round still pays: the whole units travelled are shown and credited,
		// plus 50 per close call.
		int distance = (int)Move.distance;
		Assert.True (Game.Shown ("failPanel") && Game.Shown ("distanceBonusTextObj"));
		Assert.Equal (distance.ToString (), Game.Text ("levelCompleteText"));
		Assert.Equal (distance + Round.Car.GetComponent<PlayerWheelRotation> ().closeCalls * 50, Game.Pref ("cash"));
	}

	[Fact]
	public void EscapePausesAndResumesAndThePauseButtonsLeaveTheRound ()
	{
		Start (1);
		Game.Do ("wait 1", "key Escape");
		Assert.True (Manager.isPause && Game.Shown ("pausePanel"));
		// Pausing sets the time scale to 0, so a second of frames leaves the car exactly where it
		// was.
		Assert.Equal (0f, Time.timeScale);
		float z = Round.Car.position.z;
		Game.Do ("wait 1");
		Assert.Equal (z, Round.Car.position.z);
		Game.Do ("key Escape");
		Assert.False (Manager.isPause || Game.Shown ("pausePanel"));
		// Restart brings the level back to the info panel with the car at its start z of -96.
		Game.Do ("click GameManager.Pause", "click GameManager.Restart", "wait 0.1");
		Assert.True (Game.Shown ("infoPanel"));
		Assert.Equal (-96f, Round.Car.position.z, 0.01f);
		Game.Do ("click GameManager.TapToStartLevel", "click GameManager.Pause", "click GameManager.Home", "wait 0.1");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		// Going home prints an interstitial ad and opens the main menu.
		Assert.Contains ("Ads: ShowInterstitial", Game.Printed);
		Assert.True (Game.Shown ("mainMenuPanel"));
		// A new career round at level 1, then Next from the pause panel, opens the level list with
		// level 2 chosen and career mode on.
		Game.Do ("click MainMenu.UiButtions mode_panel", "click MainMenu.UiButtions career", "click MainMenu.UiButtions play", "wait 8.1",
			"click GameManager.TapToStartLevel", "click GameManager.Pause", "click GameManager.Next", "wait 0.1");
		Assert.True (Game.Shown ("levelsPanel") && !Game.Shown ("mainMenuPanel"));
		Assert.Equal (2, MainMenu.levelNumber);
		Assert.True (MainMenu.isCareerMode);
	}

	[Fact]
	public void RemovingAdsInTheGameAsksTheStore ()
	{
		Start (1);
		Game.Do ("click GameManager.CallRemoveAdsInapp");
		// The first purchase is answered as not paid and the button stays usable. Once answerPaid
		// is set, the purchase disables the button and saves remove_ads as 1.
		Assert.Contains ("Store: remove_ads not paid", Game.Printed);
		Assert.True (Manager.removeAdsBtn.GetComponent<UnityEngine.UI.Button> ().interactable);
		Game.Find ("PurchaseHandler").GetComponent<IAP> ().answerPaid = true;
		Game.Do ("click GameManager.CallRemoveAdsInapp");
		Assert.False (Manager.removeAdsBtn.GetComponent<UnityEngine.UI.Button> ().interactable);
		Assert.Equal (1, Game.Pref ("remove_ads"));
		// Only output printed after this point is checked, so the Pause that follows shows no ad
		// once ads are removed.
		int before = Game.Printed.Length;
		Game.Do ("click GameManager.Pause");
		Assert.DoesNotContain ("Ads: ", Game.Printed.Substring (before));
	}
}
