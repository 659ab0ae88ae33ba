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

	/// <summary>Loads MainMenu as on a first run, with the script statics at their start values.</summary>
	public static void Start (int seed = 1)
	{
		if (!registered) {
			Console.SetError (TextWriter.Null);
			Scenes.Register ();
			registered = true;
		}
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
}
