using UnityEngine;

/// <summary>
/// Leans a traffic vehicle into the bends of its own path, as player_speed_and_bend leans the
/// player.
/// </summary>
public class Show_turning_heavy : MonoBehaviour {

	public GameObject homove_obj;
	public int turn_angle;
	private hoMove hm;

	// Use this for initialization
	void Start () {
		hm = homove_obj.GetComponent<hoMove> ();
	}
	
	// Update is called once per frame
	void Update () {
		float angle = 0;
		if (hm.get_current_way_point ().transform.name == "r")
			angle = 360 - turn_angle;
		else if (hm.get_current_way_point ().transform.name == "l")
			angle = turn_angle;
		transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, Mathf.LerpAngle (transform.localEulerAngles.z, angle, 4 * Time.deltaTime));
	}
}
