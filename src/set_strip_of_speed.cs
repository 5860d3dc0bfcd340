/*
 * Converts a reference object's world position to screen coordinates, prints the point, and moves
 * this UI element's anchored position to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class set_strip_of_speed : MonoBehaviour {

	private Vector2 pos;
	public GameObject reff;
	
	// Use this for initialization
	void Start () {
	
	}

	void update(){
		pos = Camera.main.WorldToScreenPoint (reff.transform.position);
		print (pos);
		gameObject.GetComponent<RectTransform> ().anchoredPosition = pos;
	}
}
