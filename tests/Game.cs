// Test helpers: each test starts the example host's MainMenu scene afresh, as a first run.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Game
{
	static bool registered;
	static StringWriter printed;

	/// <summary>What the stand-ins printed since the test started.</summary>
	public static string Printed => printed.ToString ();

	/// <summary>Loads MainMenu as on a first run, with the script statics at their start values.</summary>
	public static void Start (int seed = 1)
	{
		if (!registered) {
			Console.SetError (TextWriter.Null);
			Scenes.Register ();
			registered = true;
		}
		printed = new StringWriter ();
		Console.SetOut (printed);
		PlayerPrefs.DeleteAll ();
		foreach (KeyCode key in Enum.GetValues<KeyCode> ()) {
			Engine.KeyUp (key);
		}
		Engine.Tilt (0);
		Engine.errors = 0;
		Engine.quitRequested = false;
		UnityEngine.Random.InitState (seed);
		MainMenu.levelNumber = 1;
		MainMenu.carSelected = 0;
		MainMenu.isLevelPanel = false;
		MainMenu.isOneWayTraffic = MainMenu.isTwoWayTraffic = false;
		MainMenu.isRewardedVideoComplete = GameManager.isRewardedVideoComplete = false;
		Engine.LoadScene ("MainMenu");
		Engine.Frame ();
	}

	/// <summary>Runs host commands, one a line.</summary>
	public static void Do (params string[] commands)
	{
		foreach (string command in commands) {
			Host.Command (command);
		}
		Assert.Equal (0, Engine.errors);
	}

	public static GameObject Find (string name) => Engine.Objects.First (o => o.name == name);
	public static bool Shown (string name) => Engine.Objects.Any (o => o.name == name && o.activeInHierarchy);
	public static int Pref (string key) => PlayerPrefs.GetInt (key);
	public static string Text (string name) => Find (name).GetComponent<UnityEngine.UI.Text> ().text;
	public static T Field<T> (object owner, string name) => (T)owner.GetType ().GetField (name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue (owner);
}

static class Round
{
	/// <summary>Career level n from the menu's buttons, through the loading panel to the info panel.</summary>
	public static void Career (int level)
	{
		Game.Start ();
		PlayerPrefs.SetInt ("level", level);
		Game.Do ("click MainMenu.UiButtions mode_panel", "click MainMenu.UiButtions career", "click MainMenu.SelectLevels " + level, "click MainMenu.UiButtions play", "wait 8.1");
	}

	/// <summary>Endless, time trial or free ride on the green highway, one-way.</summary>
	public static void Mode (string mode)
	{
		Game.Start ();
		Game.Do ("click MainMenu.UiButtions mode_panel", "click MainMenu.UiButtions " + mode, "click MainMenu.UiButtions green_highway_track",
			"click MainMenu.UiButtions one_way_traffic", "click MainMenu.UiButtions play", "wait 8.1");
	}

	public static Transform Car => GameObject.FindGameObjectWithTag ("Player").transform;

	/// <summary>
	/// Drives as a player weaves: tilts into the next lane when it is clear and has more room ahead,
	/// and brakes behind traffic when no lane is open.
	/// </summary>
	public static void Weave (float seconds, Func<bool> until = null)
	{
		float[] lanes = TrafficGenrator._instance.traffic_Lane;
		bool braking = false;
		for (int i = 0; i < seconds * 60 && !(until?.Invoke () ?? false); i++) {
			Vector3 p = Car.position;
			// A car takes its lane and, while it indicates, the lane it turns to.
			bool Takes (Car_Traffic_Script car, float lane) => Math.Abs (car.transform.position.x - lane) < 0.65f
				|| car.rightIndicator.activeSelf && Math.Abs (car.transform.position.x + 0.87f - lane) < 0.65f
				|| car.leftIndicator.activeSelf && Math.Abs (car.transform.position.x - 0.87f - lane) < 0.65f;
			float Gap (int lane, float behind) => Engine.Objects.Where (o => o.activeInHierarchy && o.tag == "trafficCar")
				.Select (o => o.GetComponent<Car_Traffic_Script> ()).Where (c => Takes (c, lanes [lane]) && c.transform.position.z > p.z - behind)
				.Select (c => c.transform.position.z - p.z).DefaultIfEmpty (1000f).Min ();
			int current = Enumerable.Range (0, 4).OrderBy (l => Math.Abs (lanes [l] - p.x)).First ();
			// A clock pickup ahead draws the car toward its lane.
			GameObject clock = Engine.Objects.FirstOrDefault (o => o.name.StartsWith ("Clock") && o.transform.position.z > p.z);
			int wanted = clock is null ? current : Enumerable.Range (0, 4).OrderBy (l => Math.Abs (lanes [l] - clock.transform.position.x)).First ();
			int target = current;
			foreach (int next in new[] { current - 1, current + 1 }) {
				if (next >= 0 && next < 4 && Gap (next, 6f) > 8f && (Gap (next, 6f) > Gap (target, 4.5f) + 5f || Math.Abs (next - wanted) < Math.Abs (current - wanted) && Gap (next, 6f) > 20f)) {
					target = next;
				}
			}
			Engine.Tilt (lanes [target] > p.x + 0.05f ? 1f : lanes [target] < p.x - 0.05f ? -1f : 0f);
			bool brake = Gap (current, 4.5f) < 15f && target == current;
			if (brake != braking) {
				if (brake) Engine.KeyDown (KeyCode.Space); else Engine.KeyUp (KeyCode.Space);
				braking = brake;
			}
			Engine.Frame ();
		}
		Engine.KeyUp (KeyCode.Space);
		Engine.Tilt (0);
		Assert.Equal (0, Engine.errors);
	}
}
