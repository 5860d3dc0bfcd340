/*
 * Eases this object's local yaw toward a set angle each frame. The angle depends on the name of
 * the waypoint hoMove reports for the camera: 45° for "r", 315° for "l" and 0 for any other name.
 */
using UnityEngine;

public class move_camfollow_at_turn : MonoBehaviour {

	public GameObject homove_obj;
	private GameObject way_point;
	private hoMove hm;
	

	
	public int rotate_angle_r ;
	public int rotate_angle_l;
	private int lerp_rate;

	// Use this for initialization
	void Start () {
	
		hm = homove_obj.transform.GetComponent<hoMove>();
		// 315 is the same heading as -45, and LerpAngle takes the shorter way round, so easing
		// from 0 to 315 turns 45° one way and never 315° the other.
		rotate_angle_r = 45;
		rotate_angle_l = 315;
		// At 60 fps a lerp_rate of 3 covers 5% of the remaining angle each frame.
		lerp_rate=3;
	}
	
	// Update is called once per frame
	void Update () {
	


		way_point = hm.get_way_point_for_cam();

		if(way_point.transform.name=="r")
		{
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,
			                                         Mathf.LerpAngle(transform.localEulerAngles.y,rotate_angle_r,
			                                     lerp_rate * Time.deltaTime),transform.localEulerAngles.z);
		}
		else if(way_point.transform.name=="l")
		{
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,
			                                         Mathf.LerpAngle(transform.localEulerAngles.y,rotate_angle_l,
			                                     lerp_rate * Time.deltaTime),transform.localEulerAngles.z);
		}
		else
		{
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,
			                                         Mathf.LerpAngle(transform.localEulerAngles.y,0,
			                                     lerp_rate * Time.deltaTime),transform.localEulerAngles.z);
		}

	}


}
