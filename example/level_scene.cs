/*
 * Builds the objects and component wiring of one level scene. Host.load runs it with building set,
 * so no Awake is sent until every field below is assigned. track comes first because the static
 * path it returns is read by place, traffic and the spawners. The player is a root moved along the
 * path, with a tagged child carrying the trigger box and the riding, swiping and collision
 * scripts, and a leaning parent over the rider model. The canvases bind buttons to the screen
 * script's methods, the spawners get pickup templates marked as prefabs, and fixed pickups and the
 * level's traffic are placed last.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static scene_parts;

/// <summary>
/// A level scene ("level_1", "level_2") as the editor would hold it: a closed track of waypoints,
/// the player, the camera, the play canvases, the spawners, pickups, hurdles and traffic.
/// </summary>
public static class level_scene
{
	/// <summary>
	/// Distance across the track between lanes: offsets of -lane, 0 and +lane give three lanes,
	/// used by place and by the traffic loop.
	/// </summary>
	public const float lane = 14.5f;
	/// <summary>
	/// Set by build before anything else. place and traffic read it, so they work only after track
	/// has run in this build.
	/// </summary>
	static GameObject path;

	public static void build (int level)
	{
		path = track ();

		// The player.
		var player = obj ("player");
		var mover = player.AddComponent<hoMove> ();
		mover.path = path;
		mover.messages [0] = new [] { "lap_complete", "lap_complete_animate_cam_follow" };
		var fuel = player.AddComponent<fueling> ();
		fuel.fuel_consuption = 0.015f;
		var skin = player.AddComponent<Handle_child_Behavior> ();
		skin.bike_texture = textures ("bike", 5);
		skin.biker_texture = textures ("biker", 5);
		var speed = player.AddComponent<speed_text> ();
		// The Player tag and the trigger box go on this child, not on the moving root.
		var heavy = obj ("heavy", player, true, "Player");
		skin.heavy = heavy;
		// This is the only trigger box on the player. Pickups, hurdles and traffic carry plain
		// boxes, and Host sends OnTriggerEnter only when one box of the pair is a trigger, so all
		// the player's contacts with them come through this box.
		box (heavy, 4, 4, 6, true).center = new Vector3 (0, 1, 0);
		var hit = heavy.AddComponent<colission> ();
		var ride = heavy.AddComponent<player_speed_and_bend> ();
		var swiper = heavy.AddComponent<swipe> ();
		var end = heavy.AddComponent<play_animations> ();
		var parnt = obj ("heavy_parnt", heavy);
		// A second object named heavy, nested under heavy_parnt, holds the model whose first two
		// children are bike_crb and biker-v3.
		var rider = bike_and_rider (obj ("heavy", parnt));
		clips (rider, "death", 2, "dangle", 1, "slow_run", 1, "back_to_bike", 2, "stop_run", 1.5f, "start_run", 1);
		var cam_follow = obj ("cam_follow", heavy, true, "Cam_follow");
		var intro = cam_follow.AddComponent<random_anim_at_start> ();
		cam_follow.AddComponent<move_camfollow_at_turn> ().homove_obj = player;
		clips (cam_follow, "cam_intro_1", 6, "cam_intro_2", 7, "cam_anim_lap_complete", 3, "cam_anim_lap_complete_2", 3, "cam_anim_lap_complete_3", 3);
		intro.total_anim = 2;
		var rig = obj ("camera_rig");
		rig.AddComponent<follow_homove_obj> ().player_homove_parent = player;
		rig.AddComponent<Prevent_sleep> ();
		var camera = obj ("Main Camera", rig, true, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<SmoothFollowCSharp> ();
		ride.player_homove_parent = player;
		ride.rotation_obj = parnt;
		ride.turn_angle = 20;
		ride.turn_speed = 40;
		ride.straight_speed = 60;
		ride.turn_reduction = 20;
		ride.acceleration = 10;
		ride.second_lev = level == 2;
		// The brake light is created after bike_and_rider, so it becomes child 2, and GetChild (0)
		// and GetChild (1) below still give the bike and the biker.
		ride.brakeLight = obj ("brake_light", rider).AddComponent<Light> ();
		swiper.swape_distt = 50;
		swiper.rotation_obj = parnt;
		swiper.turn_angle = 20;
		hit.homove_obj = player;
		hit.anim_obj = rider;
		hit.bike = rider.transform.GetChild (0).gameObject;
		hit.biker = rider.transform.GetChild (1).gameObject;
		hit.shield = obj ("shield", heavy, false);
		end.anim_obj = rider;

		// The sounds.
		var sound_obj = obj ("sounds", null, true, "Sound");
		var level_sounds = sound_obj.AddComponent<sounds> ();
		level_sounds.player = player;
		level_sounds.Engine_sound_obj = obj ("engine", sound_obj);
		audio (level_sounds.Engine_sound_obj, "engine", 600);
		level_sounds.action_sound = obj ("action", sound_obj);
		level_sounds.action_sound.AddComponent<AudioSource> ();
		level_sounds.clip = new [] { sound ("crash", 1), sound ("star", 0.5f), sound ("shield", 0.5f), sound ("health", 0.5f), sound ("death", 1.5f), sound ("fuel", 0.5f) };
		level_sounds.game_play_sound = obj ("game_play", sound_obj);
		level_sounds.game_play_sound.AddComponent<AudioSource> ();
		// Entries keep their positions: slots 2, 3 and 5 are left null so that each named clip
		// stays at its index.
		level_sounds.game_play_clip = new [] { sound ("get_ready", 1), sound ("go", 1), null, null, sound ("checkpoint", 1), null, sound ("revive_gained", 1) };
		hit.play_death_sound_obj = sound_obj;
		intro.level_1_sound = sound_obj;

		// The canvases.
		var canvas = obj ("Canvas handler");
		var screens = canvas.AddComponent<handle_canvas_while_playing> ();
		var play = screens.play_mode = obj ("play_mode", canvas);
		intro.Start_cat = play;
		var health = obj ("health_bar", play, true, "Health").AddComponent<deaactive_health_patch> ();
		health.patches = new GameObject[10];
		// Ten patches, health_1 to health_10, as filled images under the bar.
		for (int i = 0; i < 10; i++)
			health.patches [i] = image ("health_" + (i + 1), health.gameObject, true).gameObject;
		fuel.fuel_image = image ("fuel", play, true);
		speed.speed_textfield = text ("speed", play);
		var star_count = text ("stars", play, "0");
		var check_point_count = text ("checkpoints", play, "0");
		swiper.motion_timer = image ("motion_timer", play, true);
		// Button names are what the console's click command matches. restart and menu recur on the
		// pause, death and level-complete panels.
		button ("pause", play, screens.Pause_resume);
		button ("left", play, skin.swap_left);
		button ("right", play, skin.swap_right);

		var pause = screens.pause_mode = obj ("pause_mode", canvas);
		button ("resume", pause, screens.Pause_resume);
		button ("restart", pause, screens.reset);
		button ("menu", pause, screens.move_to_menu);
		screens.score_pause = text ("score", pause);
		screens.veh_crossed_pause = text ("vehicles", pause);

		var death = screens.death_mode = obj ("death_mode", canvas);
		text ("game_over", death, "Game Over");
		button ("restart", death, screens.reset);
		button ("menu", death, screens.move_to_menu);
		screens.score_death = text ("score", death);
		screens.veh_crossed_death = text ("vehicles", death);

		screens.Revive_pallet = obj ("revive_panel", canvas, false);
		button ("revive", screens.Revive_pallet, screens.alive_Again);
		screens.Revive_bar = image ("revive_bar", screens.Revive_pallet, true);
		screens.death_message = text ("death_message", screens.Revive_pallet);
		screens.player_obj_to_retrive = heavy;
		screens.Revive_inap_pallet = obj ("revive_purchase", canvas, false);
		text ("purchase_question", screens.Revive_inap_pallet, "No revives left: buy more?");
		button ("yes", screens.Revive_inap_pallet, screens.revive_inap_purchase_yes);
		button ("no", screens.Revive_inap_pallet, screens.revive_inap_purchase_no);

		var complete = screens.level_complete_mode = obj ("level_complete_mode", canvas);
		screens.next_level_btn = button ("next", complete, screens.load_next_level).gameObject;
		button ("restart", complete, screens.reset);
		button ("menu", complete, screens.move_to_menu);
		screens.level_complete_texture = text ("level_complete", complete, "Level Complete", false).gameObject;
		screens.level_fail_texture = text ("level_failed", complete, "Level Failed", false).gameObject;
		screens.Star_obj_complete = text ("star_objective", complete, "Star objective met", false).gameObject;
		screens.Star_obj_failed = text ("star_objective_failed", complete, "Star objective failed", false).gameObject;
		screens.chkpoint_obj_complete = text ("checkpoint_objective", complete, "Checkpoint objective met", false).gameObject;
		screens.chkpoint_obj_failed = text ("checkpoint_objective_failed", complete, "Checkpoint objective failed", false).gameObject;
		screens.score_lev_complete = text ("score", complete);
		screens.veh_crossed_lev_complete = text ("vehicles", complete);
		end.star_collected_text = text ("stars_collected", complete);
		end.total_star_text = text ("stars_total", complete);
		end.checkbox_collected_text = text ("checkpoints_collected", complete);
		end.total_checkbox_text = text ("checkpoints_total", complete);

		intro.help_cat = obj ("help", canvas, false);
		intro.help_nested_cat = new [] {
			text ("help_1", intro.help_cat, "Swipe left or right to change lane", false).gameObject,
			text ("help_2", intro.help_cat, "Swipe up to boost, down for slow motion", false).gameObject
		};
		hit.fuel_from_canvas = text ("fueling", canvas, "Fuel +", false).gameObject;
		clips (hit.fuel_from_canvas, "fueling", 1.5f);
		swiper.speed_up_down_panel = obj ("speed_up_down_panel", canvas);
		swiper.speed_up_down_panel.AddComponent<Image> ().color = new Color (1, 1, 1, 0);
		swiper.speed_up_down_panel.AddComponent<panel_color> ();
		// One hidden banner text is shared by both star-style spawners in the loop below.
		var banner = text ("objective_banner", canvas, "", false);
		var particles = obj ("particles", null, false);

		// The spawners and what they spawn.
		var stars = obj ("Stars").AddComponent<Stars_handler> ();
		// The template is built, given its spin, then marked as a prefab, so it stays inactive in
		// the hierarchy and its rotate is not woken. Instantiate builds copies as new objects,
		// which are not prefabs.
		stars.star_prefeb = Host.prefab (spinning (pickup ("star", "Star")));
		stars.Star_got_text = star_count;
		stars.total_stars = 10;
		stars.stars_for_this_lap = 5;
		stars.generate_time_min_range = 3;
		stars.generate_time_max_range = 6;
		var check_points = obj ("create_check_point").AddComponent<create_check_point> ();
		check_points.star_prefeb = Host.prefab (spinning (pickup ("check_point", "Check_point")));
		check_points.Star_got_text = check_point_count;
		check_points.total_stars = 5;
		check_points.stars_for_this_lap = 2;
		check_points.generate_time_min_range = 8;
		check_points.generate_time_max_range = 12;
		// create_check_point is assignable to Stars_handler, so this loop sets the fields both
		// spawners share.
		foreach (var spawner in new Stars_handler[] { stars, check_points }) {
			spawner.waypoint_parent = path;
			spawner.player = player;
			spawner.particles = particles;
			spawner.obj_completed = banner.gameObject;
			spawner.obj_completed_text = banner;
		}
		var shields = obj ("shield_spawner").AddComponent<Shield> ();
		shields.shield_prefeb = Host.prefab (spinning (pickup ("shield", "Shield")));
		shields.waypoint_parent = path;
		shields.player = player;
		shields.min_time = 10;
		shields.max_time = 20;
		var revives = obj ("revive_spawner").AddComponent<revive_chance> ();
		revives.prefeb = Host.prefab (spinning (pickup ("revive", "Revive")));
		revives.waypoint_parent = path;
		revives.player = player;
		var track_over = obj ("track_over_spawner").AddComponent<activate_trackover_obj> ();
		track_over.timer = 45;
		track_over.track_over = obj ("track_over", null, false);
		// The revive sits at waypoint 80, in the second bend, offset by +lane, and starts
		// inactive.
		track_over.revive_obj = place (pickup ("revive", "Revive"), 80, lane);
		track_over.revive_obj.SetActive (false);

		// Placed on the track.
		foreach (int point in new [] { 35, 60 })
			place (pickup ("fuel", "Fuel"), point, 0);
		// Waypoint 45 is the first point of the back straight, at (900, 0, 300), and 50 lies on it
		// at x = 750. The fuel above sits at 35, in the first bend, and at 60, at x = 450, both in
		// the middle lane.
		place (pickup ("health_pack", "Health_pack"), 45, -lane);
		place (pickup ("hurdle", "Static_hurdle"), 50, lane);
		// Level 1 places four vehicles, at waypoints 18, 24, 30 and 36, and level 2 adds a fifth
		// at 42. i % 3 - 1 runs -1, 0, 1, -1, 0, so the vehicles cycle across the three lanes.
		for (int i = 0; i < 3 + level; i++)
			traffic (player, 18 + 6 * i, (i % 3 - 1) * lane);
	}

	/// <summary>
	/// A closed loop of about a minute at straight speed: two straights along x joined by two
	/// bends; bend waypoints are named "l", a jog on the first straight "r".
	/// </summary>
	static GameObject track ()
	{
		// Waypoints are added in driving order. The loop closes because the last one, near (-31,
		// 0, 3), leads back to the first at the origin.
		var points = new List<Vector3> ();
		var names = new List<string> ();
		// First straight: 30 points from x = 0 to 870. z = -6 at x = 420, 450 and 480 makes the
		// jog, while the r names cover x = 390 to 450, one point earlier.
		for (int x = 0; x < 900; x += 30) {
			points.Add (new Vector3 (x, 0, x >= 420 && x <= 480 ? -6 : 0));
			names.Add (x >= 390 && x <= 450 ? "r" : "w");
		}
		// Each side adds a half circle of radius 150 in 15 points. a runs from -90 degrees up to
		// 78, so the following straight, or waypoint 0, supplies the closing point.
		for (int side = 0; side < 2; side++) {
			for (int i = 0; i < 15; i++) {
				double a = Math.PI * i / 15 - Math.PI / 2;
				// Side 0 turns about (900, 150), from (900, 0, 0) to about (931, 0, 297). Side 1
				// turns about (0, 150), from (0, 0, 300) to about (-31, 0, 3).
				points.Add (side == 0 ? new Vector3 (900 + 150 * (float)Math.Cos (a), 0, 150 + 150 * (float)Math.Sin (a)) : new Vector3 (-150 * (float)Math.Cos (a), 0, 150 - 150 * (float)Math.Sin (a)));
				names.Add ("l");
			}
			// The back straight is added only after side 0: 30 points from x = 900 down to 30 at z
			// = 300, for 90 waypoints in all.
			for (int x = 900; side == 0 && x > 0; x -= 30) {
				points.Add (new Vector3 (x, 0, 300));
				names.Add ("w");
			}
		}
		var parent = obj ("waypoints");
		// Children are created in list order, which is the order GetChild in place relies on.
		for (int i = 0; i < points.Count; i++)
			obj (names [i], parent).transform.position = points [i];
		return parent;
	}

	/// <summary>A pickup, hurdle or prefab: a root whose child collider carries the tag.</summary>
	public static GameObject pickup (string name, string tag)
	{
		// The tag sits on the collider child, so in OnTriggerEnter the other party is that child,
		// not the root. The box is 6 units each way and is not a trigger.
		var root = obj (name);
		box (obj (name + "_collider", root, true, tag), 6, 6, 6);
		return root;
	}

	/// <summary>A spawned pickup turns about y, its root carrying rotate as the editor holds it.</summary>
	static GameObject spinning (GameObject root)
	{
		var turn = root.AddComponent<rotate> ();
		turn.rotate_this = root;
		turn.y = 90;
		return root;
	}

	/// <summary>Sets an object at a waypoint, across the track by the lane offset.</summary>
	public static GameObject place (GameObject o, int point, float lane_offset)
	{
		// The next waypoint wraps with % childCount, so the last one (89) looks at waypoint 0.
		Transform at = path.transform.GetChild (point), next = path.transform.GetChild ((point + 1) % path.transform.childCount);
		o.transform.position = at.position;
		o.transform.LookAt (next);
		// The sideways offset is turned by the heading only, so positive offsets land to the right
		// of travel. For example, at waypoint 20, (600, 0, 0), facing +x with yaw 90, an offset of
		// 14.5 gives (600, 0, -14.5).
		o.transform.position = o.transform.position + Quaternion.Euler (0, o.transform.eulerAngles.y, 0) * new Vector3 (lane_offset, 0, 0);
		return o;
	}

	/// <summary>A traffic vehicle riding its own, slower mover, with a heavy and a harley to pick from.</summary>
	public static GameObject traffic (GameObject player, int point, float lane_offset)
	{
		var root = obj ("traffic", null, true, "Traffic");
		var mover = root.AddComponent<hoMove> ();
		mover.path = path;
		mover.speed = 25;
		mover.currentPoint = point;
		var forward = root.AddComponent<set_forward_if_crossed_by_player> ();
		forward.player = player;
		forward.waypoint_parent = path;
		var select = obj ("bikes", root).AddComponent<Select_bike> ();
		// The lane comes from this child's local x offset. The root itself is left at the origin
		// here, and its hoMove starts at the given waypoint.
		select.transform.localPosition = new Vector3 (lane_offset, 0, 0);
		select.heavy_parent = vehicle ("heavy_parent", "heavy", select.gameObject, root);
		select.harley_parent = vehicle ("harley_parent", "Fatguy", select.gameObject, root);
		return root;
	}

	static GameObject vehicle (string name, string rider, GameObject parent, GameObject mover)
	{
		var o = obj (name, parent);
		box (o, 4, 4, 8);
		// The turning script is chosen by the name string, so only the exact name harley_parent
		// gets Show_turning_harlay.
		var turning = name == "harley_parent" ? o.AddComponent<Show_turning_harlay> () : o.AddComponent<Show_turning_heavy> ();
		turning.homove_obj = mover;
		turning.turn_angle = 20;
		clips (obj (rider, o), "death", 2, "slow_run", 1);
		return o;
	}
}
