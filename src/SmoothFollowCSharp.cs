/*
 * Keeps a camera trailing a tagged target, once per frame after movement. Yaw and height ease
 * toward the target's, scaled by frame time. The camera sits distance units behind along the eased
 * yaw, and it turns to face the target unless lookat is set.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCSharp : MonoBehaviour
{

	public Transform target;
	public bool lookat;

	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f; 


	// Use this for initialization
	void Start () {
	
		target = GameObject.FindWithTag("Cam_follow").transform;
	}
	
	void LateUpdate () {
		
		if (!target)
			return;

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damping times deltaTime is the lerp fraction: rotationDamping 3 at 0.02 s closes 6% of
		// the remaining yaw gap each frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		// The yaw-only offset leaves the target's y in place; this replaces it with the eased
		// height.
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

		if(!lookat)
		{
		transform.LookAt (target);
		}
	
	}



}
