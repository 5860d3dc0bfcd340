/*
 * Ends a race by playing the rider's stop animation, then reading how many stars and checkpoints
 * were collected, writing the counts to the result texts and opening one of four result screens on
 * handle_canvas_while_playing. Objects are found by name at call time, so the scene needs objects
 * named create_check_point, Stars and Canvas handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class play_animations : MonoBehaviour 
{
	public GameObject anim_obj;

	bool check_point_objective_status;
	bool Star_objective_status;

	public Text star_collected_text;
	public Text total_star_text;
	public Text checkbox_collected_text;
	public Text total_checkbox_text;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	public void race_over_anim()
	{
		anim_obj.GetComponent<Animation>().Play("stop_run");
		// check_constraint runs once the stop_run clip has finished; Invoke counts scaled time, so
		// a timeScale of 0 would hold it back.
		Invoke("check_constraint",(anim_obj.GetComponent<Animation>()["stop_run"].length));
	}
	void check_constraint()
	{
		check_point_objective_status=GameObject.Find("create_check_point").GetComponent<create_check_point>().check_point_obj_cleared();
		Star_objective_status=GameObject.Find("Stars").GetComponent<Stars_handler>().Stars_obj_cleared();
		
		
		
		int Star_collected = GameObject.Find("Stars").GetComponent<Stars_handler>().Total_star_collected();
		int total_Star = GameObject.Find("Stars").GetComponent<Stars_handler>().Total_star_for_lap();
		
		
		star_collected_text.text=""+Star_collected;
		total_star_text.text="/ "+total_Star;
		
		int checkbox_collected = GameObject.Find("create_check_point").GetComponent<create_check_point>().Total_check_point_collected();
		int total_checkbox = GameObject.Find("create_check_point").GetComponent<create_check_point>().Total_check_point_for_lap();
		
		
		checkbox_collected_text.text=""+checkbox_collected;
		total_checkbox_text.text="/ "+total_checkbox;
		
		// Clearing both objectives goes to level_complete, which unlocks the next level; any other
		// result shows the fail screen with the missing objective marked.
		if(check_point_objective_status && Star_objective_status)
		{
			GameObject.Find("Canvas handler").GetComponent<handle_canvas_while_playing>().level_complete();
		}
		else if(check_point_objective_status)
		{
			GameObject.Find("Canvas handler").GetComponent<handle_canvas_while_playing>().level_complete_without_stars_obj();
		}
		else if(Star_objective_status)
		{
			GameObject.Find("Canvas handler").GetComponent<handle_canvas_while_playing>().level_complete_without_checkpoint_obj();
		}
		else
		{
			GameObject.Find("Canvas handler").GetComponent<handle_canvas_while_playing>().level_complete_without_both_obj();
		}
	}
}
