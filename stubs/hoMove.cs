// Stand-in for the waypoint mover plug-in: moves its object along a closed path of waypoints.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves along the children of path, in order and round again, at speed units a second, facing the
/// waypoint ahead. currentPoint is the last waypoint reached; the messages set for a waypoint are
/// broadcast when it is reached.
/// </summary>
public class hoMove : MonoBehaviour
{
	public GameObject path;
	public float speed;
	public int currentPoint;
	public Dictionary<int, string[]> messages = new Dictionary<int, string[]> ();

	void Start ()
	{
		transform.position = path.transform.GetChild (currentPoint).position;
		transform.LookAt (get_current_way_point ().transform);
	}

	void Update ()
	{
		float step = speed * Time.deltaTime;
		while (step > 0) {
			Transform target = get_current_way_point ().transform;
			Vector3 to = target.position - transform.position;
			float distance = to.magnitude;
			if (distance > step) {
				transform.position = transform.position + to * (step / distance);
				return;
			}
			step -= distance;
			transform.position = target.position;
			currentPoint = (currentPoint + 1) % path.transform.childCount;
			transform.LookAt (get_current_way_point ().transform);
			string[] names;
			if (messages.TryGetValue (currentPoint, out names))
				foreach (string name in names)
					gameObject.BroadcastMessage (name);
		}
	}

	public void ChangeSpeed (float value)
	{
		speed = value;
	}

	/// <summary>The waypoint it heads for.</summary>
	public GameObject get_current_way_point ()
	{
		return path.transform.GetChild ((currentPoint + 1) % path.transform.childCount).gameObject;
	}

	/// <summary>The waypoint after the one it heads for.</summary>
	public GameObject get_way_point_for_cam ()
	{
		return path.transform.GetChild ((currentPoint + 2) % path.transform.childCount).gameObject;
	}
}
