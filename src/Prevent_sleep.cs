using UnityEngine;

public class Prevent_sleep : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// -1 is SleepTimeout.NeverSleep. It is set every frame so the screen never dims during
		// play.
		Screen.sleepTimeout=-1;
	}
}
