/*
 * After timer seconds, shows the track-over object and, one time in three, the revive object as
 * well.
 */
using UnityEngine;

public class activate_trackover_obj : MonoBehaviour {

	public int timer;
	public GameObject track_over;
	public GameObject revive_obj;

	// Use this for initialization
	void Start () {
		Invoke ("active_track_over", timer);
	}

	void active_track_over(){
		track_over.SetActive (true);
		int num = Random.Range (0, 3);
		if (num == 0) {
			revive_obj.SetActive (true);
		}
	}
}
