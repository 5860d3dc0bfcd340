/*
 * Exercises play inside a level: the first-run intro and help with its starting gift, speed and
 * lean through bends, fuel burn, the following camera, lane changes, boost and slow motion
 * charges, pickups, traffic hits and the score for passing vehicles. Most tests call ride to start
 * a run, place things with ahead or level_scene.traffic, advance time with run or until, and then
 * check components, PlayerPrefs and UI. Positions and distances are measured against the mover's
 * waypoint path.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class level_tests : play
{
	[Fact]
	public void intro_then_first_run_help_and_its_gift ()
	{
		Host.load ("level_1");
		run ("wait 3");
		// During the intro no buttons are shown and the player's collider is still solid.
		Assert.Empty (buttons ());
		Assert.False (player.GetComponent<BoxCollider> ().isTrigger);
		run ("wait 4");
		Assert.NotNull (find ("help"));
		// The first run grants five of each consumable.
		Assert.Equal (5, PlayerPrefs.GetInt ("Revive_chance"));
		Assert.Equal (5, PlayerPrefs.GetInt ("boost_motion"));
		Assert.Equal (5, PlayerPrefs.GetInt ("slow_motion"));
		// Nine more seconds are enough for the help panel to close and the riding controls to
		// appear.
		run ("wait 9");
		Assert.Null (find ("help"));
		Assert.Equal (new [] { "pause", "left", "right" }, buttons ());
		// Once riding starts, the collider becomes a trigger.
		Assert.True (player.GetComponent<BoxCollider> ().isTrigger);
	}

	[Fact]
	public void riding_speeds_up_leans_in_bends_burns_fuel_and_the_camera_follows ()
	{
		ride ();
		Assert.Equal ("60", text ("speed"));
		run ("wait 12");
		// After twelve seconds the mover's current waypoint is the one named l, a bend where speed
		// drops below 50 and the rider leans 15 to 20 degrees.
		Assert.Equal ("l", mover.get_current_way_point ().name);
		Assert.True (int.Parse (text ("speed")) < 50);
		Assert.InRange (find ("heavy_parnt").transform.localEulerAngles.z, 15, 20);
		Assert.InRange (find ("fuel").GetComponent<Image> ().fillAmount, 0.69f, 0.71f);
		Assert.InRange ((find ("Main Camera").transform.position - find ("cam_follow").transform.position).magnitude, 5, 15);
	}

	[Fact]
	public void lanes_change_by_swipe_and_by_buttons_but_not_past_the_outer_lanes ()
	{
		ride ();
		run ("swipe right", "wait 1");
		// A precision of 0 compares only the rounded values; the second swipe right leaves the
		// player in the outer lane.
		Assert.Equal (level_scene.lane, player.transform.localPosition.x, 0);
		run ("swipe right", "wait 1");
		Assert.Equal (level_scene.lane, player.transform.localPosition.x, 0);
		run ("click left", "wait 1", "click left", "wait 1");
		// Two clicks left go from the right lane through the middle to the left one.
		Assert.Equal (-level_scene.lane, player.transform.localPosition.x, 0);
		run ("click left", "wait 1");
		Assert.Equal (-level_scene.lane, player.transform.localPosition.x, 0);
	}

	[Fact]
	public void boost_and_slow_motion_use_charges_while_they_last ()
	{
		PlayerPrefs.SetInt ("boost_motion", 1);
		PlayerPrefs.SetInt ("slow_motion", 2);
		ride ();
		run ("swipe up", "wait 1");
		// A boost doubles timeScale and straight_speed becomes 120, and one charge is used up.
		Assert.Equal (2, Time.timeScale);
		Assert.Equal (0, PlayerPrefs.GetInt ("boost_motion"));
		Assert.Equal (120, player.GetComponent<player_speed_and_bend> ().straight_speed);
		// One second into the boost the timer has used some of its fill but not yet half.
		Assert.InRange (find ("motion_timer").GetComponent<Image> ().fillAmount, 0.5f, 0.7f);
		Assert.Equal (0.5f, find ("speed_up_down_panel").GetComponent<Image> ().color.a);
		run ("wait 2");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0, find ("speed_up_down_panel").GetComponent<Image> ().color.a);
		run ("swipe down");
		Assert.Equal (0.5f, Time.timeScale);
		run ("swipe down");
		// A second swipe down during slow motion uses up another charge.
		Assert.Equal (1, PlayerPrefs.GetInt ("slow_motion"));
		// Swipe up ends slow motion and brings timeScale back to 1; the next swipe down uses the
		// last charge.
		run ("wait 6", "swipe up");
		Assert.Equal (1, Time.timeScale);
		run ("swipe down");
		Assert.Equal (0.5f, Time.timeScale);
		Assert.Equal (0, PlayerPrefs.GetInt ("slow_motion"));
	}

	[Fact]
	public void pickups_count_and_go ()
	{
		ride ();
		int revives = PlayerPrefs.GetInt ("Revive_chance");
		GameObject star = ahead ("Star");
		run ("wait 2");
		// A destroyed Unity object converts to false, so this shows the star was removed after
		// pickup.
		Assert.False (star);
		Assert.Equal ("1", text ("stars"));
		ahead ("Check_point");
		run ("wait 2");
		Assert.Equal ("1", text ("checkpoints"));
		ahead ("Revive");
		run ("wait 2");
		Assert.Equal (revives + 1, PlayerPrefs.GetInt ("Revive_chance"));
		ahead ("Shield");
		run ("wait 2");
		Assert.NotNull (find ("shield"));
		Assert.Contains ("sound: star", output.ToString ());
	}

	[Fact]
	public void spawned_pickups_spin_while_the_game_runs_and_stand_still_while_paused ()
	{
		ride ();
		Transform star = find ("star(Clone)").transform;
		float y = star.eulerAngles.y;
		run ("wait 0.5");
		// The spawned star turns while time runs; paused at timeScale 0, its angle stays the same.
		Assert.NotEqual (y, star.eulerAngles.y);
		run ("click pause");
		y = star.eulerAngles.y;
		run ("wait 0.5");
		Assert.Equal (y, star.eulerAngles.y);
	}

	[Fact]
	public void fuel_tops_up_only_below_a_full_tank ()
	{
		ride ();
		fueling tank = mover.GetComponent<fueling> ();
		tank.fuel_amount = 0.5f;
		ahead ("Fuel");
		run ("wait 2");
		Assert.InRange (tank.fuel_amount, 0.55f, 0.6f);
		Assert.Contains ("sound: fuel", output.ToString ());
		// At a level above full, the pickup adds nothing and normal burn lowers the amount below
		// 1.05.
		tank.fuel_amount = 1.05f;
		ahead ("Fuel");
		run ("wait 2");
		Assert.True (tank.fuel_amount < 1.05f);
	}

	[Fact]
	public void health_pack_heals_below_the_maximum_and_stays_at_it ()
	{
		ride ();
		GameObject pack = ahead ("Health_pack");
		run ("wait 2");
		// At full health the pack is not collected and stays in the scene.
		Assert.True (pack);
		Assert.Equal (6, player.GetComponent<colission> ().health);
		player.GetComponent<colission> ().health = 5;
		// Lowers the health bar by one to match the health just set to 5.
		find ("health_bar").GetComponent<deaactive_health_patch> ().dec_health_by_one ();
		pack = ahead ("Health_pack");
		run ("wait 2");
		Assert.False (pack);
		Assert.Equal (6, health_shown);
	}

	[Fact]
	public void traffic_hit_costs_health_and_crossing_pays ()
	{
		ride ();
		int crossed = set_forward_if_crossed_by_player.vehicle_crossed;
		// The vehicle is spawned in the player's current lane one point ahead, so a hit is
		// certain.
		GameObject vehicle = level_scene.traffic (mover.gameObject, point_ahead (1), player.transform.localPosition.x);
		until (() => player.GetComponent<colission> ().health < 6);
		Assert.Equal (5, player.GetComponent<colission> ().health);
		Assert.Equal (5, health_shown);
		// Each traffic hit costs one health, vibrates for 100 ms and plays the dangle clip.
		Assert.Contains ("vibrate: 100 ms", output.ToString ());
		Assert.True (find ("heavy_parnt").transform.GetChild (0).GetComponent<Animation> ().IsPlaying ("dangle"));
		run ("wait 3");
		Assert.True (set_forward_if_crossed_by_player.vehicle_crossed > crossed);
		// The score is 100 for each vehicle passed.
		Assert.Equal (100 * set_forward_if_crossed_by_player.vehicle_crossed, PlayerPrefs.GetInt ("Score"));
		// Adding waypoints before the modulo keeps the distance non-negative across the path's
		// wrap: with 200 points, vehicle at 5 and mover at 180 give (5 - 180 + 200) % 200 = 25,
		// within 15 to 41.
		Assert.InRange ((vehicle.GetComponent<hoMove> ().currentPoint - mover.currentPoint + waypoints) % waypoints, 15, 41);
	}

	[Fact]
	public void harley_hit_with_health_left_falls_and_rides_again ()
	{
		ride ();
		GameObject harley;
		// Traffic is respawned until one carries an active harley child, since only that kind
		// falls and recovers.
		do {
			GameObject vehicle = level_scene.traffic (mover.gameObject, point_ahead (6), player.transform.localPosition.x);
			run ("wait 0.02");
			harley = vehicle.transform.FindChild ("bikes/harley_parent").gameObject;
			if (!harley.activeSelf)
				Object.Destroy (vehicle);
		} while (!harley.activeSelf);
		// A ten-second bound allows for the harley being spawned further ahead.
		until (() => player.GetComponent<colission> ().health < 6, 10);
		Assert.Equal (5, player.GetComponent<colission> ().health);
		Assert.False (harley.GetComponent<Show_turning_harlay> ().enabled);
		Assert.True (harley.transform.FindChild ("Fatguy").GetComponent<Animation> ().IsPlaying ("death"));
		until (() => harley.GetComponent<Show_turning_harlay> ().enabled);
		Assert.True (harley.transform.FindChild ("Fatguy").GetComponent<Animation> ().IsPlaying ("slow_run"));
	}
}
