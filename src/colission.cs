/*
 * Reacts to triggers the player's collider enters during a run: pickups that add revive chances,
 * checkpoints, fuel, shields, health and stars, and hurdles and traffic that cost health. Health
 * starts at the saved maximum and is mirrored on the deaactive_health_patch panel, and one shield
 * absorbs the next hit of either kind. Fuel lives in the fueling component on the parent object,
 * and a death is handed to player_speed_and_bend on this object. retrive reverses a death by
 * restoring health, fuel and the trigger collider before playing the restart animations.
 */
using UnityEngine;

public class colission : MonoBehaviour 
{
	public int health;
	public GameObject homove_obj;
	public GameObject play_death_sound_obj;
	public bool have_shield;
	public GameObject bike;
	public GameObject biker;

	public GameObject health_pallet;
	public GameObject game_play_sound;
	public GameObject anim_obj;

	public bool death;

	public bool lap_complete_flag;
	public GameObject fuel_from_canvas;

	public GameObject del;
	public GameObject shield;
	// Use this for initialization
	void Start () 
	{
		// Only 10 and 8 are taken as they are; any other saved value, including the default,
		// starts the player with 6.
		if(PlayerPrefs.GetInt("Health", 6)==10)
			health = 10;
		else if(PlayerPrefs.GetInt("Health", 6)==8)
			health = 8;
		else
			health = 6;
		have_shield=false;
		// health_pallet is not looked up here; it is filled only by get_health_bar or the
		// Inspector, and every hit uses it.
		game_play_sound=GameObject.FindWithTag("Sound");
		lap_complete_flag=false;
		death=false;

	}
	public void get_health_bar()
	{
		health_pallet=GameObject.FindWithTag("Health");
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
	void deactive_fuel_from_canvas()
	{
		fuel_from_canvas.SetActive(false);
	}
	void OnTriggerEnter(Collider obj)
	{
		// Once the lap is finished or the player is dead, every contact is ignored, so a dying
		// player neither collects pickups nor takes a second hit.
		if(!lap_complete_flag && !death)
		{
			if(obj.transform.tag=="Revive")
			{
				//called when a new chance to revive is gained
				Destroy(obj.transform.parent.gameObject);
				PlayerPrefs.SetInt("Revive_chance", PlayerPrefs.GetInt("Revive_chance", 0) + 1);
				game_play_sound.GetComponent<sounds>().play_game_play_sound(6);
			}
			else if(obj.transform.tag=="Check_point")
			{
				Destroy(obj.transform.parent.gameObject);
				GameObject.Find("create_check_point").GetComponent<create_check_point>().got_Check_point();
				game_play_sound.GetComponent<sounds>().play_game_play_sound(4);
			}
			else if(obj.transform.tag=="Fuel")
			{
				// Each can adds 0.1 only while the tank is below full, so it can overshoot: 0.95
				// becomes 1.05. The can itself is not destroyed.
				if(this.gameObject.transform.parent.GetComponent<fueling>().fuel_amount<1f)
				{
					this.gameObject.transform.parent.GetComponent<fueling>().fuel_amount+=0.1f;	
				}

				// The overlay starts only when it is not already showing and hides itself after
				// one play of its fueling clip, so cans taken close together do not restart it.
				if(!fuel_from_canvas.activeInHierarchy)
				{
				fuel_from_canvas.SetActive(true);
				play_death_sound_obj.GetComponent<sounds>().play_action_sound(5);

				Invoke("deactive_fuel_from_canvas", (fuel_from_canvas.GetComponent<Animation>()["fueling"].length));

				}

			}
			else if(obj.transform.tag=="Shield")
			{
				Destroy(obj.transform.parent.gameObject);
				have_shield=true;
				shield.SetActive(true);
				play_death_sound_obj.GetComponent<sounds>().play_action_sound(2);
			}
			else if(obj.transform.tag=="Health_pack")
            {
				// At the saved maximum the pack stays in the world and nothing happens.
				if (health < PlayerPrefs.GetInt("Health", 6))
				{
					Destroy (obj.transform.parent.gameObject);
					GameObject.FindWithTag ("Health").GetComponent<deaactive_health_patch> ().inc_health ();

					health++;
					play_death_sound_obj.GetComponent<sounds> ().play_action_sound (3);
				}
            }
            else if(obj.transform.tag=="Star")
			{
				Destroy(obj.transform.parent.gameObject);
				GameObject.Find("Stars").GetComponent<Stars_handler>().got_Star();
				play_death_sound_obj.GetComponent<sounds>().play_action_sound(1);
			}
			else if(obj.transform.tag=="Static_hurdle")
			{
				// A hurdle is fatal whatever the health; a shield absorbs it instead and is used
				// up.
				if(!have_shield)
				{
					Vibration.Vibrate(100);
					health=0;
					health_pallet.GetComponent<deaactive_health_patch>().dec_health_complete();
					play_death_sound_obj.GetComponent<sounds>().play_action_sound(4);
					anim_obj.GetComponent<Animation>().Play("death");
					
					CancelInvoke("stable_again");//odd case
					
					this.gameObject.GetComponent<player_speed_and_bend>().death();
					death=true;
				}
				else
				{
					Vibration.Vibrate(100);
					have_shield=false;
					shield.SetActive(false);
				}
				
			}
			else if(obj.transform.parent.parent.tag!=null && obj.transform.parent.parent.tag=="Traffic")
			{
				if(!have_shield)
				{
					Vibration.Vibrate(100);
					
					// With 6 health, the first five traffic hits make the rider dangle and
					// recover; the sixth brings health to 0 and takes the death branch.
					health--;
					health_pallet.GetComponent<deaactive_health_patch>().dec_health_by_one();
					
					if(health>0)
					{
						play_death_sound_obj.GetComponent<sounds>().play_action_sound(0);
						anim_obj.GetComponent<Animation>().Play("dangle");
						
						CancelInvoke("stable_again");//odd case
						// Cancelling first lets a hit during an earlier dangle restart the timer
						// instead of letting the older stable_again cut this dangle short.
						Invoke("stable_again", (anim_obj.GetComponent<Animation>()["dangle"].length));
						
						//traffic, a harley (13-character name) as in the fatal branch
						if(obj.transform.name.Length==13)
						{
							obj.gameObject.GetComponent<Show_turning_harlay>().enabled = false;
							obj.transform.localEulerAngles = Vector3.zero;
							obj.transform.FindChild("Fatguy").gameObject.GetComponent<Animation>().Play("death");
						}
						else
						{
						obj.gameObject.GetComponent<Show_turning_heavy>().enabled = false;
						obj.transform.localEulerAngles = Vector3.zero;
						obj.transform.FindChild("heavy").gameObject.GetComponent<Animation>().Play("death");
						}
						// Select_bike on the struck vehicle's parent is notified only on a
						// survivable hit; the fatal branch does not call it.
						obj.transform.parent.GetComponent<Select_bike>().invoked_func();
					}
					else if(health<=0)
					{
						//game over, player is death
						death=true;
						play_death_sound_obj.GetComponent<sounds>().play_action_sound(4);
						anim_obj.GetComponent<Animation>().Play("death");

						CancelInvoke("stable_again");//odd case
						
						this.gameObject.GetComponent<player_speed_and_bend>().death();
						if(obj.transform.name.Length==13)
						{
							//it is harley
							//traffic

							obj.gameObject.GetComponent<Show_turning_harlay>().enabled = false;
							obj.transform.localEulerAngles = Vector3.zero;
							obj.transform.FindChild("Fatguy").gameObject.GetComponent<Animation>().Play("death");

						}
						else
						{
							obj.gameObject.GetComponent<Show_turning_heavy>().enabled = false;
							obj.transform.localEulerAngles = Vector3.zero;
							obj.transform.FindChild("heavy").gameObject.GetComponent<Animation>().Play("death");
						}
					}
				}
				else
				{
					//waste saver shield
					shield.SetActive(false);
					Vibration.Vibrate(100);
					have_shield=false;
					
				}
			}
		}
	
	}
	void stable_again()
	{
		anim_obj.GetComponent<Animation>().Play("slow_run");
	}
	public void play_retrive_anim()
	{
		// With fuel left, the rider climbs back on at 1.5 times clip speed; with an empty tank the
		// stop animation plays instead.
		if(this.gameObject.transform.parent.GetComponent<fueling>().fuel_amount>0f)
		{
			anim_obj.GetComponent<Animation>()["back_to_bike"].speed=1.5f;
			anim_obj.GetComponent<Animation>().Play("back_to_bike");
		}
		else
			anim_obj.GetComponent<Animation>().Play("stop_run");
	}
	public void retrive()
	{
		anim_obj.GetComponent<Animation>().Play("start_run");
		health_pallet.GetComponent<deaactive_health_patch>().reset_health();

		if(PlayerPrefs.GetInt("Health", 6)==10)
			health = 10;
		else if(PlayerPrefs.GetInt("Health", 6)==8)
			health = 8;
		else
			health = 6;
		death=false;
		
		
		// A revive refills the tank and re-enables fueling, which switches itself off when fuel
		// runs out.
		this.gameObject.transform.parent.GetComponent<fueling>().fuel_amount=1f;
		this.gameObject.transform.parent.GetComponent<fueling>().enabled=true;
		
		
		this.gameObject.GetComponent<player_speed_and_bend>().alive_again();
        // fueling turns trigger mode off on its first child's BoxCollider when the tank empties;
        // restoring it here lets OnTriggerEnter fire again.
        this.gameObject.GetComponent<BoxCollider>().isTrigger = true;

            // Invoke counts scaled time, so the return to slow_run waits while timeScale is 0.
            Invoke("stable_again", (anim_obj.GetComponent<Animation>()["start_run"].length));
     
	}
}
