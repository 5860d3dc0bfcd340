using UnityEngine;

public class Prevent_sleep : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// It is set every frame so the screen never dims during play.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
	}
}
