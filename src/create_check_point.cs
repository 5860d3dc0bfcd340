using UnityEngine;

/// <summary>
/// Stars_handler's spawning and counting, for checkpoints: the prefab, counter text and objective
/// are this object's own.
/// </summary>
public class create_check_point : Stars_handler {

	void Awake () {
		objective_text = "Checkpoint Objective";
	}

	public void got_Check_point(){
		got_Star ();
	}

	public bool check_point_obj_cleared(){
		return Stars_obj_cleared ();
	}

	public int Total_check_point_collected(){
		return Total_star_collected ();
	}

	public int Total_check_point_for_lap(){
		return Total_star_for_lap ();
	}
}
