using UnityEngine;

public class rotate : MonoBehaviour {

	public int x;
	public int y;
	public int z;
	public GameObject rotate_this;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// x, y and z are degrees per second.
		rotate_this.transform.Rotate(x * Time.deltaTime, y * Time.deltaTime, z * Time.deltaTime);
	}
}
