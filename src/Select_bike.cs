using UnityEngine;

/// <summary>
/// On a traffic vehicle: shows either the heavy or the harley, and sets the shown one riding again
/// after the player knocked it over.
/// </summary>
public class Select_bike : MonoBehaviour {

	public GameObject heavy_parent;
	public GameObject harley_parent;
	private GameObject shown;
	private GameObject rider;

	// Use this for initialization
	void Start () {
		bool is_heavy = Random.Range (0, 2) == 0;
		heavy_parent.SetActive (is_heavy);
		harley_parent.SetActive (!is_heavy);
		shown = is_heavy ? heavy_parent : harley_parent;
		rider = shown.transform.FindChild (is_heavy ? "heavy" : "Fatguy").gameObject;
	}

	public void invoked_func(){
		CancelInvoke ("ride_again");
		Invoke ("ride_again", rider.GetComponent<Animation> () ["death"].length);
	}

	void ride_again(){
		shown.GetComponent<Show_turning_heavy> ().enabled = true;
		shown.transform.localEulerAngles = Vector3.zero;
		rider.GetComponent<Animation> ().Play ("slow_run");
	}
}
