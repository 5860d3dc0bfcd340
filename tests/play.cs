using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the example's game afresh for each test and plays it through its typed commands.
/// </summary>
public class play
{
	protected readonly StringWriter output = new StringWriter ();

	public play ()
	{
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Random.InitState (7);
		game.start ();
	}

	protected static void run (params string[] commands)
	{
		foreach (string c in commands)
			game.command (c);
	}

	/// <summary>Runs frames until done, for at most the given seconds.</summary>
	protected static void until (Func<bool> done, float seconds = 5)
	{
		for (float t = 0; !done () && t < seconds; t += 1 / 60f)
			Host.frame ();
	}

	protected static GameObject find (string name)
	{
		return GameObject.Find (name);
	}

	protected static string text (string name)
	{
		return Object.FindObjectsOfType<Text> ().First (t => t.name == name).text;
	}

	protected static string[] buttons ()
	{
		return Object.FindObjectsOfType<Button> ().Select (b => b.name).ToArray ();
	}

	protected static GameObject player { get { return GameObject.FindWithTag ("Player"); } }
	protected static hoMove mover { get { return player.transform.parent.GetComponent<hoMove> (); } }
	protected static int health_shown { get { return Enumerable.Range (0, 10).Count (i => find ("health_bar").transform.GetChild (i).gameObject.activeSelf); } }

	/// <summary>level_1 with the bike's prefs as the picker writes them, past the intro (help seen).</summary>
	protected static void ride (int bike = 1, int health = 6)
	{
		PlayerPrefs.SetInt ("Player", bike);
		PlayerPrefs.SetInt ("Health", health);
		PlayerPrefs.SetInt ("play_help", 1);
		Host.load ("level_1");
		run ("wait 8");
	}

	protected static int waypoints { get { return mover.path.transform.childCount; } }

	/// <summary>The waypoint the given number of waypoints ahead of the player.</summary>
	protected static int point_ahead (int points)
	{
		return (mover.currentPoint + points) % waypoints;
	}

	/// <summary>A pickup or hurdle with the given tag, the given waypoints ahead in the player's lane.</summary>
	protected static GameObject ahead (string tag, int points = 3)
	{
		return level_scene.place (level_scene.pickup (tag, tag), point_ahead (points), player.transform.localPosition.x);
	}
}
