/*
 * Shows the purchase canvas on the first frame this object is active; Escape or back() hides it
 * and this object and shows prev_cat again.
 */
using UnityEngine;

public class inap_purchase : MonoBehaviour {

	public GameObject prev_cat;
	public GameObject inap_canvas_cat;

	private bool initilizer;

	private void start()
	{
		inap_canvas_cat.SetActive (true);
	}

	void Update()
	{
		if (!initilizer) {
			initilizer = true;
			start ();
		}
		if (Input.GetKeyDown(KeyCode.Escape) ) {
			back();
		}
	}

	public void back()
	{
		initilizer = false;
		inap_canvas_cat.SetActive (false);
		gameObject.SetActive (false);
		prev_cat.SetActive (true);

	}

}
