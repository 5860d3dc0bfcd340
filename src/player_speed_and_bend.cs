/*
 * Sets the player's speed and body tilt each frame through hoMove, according to a four-way state.
 * While alive it reads the current waypoint: waypoints named "r" or "l" mark turns, where speed
 * eases toward turn_speed and rotation_obj leans. Elsewhere speed eases back toward
 * straight_speed. The death, lap_complete and out_of_fuel states brake to zero and then, once,
 * trigger the retrieve panel or the race-over animation. Other components switch the state through
 * the public methods, which also turn swipe input on or off.
 */
using UnityEngine;

public class player_speed_and_bend : MonoBehaviour {

	private GameObject way_point;
	public GameObject player_homove_parent;
	private hoMove hm;
	private float current_speed;
	public int turn_angle;
	public bool at_turn;
	public state current_state;
	public int turn_speed;
	public int straight_speed;
	public int turn_reduction;
	public int acceleration;
	public GameObject rotation_obj;
	public GameObject cam_follow;
	private int straight_speed_bef_boost;
	public bool second_lev;
	public Light brakeLight;

	public enum state{
		alive,
		death,
		lap_complete,
		out_of_fuel
	};

	// Use this for initialization
	void Start () {
		hm = player_homove_parent.transform.GetComponent<hoMove> ();
		current_state = state.alive;
		cam_follow = GameObject.FindWithTag ("Cam_follow");
	}
	
	// Update is called once per frame
	void Update () {
		if (current_state == state.alive) { //if alive
			way_point = hm.get_current_way_point ();
			if(way_point.transform.name == "r") { //if turn is next
				at_turn = true;
				current_speed = hm.speed;
				// Above turn_speed it brakes at turn_reduction per second, and at or below it
				// accelerates. Speed therefore hovers around turn_speed instead of settling on it.
				if(current_speed > turn_speed){
					current_speed -= turn_reduction * Time.deltaTime;
				}
				else{
					current_speed += acceleration * Time.deltaTime;
				}
				hm.ChangeSpeed(current_speed);
				// A lean target of 360 - turn_angle equals -turn_angle. LerpAngle takes the short
				// way across 0/360, so the right lean mirrors the left one.
				rotation_obj.transform.localEulerAngles = new Vector3 (rotation_obj.transform.localEulerAngles.x,Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.y, 0, 3 * Time.deltaTime),Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.z, 360 - turn_angle, 4 * Time.deltaTime));///for right
			}
			else if(way_point.transform.name == "l") { //if turn is next
				at_turn = true; 
				current_speed = hm.speed;
				if(current_speed > turn_speed){
					current_speed -= turn_reduction * Time.deltaTime;
				}
				else{
					current_speed += acceleration * Time.deltaTime;
				}
				hm.ChangeSpeed(current_speed);
				rotation_obj.transform.localEulerAngles = new Vector3 (rotation_obj.transform.localEulerAngles.x,Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.y, 0, 3 * Time.deltaTime),Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.z, turn_angle, 4 * Time.deltaTime));//for left
			}
			else{
				at_turn = false;
				current_speed = hm.speed;
				// Straight sections leave a 5-unit band above straight_speed untouched. With
				// straight_speed 100, any speed from 100 to 105 stays as it is.
				if(current_speed < straight_speed){
					current_speed += acceleration * Time.deltaTime;
				}
				else if(current_speed > straight_speed + 5){
					current_speed -= turn_reduction * Time.deltaTime;
				}
				hm.ChangeSpeed(current_speed);
				rotation_obj.transform.localEulerAngles = new Vector3 (rotation_obj.transform.localEulerAngles.x,Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.y, 0, 3 * Time.deltaTime),Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.z, 0, 3 * Time.deltaTime));
			}
		}
		else if (current_state == state.death) {
			rotation_obj.transform.localEulerAngles = new Vector3 (rotation_obj.transform.localEulerAngles.x,Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.y, 0, 3 * Time.deltaTime),Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.z, 0, 3 * Time.deltaTime));
			// This assignment overwrites the lerp just above, so the body snaps level during
			// death.
			rotation_obj.transform.localEulerAngles = Vector3.zero;
			// Death does not reload hm.speed; it brakes at 40 per second from the last stored
			// current_speed.
			if(current_speed > 0){
				current_speed -= 40 * Time.deltaTime;
			}
			else if(current_speed != 0){
				current_speed = 0;
				GameObject.Find("Canvas handler").GetComponent<handle_canvas_while_playing>().show_retrive_pallet(string.Empty);
				gameObject.GetComponent<colission>().play_retrive_anim();
			}
			hm.ChangeSpeed(current_speed);
		}
		else if(current_state == state.lap_complete){
			current_speed = hm.speed;
			rotation_obj.transform.localEulerAngles = new Vector3 (rotation_obj.transform.localEulerAngles.x,Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.y, 0, 3 * Time.deltaTime),Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.z, 0, 3 * Time.deltaTime));
			if(current_speed > 0){
				current_speed -= 30 * Time.deltaTime;
			}
			else if(current_speed != 0){
				current_speed = 0;
				gameObject.GetComponent<play_animations>().race_over_anim();
			}
			hm.ChangeSpeed(current_speed);
		}
		else if(current_state == state.out_of_fuel){
			// Sets the collision component's death flag on every frame while the player is out of
			// fuel.
			gameObject.GetComponent<colission>().death = true;
			current_speed = hm.speed;
			rotation_obj.transform.localEulerAngles = new Vector3 (rotation_obj.transform.localEulerAngles.x,Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.y, 0, 3 * Time.deltaTime),Mathf.LerpAngle (rotation_obj.transform.localEulerAngles.z, 0, 3 * Time.deltaTime));
			if(current_speed > 0){
				current_speed -= 30 * Time.deltaTime;
			}
			else if(current_speed != 0){
				current_speed = 0;
				GameObject.Find("Canvas handler").GetComponent<handle_canvas_while_playing>().show_retrive_pallet("Out Of Fuel");
				gameObject.GetComponent<colission>().play_retrive_anim();
			}
			hm.ChangeSpeed(current_speed);
		}
	}

	/// <summary>
	/// Re-enables swipe input and resumes alive-state driving. The canvas handler is looked up by
	/// object name on each call.
	/// </summary>
	public void alive_again(){
		gameObject.GetComponent<swipe>().enabled = true;
		current_state = state.alive;
		GameObject.Find ("Canvas handler").GetComponent<handle_canvas_while_playing> ().activate_play_mode ();
	}
	public void death(){
		gameObject.GetComponent<swipe>().enabled = false;
		current_state = state.death;
	}

	public void lap_complete(){
		gameObject.GetComponent<swipe>().enabled = false;
		// A death in progress keeps priority, so a lap finished while crashing still brakes as a
		// death. The camera changes below happen either way.
		if(current_state != state.death){
			current_state = state.lap_complete;
		}
		gameObject.GetComponent<colission>().lap_complete_flag = true;
		cam_follow.GetComponent<move_camfollow_at_turn> ().enabled = false;
		cam_follow.transform.localEulerAngles = new Vector3 (0, 90, 0);
	}

	public void lap_complete_animate_cam_follow(){
		if (current_state != state.death) {
			cam_follow.GetComponent<random_anim_at_start> ().lap_complete_anim ();
		}
	}

	public void out_of_fuel(){
		gameObject.GetComponent<swipe>().enabled = false;
		current_state = state.out_of_fuel;
	}

	public void boost_up(){
		// Saves the current straight speed before adding 60, and normal restores it. For example,
		// 100 becomes 160 and then returns to 100.
		straight_speed_bef_boost = straight_speed;
		straight_speed += 60;
	}

	public void normal(){
		straight_speed = straight_speed_bef_boost;
	}

	public void slow(){
		straight_speed_bef_boost = straight_speed;
		// Mirrors boost_up: a straight speed of 100 becomes 40 until normal is called.
		straight_speed -= 60;

	}
}
