/*
 * Runs the game from the console. Main points PlayerPrefs at a file and calls start, which resets
 * statics that outlive scene loads, registers the menu and level builders with Host, and loads the
 * menu. Each line read from input then goes to command, until Host.quit is set or input ends. Each
 * command fakes one input through Host and then runs frames, so the scripts react before the next
 * line is read.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part: registers the scenes, starts the menu and carries out the typed commands.
/// </summary>
public static class game
{
	public static void start ()
	{
		Host.quit = false;
		Time.timeScale = 1;
		menu_initializer.ist_time = true;
		global_variable_during_play_mode.reset ();
		Host.add_scene ("menu", menu_scene.build);
		Host.add_scene ("level_1", () => level_scene.build (1));
		Host.add_scene ("level_2", () => level_scene.build (2));
		Host.load ("menu");
		// Runs six frames: wait steps t by 1/60 from 0 and stops once t reaches 0.1, less the
		// small tolerance.
		Host.wait (0.1f);
	}

	/// <summary>One command: click NAME, key escape, swipe DIRECTION, wait SECONDS, show or prefs.</summary>
	public static void command (string line)
	{
		// Splitting into at most two parts keeps the rest of the line as one argument, so a name
		// with spaces survives. A blank line gives no words and falls through to the help text.
		string[] words = line.Trim ().Split (new [] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words [1].Trim () : "";
		switch (words.Length == 0 ? "" : words [0]) {
		case "click":
			// Only enabled buttons on active objects are found, so of the several buttons named
			// restart or menu, only the one on the panel now showing matches. If two match, the
			// first wins.
			Button button = Object.FindObjectsOfType<Button> ().FirstOrDefault (b => b.name == arg);
			if (button == null)
				Console.WriteLine ("no button '" + arg + "' on the screen");
			else
				button.onClick ();
			Host.wait (0.1f);
			break;
		case "key":
			if (arg == "escape") {
				Host.key_down (KeyCode.Escape);
				Host.wait (0.1f);
			} else
				Console.WriteLine ("keys: escape");
			break;
		case "swipe":
			var moves = new [] { "left", "right", "up", "down" };
			int d = Array.IndexOf (moves, arg);
			if (d < 0) {
				Console.WriteLine ("swipe: left, right, up or down");
				break;
			}
			var from = new Vector2 (500, 500);
			Input.touches = new [] { new Touch { position = from, phase = TouchPhase.Began } };
			Host.frame ();
			// The moved touch ends 200 pixels away, with d picking the same slot in both offset
			// arrays, so up (d = 2) ends at (500, 700). Each frame clears Input.touches, so the
			// Began touch and the Moved touch land in consecutive frames.
			Input.touches = new [] { new Touch { position = new Vector2 (from.x + new [] { -200, 200, 0, 0 } [d], from.y + new [] { 0, 0, 200, -200 } [d]), phase = TouchPhase.Moved } };
			Host.frame ();
			Host.frame ();
			break;
		case "wait":
			float seconds;
			if (float.TryParse (arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
				Host.wait (seconds);
			else
				Console.WriteLine ("wait SECONDS");
			break;
		case "show":
			Console.WriteLine ("scene: " + Host.scene);
			Console.WriteLine ("buttons: " + string.Join (" ", Object.FindObjectsOfType<Button> ().Select (b => b.name)));
			foreach (Text t in Object.FindObjectsOfType<Text> ())
				Console.WriteLine ("text " + t.name + ": " + t.text);
			foreach (Image i in Object.FindObjectsOfType<Image> ().Where (i => i.type == Image.Type.Filled))
				Console.WriteLine ("image " + i.name + ": " + i.fillAmount.ToString ("0.00"));
			break;
		case "prefs":
			foreach (var p in PlayerPrefs.all)
				Console.WriteLine (p.Key + " = " + p.Value);
			break;
		default:
			Console.WriteLine ("commands: click NAME, key escape, swipe left|right|up|down, wait SECONDS, show, prefs");
			break;
		}
	}

	public static void Main ()
	{
		PlayerPrefs.file = "prefs.txt";
		start ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null)
			command (line);
	}
}
