using UnityEngine;

/// <summary>
/// Plays the engine loop, one-shot action clips and gameplay music, all muted when the "Sound" pref
/// is nonzero.
/// </summary>
public class sounds : MonoBehaviour {

	public GameObject player;
	public GameObject Engine_sound_obj;
	private AudioSource Engine_sound;
	private hoMove hm;
	private int pitch_divisor;
	private bool sound_down_flag;
	public GameObject action_sound;
	private AudioSource action_source;
	public AudioClip[] clip;
	public GameObject game_play_sound;
	private AudioSource game_play_source;
	public AudioClip[] game_play_clip;

	// Use this for initialization
	void Start () {
		pitch_divisor = 40;
		sound_down_flag = false;
		Engine_sound = Engine_sound_obj.GetComponent<AudioSource> ();
		hm = player.GetComponent<hoMove>();
		if (PlayerPrefs.GetInt("Sound", 0) == 0) {
			Engine_sound.Play ();
		}
		action_source = action_sound.GetComponent<AudioSource> ();
		game_play_source = game_play_sound.GetComponent<AudioSource> ();
		Invoke ("play_intro_sound", 1.0f);
	}

	void play_intro_sound(){
		play_game_play_sound(0);
	}

	// Update is called once per frame
	void Update () {
		play_engine_sound ();
	}

	private void play_engine_sound(){
		// pitch_divisor maps speed to pitch; it moves in steps of 15 to keep pitch within a band,
		// like gear changes.
		Engine_sound.pitch = hm.speed / pitch_divisor;
		// For example, speed 100 over 40 gives 2.5, so pitch_divisor becomes 55 and pitch drops to
		// about 1.82 the next frame.
		if (Engine_sound.pitch > 2.25f) {
			sound_down_flag = true;
			pitch_divisor += 15;
		} else if (Engine_sound.pitch < 1.5f && sound_down_flag && pitch_divisor >= 55) {
			pitch_divisor -= 15;
		}
	}
	public void play_action_sound(int i){
		action_source.clip = clip [i];
		// A clip already playing is not interrupted, but the new clip is set anyway.
		if (PlayerPrefs.GetInt ("Sound", 0) == 0 && !action_source.isPlaying) {
			action_source.Play ();
		}
	}
	public void play_game_play_sound(int i){
		game_play_source.clip = game_play_clip [i];
		if (PlayerPrefs.GetInt ("Sound", 0) == 0 && !game_play_source.isPlaying) {
			game_play_source.Play ();
		}
	}
}
