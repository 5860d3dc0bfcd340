/*
 * Reads single-finger swipes to move the player between three lanes and to switch for a while into
 * boost or slow motion. Horizontal swipes set a target lane offset in move_pos, and swape_player
 * slides the transform toward it at step units per second. Vertical swipes spend a stored charge
 * to change Time.timeScale and player_speed_and_bend's straight speed, until move_normal restores
 * both. Update also drains the motion_timer fill and eases the camera-follow object toward a
 * position chosen by the current mode. The public button methods change lanes without touch input.
 */
using UnityEngine;
using UnityEngine.UI;

public class swipe : MonoBehaviour {

	public float swape_distt;
	private Vector2 start_point;
	private Vector2 end_point;
	private Vector2 current_swipe_dir;
	private bool move;
	private float move_pos;
	private bool move_towards;
	public int step;
	private bool wait_for_touch_again;
	public int turn_angle;
	public GameObject cam_follow;
	public int track_num;
	public GameObject rotation_obj;
	public Image motion_timer;
	private int motion_type;
	private bool in_normal_state;
	private float motion_disturbed_at;
	private float timescale_from;
	private float timer_speed;
	public GameObject speed_up_down_panel;
	private bool can_get_new_state;
	public Vector3 cam_new_position;

	// Use this for initialization
	void Start () {
		move = false;
		move_pos = 0;

		// Slide speed grows by 5 for each saved Player value from 2 to 5; any other value gives
		// 30.
		if (PlayerPrefs.GetInt ("Player", 0) == 5) {
			step = 50;
		}else if(PlayerPrefs.GetInt ("Player", 0) == 4) {
			step = 45;
		}else if(PlayerPrefs.GetInt ("Player", 0) == 3) {
			step = 40;
		}else if(PlayerPrefs.GetInt ("Player", 0) == 2) {
			step = 35;
		}
		else
			step = 30;
		wait_for_touch_again = false;
		cam_follow = GameObject.FindWithTag ("Cam_follow");
		track_num = 2;
		motion_type = 0;
		in_normal_state = true;
		cam_new_position = new Vector3 (0, 0, 2.5f);
		can_get_new_state = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touches.Length > 0) {
			Touch t = Input.GetTouch (0);
			if (t.phase == TouchPhase.Began) {
				start_point = new Vector2 (t.position.x, t.position.y);
			}
			if (t.phase == TouchPhase.Moved) {
				end_point = new Vector2 (t.position.x, t.position.y);
				current_swipe_dir = end_point - start_point;
				// A swipe is recognized while the finger is still moving, once it is farther than
				// swape_distt from where the touch began. The axis with the larger travel decides
				// between a lane change and a motion change.
				if (current_swipe_dir.magnitude > swape_distt) {
					if (Mathf.Abs (end_point.x - start_point.x) > Mathf.Abs (end_point.y - start_point.y)) {
						// wait_for_touch_again blocks further lane changes until the current slide
						// ends in swape_player.
						if (!wait_for_touch_again) {
							if (end_point.x > start_point.x) {
								move_right ();
							} else {
								move_left ();
							}
						}
					} else {
						// Allows one vertical action per touch. The flag resets only on a frame
						// with no touches.
						if (can_get_new_state) {
							can_get_new_state = false;
							if (end_point.y > start_point.y) {
								// motion_type holds -1 for slow, 0 for normal and 1 for boost.
								// Swiping up from slow returns to 0 and calls move_normal at once,
								// cancelling the timed return. Swiping up from normal tries a
								// boost, and swiping up while boosted does nothing.
								if (motion_type < 1) {
									motion_type++;
								}
								if (motion_type == 0) {
									CancelInvoke ("move_normal");
									move_normal ();
								} else if (in_normal_state) {
									// Each boost or slow use costs one stored charge, taken only from
									// normal speed; with none left nothing changes.
									if (PlayerPrefs.GetInt ("boost_motion", 0) > 0) {
										PlayerPrefs.SetInt ("boost_motion", PlayerPrefs.GetInt ("boost_motion", 0) - 1);
										move_fast ();
									} else {
										// Without a charge, motion_type falls back to 0 so the
										// next swipe starts from normal.
										motion_type = 0;
									}
								}
							} else {
								if (motion_type > -1) {
									motion_type--;
								}
								if (motion_type == 0) {
									CancelInvoke ("move_normal");
									move_normal ();
								} else if (in_normal_state) {
									if (PlayerPrefs.GetInt ("slow_motion", 0) > 0) {
										PlayerPrefs.SetInt ("slow_motion", PlayerPrefs.GetInt ("slow_motion", 0) - 1);
										move_slow ();
									} else {
										motion_type = 0;
									}
								}
							}
						}
					}

				}
			}
		} else {
			can_get_new_state = true;
		}
			
		if (move) {
			swape_player ();
		}

		if (!in_normal_state) {
			// The fill falls from 1 to 0 over timer_speed real seconds. Invoke counts scaled time,
			// so boost's 5 s at timeScale 2 and slow's 2.5 s at 0.5 last 2.5 and 5 real seconds,
			// matching timer_speed.
			motion_timer.fillAmount = MapInterval (Time.realtimeSinceStartup, motion_disturbed_at, motion_disturbed_at + timer_speed, 1, 0);
		} else if (motion_timer.fillAmount != 0) {
			motion_timer.fillAmount = 0;
		}
		// Each frame the camera-follow object moves a Time.deltaTime fraction of the way to
		// cam_new_position. Under boost, deltaTime is scaled up, so it catches up faster.
		cam_follow.transform.localPosition = new Vector3 (Mathf.Lerp (cam_follow.transform.localPosition.x, cam_new_position.x, Time.deltaTime), Mathf.Lerp (cam_follow.transform.localPosition.y, cam_new_position.y, Time.deltaTime), Mathf.Lerp (cam_follow.transform.localPosition.z, cam_new_position.z, Time.deltaTime));
	}

	void move_left(){
		// move_pos is the target x and is kept to -14.5, 0 or 14.5. A move past the edge is
		// undone: -14.5 - 14.5 = -29 fails the check and goes back to -14.5, leaving track_num
		// unchanged.
		move_pos -= 14.5f;
		if (move_pos >= -14.5f) {
			wait_for_touch_again = true;
			move = true;
			move_towards = false;
			track_num--;
		} else {
			move = false;
			move_pos += 14.5f;
		}
	}

	void move_right(){
		move_pos += 14.5f;
		if (move_pos <= 14.5f) {
			wait_for_touch_again = true;
			move = true;
			move_towards = true;
			track_num++;
		} else {
			move = false;
			move_pos -= 14.5f;
		}
	}

	void move_fast(){
		if(in_normal_state){
			in_normal_state = false;
			// Only takes effect from normal state. move_fast and move_slow each cancel any pending
			// move_normal before scheduling their own.
			Time.timeScale = 2f;
			timescale_from = 2f;
			cam_new_position = new Vector3(0, 5, -5);
			motion_disturbed_at = Time.realtimeSinceStartup;
			CancelInvoke ("move_normal");
			Invoke ("move_normal", 5.0f);
			timer_speed = 2.5f;
			speed_up_down_panel.GetComponent<panel_color> ().assign_color (new Color (1f, 0.75f, 0.20f));
			speed_up_down_panel.GetComponent<panel_color> ().lock_transparent ();
			gameObject.GetComponent<player_speed_and_bend>().boost_up();
		}
	}

	void move_normal(){
		in_normal_state = true;
		motion_type = 0;
		gameObject.GetComponent<player_speed_and_bend>().normal();
		Time.timeScale = 1;
		cam_new_position = new Vector3(0, 0, 2.5f);
		speed_up_down_panel.GetComponent<panel_color>().make_transparent();
	}

	void move_slow(){
		if (in_normal_state) {
			in_normal_state = false;
			Time.timeScale = 0.5f;
			timescale_from = 0.5f;
			cam_new_position = new Vector3(0, -0.15f, 5);
			speed_up_down_panel.GetComponent<panel_color> ().assign_color (new Color (0.2f, 0.28f, 1f));
			speed_up_down_panel.GetComponent<panel_color>().lock_transparent();
			motion_disturbed_at = Time.realtimeSinceStartup;
			CancelInvoke ("move_normal");
			Invoke ("move_normal", 2.5f);
			timer_speed = 5;
			gameObject.GetComponent<player_speed_and_bend>().slow();
		}
	}

	/// <summary>
	/// Same as move_left but never sets wait_for_touch_again, so a button press can retarget a
	/// slide already in progress.
	/// </summary>
	public void move_left_btn(){
		move_pos -= 14.5f;
		if (move_pos >= -14.5f) {
			move = true;
			move_towards = false;
			track_num--;
		} else {
			move = false;
			move_pos += 14.5f;
		}
	}

	public void move_right_btn(){
		move_pos += 14.5f;
		if (move_pos <= 14.5f) {
			move = true;
			move_towards = true;
			track_num++;
		} else {
			move = false;
			move_pos -= 14.5f;
		}
	}

	void swape_player(){
		if (move_towards) {
			// The slide ends once x is within 0.5 of move_pos on the approaching side; x is not
			// set to move_pos. The tilt is applied only when player_speed_and_bend is not leaning
			// for a turn.
			if(transform.localPosition.x < (move_pos - 0.5f)){
				if(!gameObject.GetComponent<player_speed_and_bend> ().at_turn){
					rotation_obj.transform.localEulerAngles = new Vector3 (rotation_obj.transform.localEulerAngles.x,rotation_obj.transform.localEulerAngles.y,Mathf.LerpAngle((rotation_obj.transform.localEulerAngles.z), (315.0f), (4 * Time.deltaTime)));
				}
				transform.localPosition = new Vector3(transform.localPosition.x + (step * Time.deltaTime), transform.localPosition.y, transform.localPosition.z);
			}
			else{
				move = false;
				wait_for_touch_again = false;
			}
		} else {
			if(transform.localPosition.x > (move_pos + 0.5f)){
				if(!gameObject.GetComponent<player_speed_and_bend> ().at_turn){
					rotation_obj.transform.localEulerAngles = new Vector3 (rotation_obj.transform.localEulerAngles.x,rotation_obj.transform.localEulerAngles.y,Mathf.LerpAngle((rotation_obj.transform.localEulerAngles.z), (045.0f), (4 * Time.deltaTime)));
				}
				transform.localPosition = new Vector3(transform.localPosition.x - (step * Time.deltaTime), transform.localPosition.y, transform.localPosition.z);
			}
			else{
				move = false;
				wait_for_touch_again = false;
			}
		}
	}

	float MapInterval(float val, float srcMin, float srcMax, float dstMin, float dstMax)
	{
		if (val >= srcMax){
			return dstMax;
		}
		if (val <= srcMin) {
			return dstMin; 
		}
		// Linear map clamped at both ends: val halfway between srcMin and srcMax, mapped to the
		// range 1 to 0, gives 0.5. When srcMin equals srcMax, an earlier return always fires, so
		// the division is never reached.
		return dstMin + (val - srcMin) / (srcMax - srcMin) * (dstMax - dstMin);
	}
}
