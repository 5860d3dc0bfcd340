/*
 * Makes this object trail player_homove_parent smoothly, moving its rotation and position a
 * fraction of the way toward the target every frame.
 */
using UnityEngine;

public class follow_homove_obj : MonoBehaviour 
{
	public GameObject player_homove_parent;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The blend factor is rate times deltaTime: at 60 fps yaw closes about 3% of the gap per
		// frame, pitch and roll 5% and position 8%, and LerpAngle takes the short way across
		// 0/360.
		transform.eulerAngles = new Vector3(Mathf.LerpAngle(transform.eulerAngles.x,player_homove_parent.transform.eulerAngles.x,3f*Time.deltaTime),Mathf.LerpAngle(transform.eulerAngles.y,player_homove_parent.transform.eulerAngles.y,2f*Time.deltaTime),Mathf.LerpAngle(transform.eulerAngles.z,player_homove_parent.transform.eulerAngles.z,3f*Time.deltaTime));
		
		transform.position = new Vector3(Mathf.Lerp(transform.position.x,player_homove_parent.transform.position.x,5f*Time.deltaTime),Mathf.Lerp(transform.position.y,player_homove_parent.transform.position.y,5f*Time.deltaTime),Mathf.Lerp(transform.position.z,player_homove_parent.transform.position.z,5f*Time.deltaTime));
			
		
	}
}
