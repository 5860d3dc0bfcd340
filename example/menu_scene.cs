/*
 * Builds the menu scene. Four screen roots (start, bike picker, level picker and store) are
 * created inactive, so none of their scripts wakes until its root is switched on, and they are
 * handed to menu_initializer. Each screen's script is added to its root and given its neighbours
 * as next_bg and prev_bg, forming the chain start, picker, levels, with the store reached from the
 * picker and back. The buttons are bound to those scripts' methods.
 */
using UnityEngine;
using UnityEngine.UI;
using static scene_parts;

/// <summary>
/// The "menu" scene as the editor would hold it: the start screen, the bike picker, the store and
/// the level screen, with the scripts' fields wired.
/// </summary>
public static class menu_scene
{
	public static void build ()
	{
		var initializer = obj ("menu_initializer").AddComponent<menu_initializer> ();
		var start_bg = obj ("start_bg", null, false);
		var model_bg = obj ("model_selection_bg", null, false);
		var level_bg = obj ("level_selection_bg", null, false);
		var inap_bg = obj ("inap_bg", null, false);
		initializer.start_bg = start_bg;
		initializer.model_selection_bg = model_bg;
		initializer.level_selection_bg = level_bg;
		obj ("admob").AddComponent<AdmobInterstitial> ();

		// The start screen.
		var start = start_bg.AddComponent<menu_start> ();
		start_bg.AddComponent<GUITexture> ();
		start.Start_bg = start_bg;
		start.Start_cat = obj ("Start_cat", start_bg, false);
		start.next_bg = model_bg;
		// The quit dialog is its own inactive root, reached as the start screen's prev_bg.
		start.prev_bg = obj ("exit_bg", null, false);
		start.prev_cat = obj ("exit_cat", start.prev_bg, false);
		text ("exit_question", start.prev_cat, "Quit the game?");
		button ("yes", start.prev_cat, start.quit_yes);
		button ("no", start.prev_cat, start.quit_no);
		button ("play", start.Start_cat, start.move_to_next);
		button ("settings", start.Start_cat, start.settings);
		button ("music", start.Start_cat, start.music);
		button ("sound", start.Start_cat, start.sound);
		button ("share", start.Start_cat, start.share);
		button ("more", start.Start_cat, start.more);
		start.settings_panel = obj ("settings_panel", start_bg);
		clips (start.settings_panel, "settings_pallet", 0.5f);
		start.music_on = text ("music_on", start.settings_panel, "Music on").gameObject;
		start.music_off = text ("music_off", start.settings_panel, "Music off").gameObject;
		start.sound_on = text ("sound_on", start.settings_panel, "Sound on").gameObject;
		start.sound_off = text ("sound_off", start.settings_panel, "Sound off").gameObject;
		// Five intro bikes, each with its own texture arrays. Bike i + 1 gets a ride clip of 4 + i
		// seconds, from 4 for the first to 8 for the fifth, and ride_clip names that clip.
		start.bikes = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			var bike = obj ("menu_bike_" + (i + 1), start_bg, false);
			var show = bike.AddComponent<set_texture_of_bike_and_deactive_when_anim_complete> ();
			show.bike_texture = textures ("bike", 5);
			show.biker_texture = textures ("biker", 5);
			show.ride_clip = "ride";
			audio (bike, "bike_engine", 3);
			clips (bike, "ride", 4 + i);
			bike_and_rider (obj ("heavy_menu", bike));
			start.bikes [i] = bike;
		}
		start.music_obj = obj ("music_obj");
		audio (start.music_obj, "menu_music", 120);

		// The bike picker.
		var picker = model_bg.AddComponent<model_selection> ();
		var cat = obj ("model_selection_cat", model_bg, false);
		picker.Model_selection_bg = model_bg;
		picker.Model_selection_cat = cat;
		picker.inap_bg = inap_bg;
		picker.next_bg = level_bg;
		picker.prev_bg = start_bg;
		picker.score = text ("score", cat);
		picker.bikes = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			var bike = obj ("bike_" + (i + 1), model_bg, false);
			clips (bike, "move_right_to_center", 1, "move_center_to_left", 1);
			audio (bike, "bike_engine", 3);
			clips (bike_and_rider (obj ("heavy_menu", bike)), "start", 3);
			picker.bikes [i] = bike;
		}
		picker.bikes_texture = textures ("bike", 5);
		picker.biker_texture = textures ("biker", 5);
		picker.bike_panel = obj ("bike_panel", cat);
		image ("Image", picker.bike_panel);
		picker.bikes_panel_sprites = new Sprite[5];
		for (int i = 0; i < 5; i++)
			picker.bikes_panel_sprites [i] = new Sprite { name = "bike_panel_" + (i + 1) };
		picker.next_bike_btn = button ("next_bike", cat, picker.next_bike).gameObject;
		picker.prev_bike_btn = button ("prev_bike", cat, picker.prev_bike).gameObject;
		picker.play_btn = button ("play", cat, picker.next).gameObject;
		button ("back", cat, picker.back);
		picker.lock_panel = obj ("lock_panel", cat);
		picker.purchase_txt = text ("price", picker.lock_panel);
		button ("buy", picker.lock_panel, picker.Purchase);
		picker.inap_dia = obj ("inap_dia", cat);
		text ("store_question", picker.inap_dia, "Not enough score: visit the store?");
		button ("yes", picker.inap_dia, picker.inap_call_func);
		button ("no", picker.inap_dia, picker.cancel_inap);
		picker.message = text ("message", cat);

		// The store.
		var store = inap_bg.AddComponent<inap_purchase> ();
		store.prev_cat = model_bg;
		store.inap_canvas_cat = obj ("inap_cat", inap_bg, false);
		text ("store", store.inap_canvas_cat, "Store");
		button ("back", store.inap_canvas_cat, store.back);

		// The level screen.
		var levels = level_bg.AddComponent<level_selection> ();
		levels.level_selection_cat = obj ("level_selection_cat", level_bg, false);
		levels.prev_bg = model_bg;
		// Two levels, matching the level_1 and level_2 scenes that game.start registers.
		levels.locks = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// n is copied on each pass so each lambda keeps its own level: level_1 calls
			// play_level (1) and level_2 calls play_level (2). Capturing i instead would give both
			// the value 2 left after the loop.
			int n = i + 1;
			button ("level_" + n, levels.level_selection_cat, () => levels.play_level (n));
			levels.locks [i] = text ("lock_" + n, levels.level_selection_cat, "Locked").gameObject;
		}
		button ("back", levels.level_selection_cat, levels.back);
	}
}
