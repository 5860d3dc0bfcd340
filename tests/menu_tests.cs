/*
 * Checks the start menu: music and sound switches, the settings panel's open and close animation,
 * share and more-games output, the back-key exit dialog, the bike picker's prices and purchases,
 * and the level chooser with locked and unlocked levels. No test loads a scene, so each one starts
 * on the screen the fixture first shows, and reads the results from visible buttons, texts,
 * PlayerPrefs, Host.scene and the captured output log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class menu_tests : play
{
	[Fact]
	public void start_screen_plays_music ()
	{
		Assert.Equal (new [] { "play", "settings", "music", "sound", "share", "more" }, buttons ());
		Assert.Contains ("sound: menu_music", output.ToString ());
		Assert.True (find ("music_obj").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void music_switches_off_and_on ()
	{
		run ("click music");
		// A value of 1 stores music as switched off; clicking again sets it back to 0 and restarts
		// playback.
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.False (find ("music_obj").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal ("Music off", text ("music_off"));
		run ("click music");
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Assert.True (find ("music_obj").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void sound_off_mutes_the_level ()
	{
		run ("click sound");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal ("Sound off", text ("sound_off"));
		run ("click play", "click play", "click level_1", "wait 1");
		// Sound switched off sets the level's listener volume to 0, and no engine sound is logged.
		Assert.Equal (0, AudioListener.volume);
		Assert.DoesNotContain ("sound: engine", output.ToString ());
	}

	[Fact]
	public void settings_panel_opens_and_closes ()
	{
		AnimationState clip = find ("settings_panel").GetComponent<Animation> () ["settings_pallet"];
		run ("click settings");
		Assert.True (find ("settings_panel").GetComponent<Animation> ().IsPlaying ("settings_pallet"));
		// The same clip opens the panel at speed 1 and closes it at speed -1, playing in reverse.
		Assert.Equal (1, clip.speed);
		run ("click settings");
		Assert.Equal (-1, clip.speed);
	}

	[Fact]
	public void share_and_more_games ()
	{
		run ("click share", "click more");
		Assert.Contains ("share: ", output.ToString ());
		Assert.Contains ("open: https://", output.ToString ());
	}

	[Fact]
	public void exit_dialog_opens_by_back_key_closes_by_no_and_quits_by_yes ()
	{
		run ("key escape");
		Assert.Equal (new [] { "yes", "no" }, buttons ());
		run ("click no");
		Assert.Contains ("play", buttons ());
		// The first escape opens the dialog and the second closes it again.
		run ("key escape", "key escape");
		Assert.Contains ("play", buttons ());
		run ("key escape", "click yes");
		Assert.True (Host.quit);
	}

	[Fact]
	public void bike_picker_shows_price_or_play ()
	{
		run ("click play");
		Assert.Equal (new [] { "next_bike", "play", "back" }, buttons ());
		run ("click next_bike", "wait 1");
		Assert.Equal ("8500$", text ("price"));
		Assert.Contains ("buy", buttons ());
		Assert.DoesNotContain ("play", buttons ());
		// Three more next clicks reach the last bike at 50000$, where next_bike is hidden.
		run ("click next_bike", "wait 1", "click next_bike", "wait 1", "click next_bike", "wait 1");
		Assert.Equal ("50000$", text ("price"));
		Assert.DoesNotContain ("next_bike", buttons ());
		// Four prev clicks return to the first bike, which is free to play and has no prev_bike
		// button.
		run ("click prev_bike", "wait 1", "click prev_bike", "wait 1", "click prev_bike", "wait 1", "click prev_bike", "wait 1");
		Assert.Contains ("play", buttons ());
		Assert.DoesNotContain ("prev_bike", buttons ());
	}

	[Fact]
	public void back_mid_slide_hides_the_bike_and_the_picker_reopens_on_bike_one_alone ()
	{
		run ("click play");
		GameObject[] bikes = Object.FindObjectsOfType<model_selection> ().Single ().bikes;
		// Escape is pressed while the slide to the third bike is still running.
		run ("click next_bike", "wait 1", "click next_bike", "key escape");
		Assert.False (bikes [2].activeSelf);
		run ("click play", "wait 1");
		// On reopening, only the first of the five bikes is active and nothing is logged as an
		// error.
		Assert.Equal (new [] { true, false, false, false, false }, bikes.Select (b => b.activeSelf));
		Assert.DoesNotContain ("error", output.ToString ());
	}

	[Fact]
	public void bike_bought_at_exactly_its_price ()
	{
		// A score equal to the price buys the bike and leaves the score at 0.
		PlayerPrefs.SetInt ("Score", 8500);
		run ("click play", "click next_bike", "wait 1", "click buy");
		Assert.Equal (1, PlayerPrefs.GetInt ("Player_2Unlocked"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Score"));
		Assert.Equal ("Purchased", text ("message"));
		Assert.Contains ("play", buttons ());
	}

	[Fact]
	public void too_little_score_leads_to_the_store_and_back ()
	{
		// One point short fails the purchase and offers the store instead.
		PlayerPrefs.SetInt ("Score", 8499);
		run ("click play", "click next_bike", "wait 1", "click buy");
		Assert.Equal (0, PlayerPrefs.GetInt ("Player_2Unlocked"));
		Assert.Contains ("yes", buttons ());
		run ("click yes");
		Assert.Equal ("Store", text ("store"));
		run ("key escape");
		Assert.Equal (new [] { "next_bike", "play", "back" }, buttons ());
	}

	[Fact]
	public void chosen_bike_sets_prefs_then_only_an_open_level_loads ()
	{
		PlayerPrefs.SetInt ("Player_3Unlocked", 1);
		run ("click play", "click next_bike", "wait 1", "click next_bike", "wait 1", "click play");
		// Bike 3 stores its own health value of 8 for the level.
		Assert.Equal (3, PlayerPrefs.GetInt ("Player"));
		Assert.Equal (8, PlayerPrefs.GetInt ("Health"));
		Assert.Equal ("Locked", text ("lock_2"));
		run ("click level_2");
		// Clicking a locked level keeps the menu scene loaded.
		Assert.Equal ("menu", Host.scene);
		run ("click level_1");
		Assert.Equal ("level_1", Host.scene);
	}

	[Fact]
	public void level_two_opens_once_cleared_and_back_returns_to_the_picker ()
	{
		PlayerPrefs.SetInt ("level_2", 1);
		run ("click play", "click play");
		// Once level_2 is 1, its lock label is removed.
		Assert.Null (find ("lock_2"));
		run ("key escape");
		Assert.Equal (new [] { "next_bike", "play", "back" }, buttons ());
		run ("click play", "click level_2");
		Assert.Equal ("level_2", Host.scene);
	}

	[Fact]
	public void interstitial_shown_once ()
	{
		run ("wait 2");
		// Exactly one output line reports the interstitial after two seconds.
		Assert.Single (output.ToString ().Split ('\n'), l => l == "ad: interstitial shown");
	}
}
