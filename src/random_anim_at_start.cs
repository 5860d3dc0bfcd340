/*
 * Plays a random intro clip with the parent's collider solid. When the clip ends, a first run
 * shows two timed help pages and grants starting counts of Revive_chance, slow_motion and
 * boost_motion; later runs go straight to Start_cat. Either way the start sound plays and, 0.25 s
 * later, the parent's collider becomes a trigger.
 */
using UnityEngine;

public class random_anim_at_start : MonoBehaviour {

	public int total_anim;
	public string[] animations;
	public GameObject Start_cat;
	private int array_index;

	public GameObject level_1_sound;
	public GameObject help_cat;
	public GameObject[] help_nested_cat;


	// Use this for initialization
	void Start () {

		array_index = 0;
		animations=new string[total_anim];

		gameObject.transform.parent.GetComponent<BoxCollider> ().isTrigger = false;
		// Clip names are copied in the component's enumeration order, up to total_anim of them;
		// Random.Range(0, total_anim) then picks an index from 0 to total_anim - 1.
		foreach(AnimationState state in GetComponent<Animation>() )
		{
			if(total_anim>array_index)
			{
				animations[array_index]=state.name;
				array_index++;
			}
		}

		int i = Random.Range(0,total_anim);
		GetComponent<Animation> ().Play (animations [i]);

		string anim_name=animations[i];
		if(PlayerPrefs.GetInt("play_help",0)==0)
		{
			// Help starts one second before the intro ends and shows two pages of 4 s each;
			// otherwise Start_cat waits for the full clip.
			Invoke("active_help_cat",GetComponent<Animation>()[anim_name].length-1);
		}
		else
		{
			Invoke ("active_start_cat", GetComponent<Animation> () [anim_name].length);
		}
	}

	void active_help_cat()
	{
		PlayerPrefs.SetInt("play_help",1);
		PlayerPrefs.SetInt("Revive_chance",5);
		PlayerPrefs.SetInt("slow_motion",5);
		PlayerPrefs.SetInt("boost_motion",5);
		help_cat.SetActive (true);
		help_nested_cat[0].SetActive(true);
		Invoke("next_help_cat",4);
	}

	void next_help_cat()
	{
		help_nested_cat[0].SetActive(false);
		help_nested_cat[1].SetActive(true);
		Invoke("deactive_help_cat",4);
	}

	void deactive_help_cat()
	{
		help_cat.SetActive (false);
		active_start_cat ();
	}
	
	void active_start_cat()
	{
		level_1_sound.GetComponent<sounds> ().play_game_play_sound (1);
		Start_cat.SetActive (true);
		Invoke ("can_collide", 0.25f);
	}

	void can_collide()
	{
		gameObject.transform.parent.GetComponent<colission> ().get_health_bar ();
		gameObject.transform.parent.GetComponent<BoxCollider> ().isTrigger = true;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void lap_complete_anim()
	{
		int i = Random.Range(0,3);
		if(i==0)
		{
			GetComponent<Animation>().Play("cam_anim_lap_complete");
		}
		else if(i==1)
		{
			GetComponent<Animation>().Play("cam_anim_lap_complete_2");
		}
		else{
			GetComponent<Animation>().Play("cam_anim_lap_complete_3");
		}
	}
}
