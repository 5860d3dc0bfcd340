/*
 * Spawns revive pickups 20 to 40 waypoints ahead of the player, in one of three lanes. The first
 * spawn comes after five seconds, and each gen call schedules the next one.
 */
using UnityEngine;

public class revive_chance : MonoBehaviour {

	public GameObject prefeb;
	public GameObject waypoint_parent;
	public GameObject player;
	private GameObject obj;
	private Transform pos;
	private float z_pos;
	private int timer;

	// Use this for initialization
	void Start () {
		timer = 5;
		Invoke ("gen", timer);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void gen(){
		int num = player.GetComponent<hoMove> ().currentPoint;
		num += Random.Range (20, 41);
		num %= waypoint_parent.transform.childCount;
		pos = waypoint_parent.transform.GetChild (num).transform;

		num = Random.Range (0, 3);
		if (num == 0) 
			z_pos = -14.5f;
		else if (num == 1)
			z_pos = 0;
		else
			z_pos = 14.5f;

		obj = Instantiate (prefeb);
		obj.transform.position = new Vector3 (pos.transform.position.x, pos.transform.position.y+ 1.0f, pos.transform.position.z - z_pos);
		obj.transform.eulerAngles = Vector3.zero;
		// Later spawns come every 70 to 119 seconds, because integer Random.Range leaves out 120.
		timer = Random.Range (70, 120);
		Invoke ("gen", timer);
	}
}
