using UnityEngine;

/// <summary>
/// On a traffic vehicle: once the player has ridden past it, counts it, pays 100 score and sets it
/// 20 to 40 waypoints ahead of the player in a random lane.
/// </summary>
public class set_forward_if_crossed_by_player : MonoBehaviour {

	public static int vehicle_crossed;
	public GameObject player;
	public GameObject waypoint_parent;
	private hoMove hm;
	private hoMove player_hm;

	// Use this for initialization
	void Start () {
		hm = GetComponent<hoMove> ();
		player_hm = player.GetComponent<hoMove> ();
	}
	
	// Update is called once per frame
	void Update () {
		int count = waypoint_parent.transform.childCount;
		// Waypoints from the player to the vehicle; more than half the loop means it is behind.
		if ((hm.currentPoint - player_hm.currentPoint + count) % count > count / 2) {
			vehicle_crossed++;
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) + 100);
			int num = player_hm.currentPoint;
			num += Random.Range (20, 41);
			num %= count;
			hm.currentPoint = num;
			transform.position = waypoint_parent.transform.GetChild (num).position;
			// A random lane: -14.5, 0 or 14.5 across the track.
			Transform lane = transform.GetChild (0);
			lane.localPosition = new Vector3 ((Random.Range (0, 3) - 1) * 14.5f, lane.localPosition.y, lane.localPosition.z);
		}
	}
}
