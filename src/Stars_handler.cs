/*
 * Places collectible stars on the track ahead of the player and counts the ones picked up. Start
 * spawns the first star at once and schedules gen_Star, which spawns one star after each random
 * delay until total_stars have been made. got_Star is called from outside; it raises the count,
 * updates the text, flashes the particles and shows an objective banner when the lap target is
 * reached. The query methods report progress against stars_for_this_lap and total_stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stars_handler : MonoBehaviour {

	public GameObject waypoint_parent;
	private Transform pos;
	public int total_stars;
	private int stars_gen;
	public GameObject star_prefeb;
	private GameObject obj;
	private int time;
	private int Star_got;
	public Text Star_got_text;
	public GameObject particles;
	private float z_pos;
	public GameObject player;
	public int generate_time_min_range;
	public int generate_time_max_range;
	public int stars_for_this_lap;
	public GameObject obj_completed;
	public Text obj_completed_text;
	protected string objective_text = "Star Objective";
	// Use this for initialization
	void Start () {
		stars_gen = 0;
		int num = player.GetComponent<hoMove> ().currentPoint;
		num += Random.Range (20, 41);
		num %= waypoint_parent.transform.childCount;
		pos = waypoint_parent.transform.GetChild (num).transform;
		num = Random.Range (0, 3);
		if (num == 0) 
			z_pos = -14.5f;
		else if (num == 1)
			z_pos = 0;
		else
			z_pos = 14.5f;
		obj = Instantiate (star_prefeb);
		obj.transform.position = new Vector3 (pos.transform.position.x, pos.transform.position.y + 1.5f, pos.transform.position.z - z_pos);
		obj.transform.eulerAngles = Vector3.zero;
		// This first star counts toward total_stars, so the limit in gen_Star includes it.
		stars_gen++;
		time = Random.Range (generate_time_min_range, generate_time_max_range);
		Invoke ("gen_Star", time);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void got_Star(){
		Star_got++;
		// Star_got starts at zero as a field default and is never reset here.
		Star_got_text.text = string.Empty + Star_got;
		particles.SetActive (true);
		Invoke ("deactive_particle", 3);
		// The test is for equality, so the banner shows only on the pick that hits the target
		// exactly. Stars_obj_cleared uses >= and stays true after that.
		if (Star_got == stars_for_this_lap) {
			obj_completed_text.text = objective_text;
			obj_completed.SetActive(true);
			Invoke ("deactive_obj_completed", 2.5f);
		}
	}
	void deactive_obj_completed(){
		obj_completed.SetActive (false);
	}
	void deactive_particle(){
		particles.SetActive (false);
	}

	void gen_Star(){
		// Stops rescheduling once stars_gen reaches total_stars. With total_stars 5, Start makes
		// star 1 and gen_Star makes four more.
		if (stars_gen < total_stars) {
			int num = player.GetComponent<hoMove> ().currentPoint;
			num += Random.Range (20, 41);
			num %= waypoint_parent.transform.childCount;
			pos = waypoint_parent.transform.GetChild (num).transform;
			num = Random.Range (0, 3);
			if (num == 0) 
				z_pos = -14.5f;
			else if (num == 1)
				z_pos = 0;
			else
				z_pos = 14.5f;
			obj = Instantiate (star_prefeb);
			obj.transform.position = new Vector3 (pos.transform.position.x, pos.transform.position.y + 1.5f, pos.transform.position.z - z_pos);
			obj.transform.eulerAngles = Vector3.zero;
			stars_gen++;
			time = Random.Range (generate_time_min_range, generate_time_max_range);
			Invoke ("gen_Star", time);
		}
	}

	public bool Stars_obj_cleared(){
		if (Star_got >= stars_for_this_lap) {
			return true;
		}
		return false;
	}
	public int Total_star_collected(){
		return Star_got;
	}
	/// <summary>
	/// Returns the number of stars spawned per run, not stars_for_this_lap.
	/// </summary>
	public int Total_star_for_lap(){
		return total_stars;
	}
}
