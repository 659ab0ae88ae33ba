// The example host: the program's start. It plays the engine's part: loads MainMenu, runs frames
// and reads one command a line from standard input until `quit` or the end of input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	public static void Main ()
	{
		Scenes.Register ();
		Engine.LoadScene ("MainMenu");
		Engine.Frame ();
		string line;
		// The loop ends when a script has called Application.Quit, when standard input runs out,
		// or on a line that is "quit" once spaces are trimmed.
		while (!Engine.quitRequested && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			// Only the three expected input errors are reported: a missing word makes words [1]
			// throw IndexOutOfRangeException, an unknown key name makes Enum.Parse throw
			// ArgumentException, and a malformed number throws FormatException; any other
			// exception still ends the program.
			try {
				Command (line);
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine ("Bad command: " + line);
			}
		}
		// Application.Quit saves the prefs, so it is called here only when no script has already
		// called it.
		if (!Engine.quitRequested) {
			Application.Quit ();
		}
	}

	/// <summary>Runs one typed command; an input command is followed by one frame.</summary>
	public static void Command (string line)
	{
		// The split gives at most three words, so a click argument keeps its inner spaces: "click
		// A.B two words" gives words [2] = "two words".
		string[] words = line.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		switch (words [0]) {
		case "click":
			Click (words [1], words.Length > 2 ? words [2] : null);
			Engine.Frame ();
			break;
		case "down":
			Engine.KeyDown (Enum.Parse<KeyCode> (words [1]));
			Engine.Frame ();
			break;
		case "up":
			Engine.KeyUp (Enum.Parse<KeyCode> (words [1]));
			Engine.Frame ();
			break;
		case "key":
			KeyCode key = Enum.Parse<KeyCode> (words [1]);
			Engine.KeyDown (key);
			Engine.Frame ();
			Engine.KeyUp (key);
			Engine.Frame ();
			break;
		case "tilt":
			Engine.Tilt (float.Parse (words [1], CultureInfo.InvariantCulture));
			Engine.Frame ();
			break;
		case "wait":
			// Runs the nearest whole number of 1/60 s frames, so "wait 0.5" runs 30 frames; unlike
			// the other input commands, no extra frame follows.
			Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		case "show":
			Show ();
			break;
		case "prefs":
			foreach (var pref in Engine.Prefs.OrderBy (p => p.Key)) {
				Console.WriteLine (pref.Key + " = " + pref.Value);
			}
			break;
		default:
			Console.WriteLine ("Unknown command: " + line);
			break;
		}
	}

	/// <summary>Calls a public method of the first active component of a type, as a button's OnClick does.</summary>
	static void Click (string target, string argument)
	{
		// The target is split at its last dot into type and method; with no dot, Substring (0, -1)
		// throws an ArgumentException, which Main reports as a bad command.
		int dot = target.LastIndexOf ('.');
		Type type = typeof (MainMenu).Assembly.GetTypes ().FirstOrDefault (t => t.Name == target.Substring (0, dot));
		MethodInfo method = type?.GetMethod (target.Substring (dot + 1), BindingFlags.Public | BindingFlags.Instance);
		// Takes the first active object in Engine.Objects order whose component of that type is
		// present and, when it is a Behaviour, enabled.
		Component component = type is null ? null : Engine.Objects.Where (o => o.activeInHierarchy)
			.Select (o => o.GetComponent (type)).FirstOrDefault (c => c is not null && (c is not Behaviour b || b.enabled));
		if (method is null || component is null) {
			Console.WriteLine ("Nothing to click: " + target);
			return;
		}
		ParameterInfo[] parameters = method.GetParameters ();
		// Only the first parameter is filled; an int parameter is parsed from the argument, and a
		// missing argument then makes int.Parse throw, which Main reports as a bad command.
		object[] arguments = parameters.Length == 0 ? null : new object[] { parameters [0].ParameterType == typeof (int) ? int.Parse (argument) : argument };
		try {
			method.Invoke (component, arguments);
		} catch (TargetInvocationException e) {
			Engine.errors++;
			Debug.LogError (e.InnerException);
		}
	}

	static void Show ()
	{
		Console.WriteLine ("Scene: " + SceneManager.GetActiveScene ().name);
		foreach (GameObject o in Engine.Objects.Where (o => o.activeInHierarchy)) {
			// Active objects are listed in two passes: first those whose names end in Panel, Btn
			// or Button, then every Text with its line breaks flattened to spaces.
			if (o.name.EndsWith ("Panel") || o.name.EndsWith ("Btn") || o.name.EndsWith ("Button")) {
				Console.WriteLine (o.name);
			}
		}
		foreach (GameObject o in Engine.Objects.Where (o => o.activeInHierarchy)) {
			Text text = o.GetComponent<Text> ();
			if (text is not null) {
				Console.WriteLine (o.name + ": " + text.text.Replace ("\n", " "));
			}
		}
	}
}
