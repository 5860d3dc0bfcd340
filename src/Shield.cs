/*
 * Spawns shield pickups on the track ahead of the player again and again. Start schedules the
 * first spawn after a random delay, and each gen_shield call places one shield and then schedules
 * the next call.
 */
using UnityEngine;

public class Shield : MonoBehaviour {

	public GameObject waypoint_parent;
	private GameObject obj;
	public GameObject shield_prefeb;
	private int timer;
	private float z_pos;
	private Transform pos;
	public GameObject player;
	public int min_time;
	public int max_time;

	// Use this for initialization
	void Start () {
		timer = Random.Range (min_time, max_time);
		Invoke ("gen_shield", timer);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void gen_shield(){
		int num = player.GetComponent<hoMove> ().currentPoint;
		num += Random.Range (20, 41);
		// Integer Random.Range leaves out its upper bound, so the target is 20 to 40 waypoints
		// ahead. The modulo wraps past the last child: on 100 waypoints, point 90 plus 30 gives
		// index 20.
		num %= waypoint_parent.transform.childCount;
		pos = waypoint_parent.transform.GetChild (num).transform;
		num = Random.Range (0, 3);
		// Picks one of three equally likely lane offsets, and subtracts the offset from the
		// waypoint's z.
		if (num == 0) 
			z_pos = -14.5f;
		else if (num == 1)
			z_pos = 0;
		else
			z_pos = 14.5f;
		obj = Instantiate (shield_prefeb);
		obj.transform.position = new Vector3 (pos.transform.position.x, pos.transform.position.y + 3.0f, pos.transform.position.z - z_pos);
		obj.transform.eulerAngles = pos.eulerAngles;
		timer = Random.Range (min_time, max_time);
		Invoke ("gen_shield", timer);
	}
}
