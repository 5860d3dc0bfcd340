using UnityEngine;
using UnityEngine.UI;

public class speed_text : MonoBehaviour {

	public Text speed_textfield;
	private int speed;
	private hoMove hm;

	// Use this for initialization
	void Start () {
		hm = gameObject.GetComponent<hoMove> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Truncated toward zero before display, so 59.9 shows as 59.
		speed = (int)hm.speed;
		speed_textfield.text = string.Empty + speed;
	}
}
