using UnityEngine;

/// <summary>
/// A bike on the start screen: once enabled, takes a random skin, rides its clip and hides when
/// the clip is over.
/// </summary>
public class set_texture_of_bike_and_deactive_when_anim_complete : MonoBehaviour {

	public bool initialize;
	public Texture[] bike_texture;
	public Texture[] biker_texture;
	public string ride_clip;

	// Update is called once per frame
	void Update () {
		if (!initialize) {
			initialize = true;
			int i = Random.Range (0, bike_texture.Length);
			transform.FindChild ("heavy_menu/bike_crb").GetComponent<Renderer> ().material.mainTexture = bike_texture [i];
			transform.FindChild ("heavy_menu/biker-v3").GetComponent<Renderer> ().material.mainTexture = biker_texture [i];
			GetComponent<Animation> ().Play (ride_clip);
			Invoke ("deactive", GetComponent<Animation> () [ride_clip].length);
		}
	}

	void deactive(){
		gameObject.SetActive (false);
	}

	public void not_to_invoke(){
		CancelInvoke ("deactive");
	}
}
