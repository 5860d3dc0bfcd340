/*
 * Drives a level to its endings through the base class's helpers: ride starts a run, ahead places
 * a named pickup or obstacle in front of the player, run feeds scripted waits, clicks, keys and
 * swipes, and until polls a condition. Each test then reads the resulting state from components,
 * PlayerPrefs, Time.timeScale, visible buttons and on-screen text. The paths covered are death by
 * hurdle or empty tank, the shield, revive chances and the five-second revive timer, pausing, the
 * lap-end verdict for star and checkpoint objectives, scene changes, and the per-bike setup.
 */
using UnityEngine;
using Xunit;

public class level_end_tests : play
{
	[Fact]
	public void hurdle_kills_then_the_revive_panel_shows ()
	{
		ride ();
		ahead ("Static_hurdle");
		// Two seconds is enough for the player to reach an obstacle placed by ahead; the later
		// tests rely on the same spacing.
		run ("wait 2");
		Assert.True (player.GetComponent<colission> ().death);
		Assert.Equal (0, health_shown);
		// The death clip plays on the first child of heavy_parnt, the same rider model whose
		// dangle clip marks a non-fatal hit in level_tests.
		Assert.True (find ("heavy_parnt").transform.GetChild (0).GetComponent<Animation> ().IsPlaying ("death"));
		run ("wait 1");
		Assert.Contains ("revive", buttons ());
	}

	[Fact]
	public void shield_absorbs_one_hit ()
	{
		ride ();
		ahead ("Shield");
		run ("wait 2");
		ahead ("Static_hurdle");
		run ("wait 2");
		Assert.False (player.GetComponent<colission> ().death);
		// The shield object is destroyed by the absorbed hit, so the second hurdle meets an
		// unprotected player and kills.
		Assert.Null (find ("shield"));
		ahead ("Static_hurdle");
		run ("wait 2");
		Assert.True (player.GetComponent<colission> ().death);
	}

	[Fact]
	public void empty_tank_stops_the_bike_out_of_fuel ()
	{
		ride ();
		// A tank this small runs dry within the four-second wait.
		mover.GetComponent<fueling> ().fuel_amount = 0.01f;
		run ("wait 4");
		Assert.Equal (0, mover.speed);
		Assert.Equal ("Out Of Fuel", text ("death_message"));
		Assert.False (player.GetComponent<BoxCollider> ().isTrigger);
	}

	[Fact]
	public void revive_uses_a_chance_then_the_purchase_prompt_ends_on_the_death_screen ()
	{
		ride ();
		PlayerPrefs.SetInt ("Revive_chance", 1);
		ahead ("Static_hurdle");
		// The third second gives the revive panel time to appear before the click.
		run ("wait 3", "click revive");
		Assert.Equal (0, PlayerPrefs.GetInt ("Revive_chance"));
		Assert.False (player.GetComponent<colission> ().death);
		// A revive restores health to 6, the full value for the default bike in the bike table
		// below.
		Assert.Equal (6, health_shown);
		Assert.Equal (new [] { "pause", "left", "right" }, buttons ());
		// With Revive_chance now 0, the second death reaches the purchase prompt instead of
		// spending a chance.
		ahead ("Static_hurdle", 1);
		// Waits until only the revive button is left, which marks the revive panel.
		until (() => buttons ().Length == 1);
		run ("click revive");
		Assert.Equal (new [] { "yes", "no" }, buttons ());
		run ("click no");
		Assert.Equal ("Game Over", text ("game_over"));
		// The death screen freezes the game at timeScale 0.
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void revive_panel_runs_out_after_five_seconds ()
	{
		ride ();
		ahead ("Static_hurdle");
		run ("wait 3");
		// Three seconds into the panel the countdown bar is partly drained, so its fill lies
		// strictly between empty and full.
		Assert.InRange (find ("revive_bar").GetComponent<UnityEngine.UI.Image> ().fillAmount, 0.01f, 0.99f);
		run ("wait 5");
		Assert.Equal ("Game Over", text ("game_over"));
	}

	[Fact]
	public void pause_and_resume_by_button_and_back_key_also_during_a_boost ()
	{
		PlayerPrefs.SetInt ("boost_motion", 1);
		ride ();
		run ("click pause");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new [] { "resume", "restart", "menu" }, buttons ());
		run ("key escape");
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("pause", buttons ());
		// Escape during a boost pauses the game, so the back key works whether timeScale is 1 or
		// raised by the boost.
		run ("swipe up", "key escape");
		Assert.Equal (0, Time.timeScale);
		run ("click resume");
		Assert.Equal (1, Time.timeScale);
	}

	/// <summary>Sets the objectives, then the player just short of the lap's end.</summary>
	static void lap_end (int stars, int check_points)
	{
		find ("Stars").GetComponent<Stars_handler> ().stars_for_this_lap = stars;
		find ("create_check_point").GetComponent<create_check_point> ().stars_for_this_lap = check_points;
		// Starting two points before the last waypoint lets the eight-second wait carry the bike
		// past the lap's end.
		mover.currentPoint = waypoints - 2;
		mover.transform.position = mover.path.transform.GetChild (waypoints - 2).position;
		run ("wait 8");
	}

	[Theory]
	[InlineData (0, 0, "level_complete", "star_objective", "checkpoint_objective")]
	[InlineData (99, 0, "level_failed", "star_objective_failed", "checkpoint_objective")]
	[InlineData (0, 99, "level_failed", "star_objective", "checkpoint_objective_failed")]
	[InlineData (99, 99, "level_failed", "star_objective_failed", "checkpoint_objective_failed")]
	public void lap_end_shows_the_screen_for_the_objectives_met (int stars, int check_points, string title, string star_mark, string check_point_mark)
	{
		ride ();
		lap_end (stars, check_points);
		Assert.NotNull (find (title));
		Assert.NotNull (find (star_mark));
		Assert.NotNull (find (check_point_mark));
		// The next button appears only on the level_complete screen.
		Assert.Equal (title == "level_complete", find ("next") != null);
		// Only a win unlocks level_2 by setting it to 1.
		Assert.Equal (title == "level_complete" ? 1 : 0, PlayerPrefs.GetInt ("level_2"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void full_lap_clears_the_level_with_its_gift ()
	{
		ride ();
		find ("Stars").GetComponent<Stars_handler> ().stars_for_this_lap = 0;
		find ("create_check_point").GetComponent<create_check_point> ().stars_for_this_lap = 0;
		mover.GetComponent<fueling> ().fuel_consuption = 0;
		run ("wait 65");
		Assert.Equal ("Level Complete", text ("level_complete"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level_2"));
		Assert.Equal (2, PlayerPrefs.GetInt ("boost_motion"));
		Assert.Equal (2, PlayerPrefs.GetInt ("slow_motion"));
	}

	[Fact]
	public void restart_menu_and_next_level ()
	{
		ride ();
		// A nonzero count before restart shows that restarting resets the static counter to 0.
		set_forward_if_crossed_by_player.vehicle_crossed = 3;
		run ("click pause", "click restart");
		Assert.Equal ("level_1", Host.scene);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0, set_forward_if_crossed_by_player.vehicle_crossed);
		run ("wait 8");
		lap_end (0, 0);
		run ("click next");
		Assert.Equal ("level_2", Host.scene);
		Assert.Equal (1, Time.timeScale);
		run ("wait 8", "click pause", "click menu");
		Assert.Equal ("menu", Host.scene);
		// The menu flag is checked as true right after returning from a level.
		Assert.True (menu_initializer.ist_time);
	}

	[Theory]
	[InlineData (1, 6, 0, 0.015f, 30)]
	[InlineData (2, 6, 1, 0.0135f, 35)]
	[InlineData (3, 8, 2, 0.015f, 40)]
	[InlineData (4, 6, 3, 0.0135f, 45)]
	[InlineData (5, 10, 4, 0.0135f, 50)]
	public void each_bike_has_its_skin_health_fuel_rate_and_lane_speed (int bike, int health, int skin, float fuel_rate, int step)
	{
		ride (bike, health);
		// Skin indices start at 0 and texture names at 1, so bike 3 with skin 2 expects the
		// texture bike_3.
		Assert.Equal ("bike_" + (skin + 1), find ("bike_crb").GetComponent<Renderer> ().material.mainTexture.name);
		Assert.Equal (health, player.GetComponent<colission> ().health);
		Assert.Equal (health, health_shown);
		Assert.Equal (fuel_rate, mover.GetComponent<fueling> ().fuel_consuption);
		Assert.Equal (step, player.GetComponent<swipe> ().step);
	}
}
