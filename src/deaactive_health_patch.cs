using UnityEngine;

/// <summary>
/// The health bar: one patch a health point, as many shown as the "Health" pref gives.
/// </summary>
public class deaactive_health_patch : MonoBehaviour {

	public GameObject[] patches;
	private int health;

	// Use this for initialization
	void Start () {
		reset_health ();
	}

	// The same 10, 8, else 6 rule that colission reads the pref with.
	public void reset_health(){
		if(PlayerPrefs.GetInt("Health", 6)==10)
			health = 10;
		else if(PlayerPrefs.GetInt("Health", 6)==8)
			health = 8;
		else
			health = 6;
		show_patches ();
	}

	public void inc_health(){
		health++;
		show_patches ();
	}

	public void dec_health_by_one(){
		health--;
		show_patches ();
	}

	public void dec_health_complete(){
		health = 0;
		show_patches ();
	}

	void show_patches(){
		for (int i = 0; i < patches.Length; i++)
			patches [i].SetActive (i < health);
	}
}
