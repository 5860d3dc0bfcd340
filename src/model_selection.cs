/*
 * Runs the bike selection screen. Its private start(), run from the first Update after each entry,
 * marks bike 1 unlocked and shows bike 0 sliding in. It also resets the buttons, score and lock
 * panel. next_bike and prev_bike slide the centred bike out and its neighbour in, with Invoke
 * timers that hide the old bike, swap the panel image and re-enable input. buy_or_play then shows
 * either the play button or the lock panel with a price. Purchase spends the stored Score to
 * unlock a bike, while back, next and inap_call_func hide this screen, clear initializer and
 * switch to another one.
 */
using UnityEngine;
using UnityEngine.UI;

public class model_selection : MonoBehaviour
{
	
	public GameObject Model_selection_bg;//bg of model selection
	public GameObject Model_selection_cat;//categories of model selection
	
	public GameObject inap_bg;
	public GameObject next_bg;
	public GameObject prev_bg;

	// Use this for initialization
	private bool initializer=false;

	public Text score;

	public GameObject[] bikes;
	public Texture[] biker_texture;
	public Texture[] bikes_texture;
	public GameObject bike_panel;
	public Sprite[] bikes_panel_sprites;
	/// <summary>
	/// Index of the centred bike, 0 to 4; PlayerPrefs unlock keys and the saved Player value use
	/// bike_num + 1.
	/// </summary>
	private int bike_num;
	public GameObject next_bike_btn;
	public GameObject prev_bike_btn;
	/// <summary>
	/// Blocks next/prev taps while a slide runs; invert_flag sets it back once the slide length has
	/// passed.
	/// </summary>
	private bool flag_to_move_next_prev_model=false;
	public GameObject play_btn;
	
	public Text purchase_txt;
	public GameObject lock_panel;
	public GameObject inap_dia;
	public Text message;

	/// <summary>
	/// When true, buy_or_play shows every bike as playable without reading the unlock flags.
	/// </summary>
	public bool in_test_mode = false;


	void start()
	{
		// Bike 1 counts as owned, so its unlock flag is written on every entry.
		PlayerPrefs.SetInt("Player_1Unlocked",1);

		Model_selection_bg.SetActive (true);
		Model_selection_cat.SetActive (true);

		// Only when menu_initializer.ist_time is false are the start screen's bikes hidden from
		// here.
		if (!menu_initializer.ist_time) {
			prev_bg.GetComponent<menu_start> ().deactivate_bikes ();
		}

		// A slide cut short by back, play or the store leaves its bikes shown and a hide pending that
		// would read bike_num after the reset below, so both are cleared first.
		CancelInvoke ("disable_prev_bike");
		CancelInvoke ("disable_next_bike");
		foreach (GameObject bike in bikes)
			bike.SetActive (false);
		bikes [0].SetActive (true);
		bikes [0].GetComponent<Animation> ().Play ("move_right_to_center");
		bikes [0].GetComponent<AudioSource> ().enabled = false;
		// Starts the heavy_menu "start" clip 1.66 s in instead of at its beginning.
		bikes [0].transform.FindChild ("heavy_menu").GetComponent<Animation> () ["start"].time = 1.66f;
		bikes [0].transform.FindChild ("heavy_menu").GetComponent<Animation> ().Play ("start");
		bikes [0].transform.FindChild ("heavy_menu/bike_crb").GetComponent<Renderer> ().material.mainTexture = bikes_texture [0];
		bikes [0].transform.FindChild ("heavy_menu/biker-v3").GetComponent<Renderer> ().material.mainTexture = biker_texture [0];
		bike_num = 0;
		change_panel_image ();
		flag_to_move_next_prev_model = true;
		enable_disable_prev_next_bike_btns ();
		// string.Empty plus the int turns the stored score into text, so 12000 shows as "12000".
		score.text=string.Empty+PlayerPrefs.GetInt("Score",0);

		// Bike 0 is unlocked, so the play button is shown and the lock panel and purchase dialog
		// hidden without calling buy_or_play.
		play_btn.SetActive (true);

		lock_panel.SetActive (false);
		inap_dia.SetActive (false);



		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!initializer) {
			initializer = true;
			start ();
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			back();
		}

	}
	
	public void next_bike()
	{
		if(flag_to_move_next_prev_model)
		{
			flag_to_move_next_prev_model=false;
			// The panel image swaps 0.5 s into the slide, by which time bike_num has already been
			// advanced below.
			Invoke("change_panel_image",0.5f);
			bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].normalizedTime=0;
			bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].speed=1;
			bikes[bike_num].GetComponent<Animation>().Play("move_center_to_left");
			// disable_prev_bike hides bikes[bike_num - 1] when the slide-out ends, which relies on
			// bike_num having been incremented just below.
			Invoke("disable_prev_bike", bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].length);
			
			// bike_num stays within 0 to 4 because enable_disable_prev_next_bike_btns hides the
			// next button at 4.
			bike_num++;
			
			bikes[bike_num].SetActive(true);
			bikes[bike_num].GetComponent<AudioSource>().enabled=false;
			bikes[bike_num].GetComponent<Animation>()["move_right_to_center"].normalizedTime=0;
			bikes[bike_num].GetComponent<Animation>()["move_right_to_center"].speed=1;
			bikes[bike_num].GetComponent<Animation>().Play("move_right_to_center");

			bikes[bike_num].transform.FindChild("heavy_menu").GetComponent<Animation>()["start"].time = 1.66f;
			bikes[bike_num].transform.FindChild("heavy_menu").GetComponent<Animation>().Play("start");
			bikes[bike_num].transform.FindChild("heavy_menu/bike_crb").GetComponent<Renderer>().material.mainTexture=bikes_texture[bike_num];
			bikes[bike_num].transform.FindChild("heavy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture=biker_texture[bike_num];

			enable_disable_prev_next_bike_btns();
			
			// Input comes back after the slide length, so a second tap mid-slide is ignored.
			Invoke("invert_flag", bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].length);

			buy_or_play ();
		}
	}
	
	public void prev_bike()
	{
		if(flag_to_move_next_prev_model)
		{
			flag_to_move_next_prev_model=false;
			Invoke("change_panel_image",0.5f);
			// The current bike plays move_right_to_center backwards and slides off to the right;
			// the previous bike plays move_center_to_left backwards and comes in from the left.
			bikes[bike_num].GetComponent<Animation>()["move_right_to_center"].normalizedTime=1;
			bikes[bike_num].GetComponent<Animation>()["move_right_to_center"].speed=-1;
			bikes[bike_num].GetComponent<Animation>().Play("move_right_to_center");
			// disable_next_bike hides bikes[bike_num + 1], the bike sliding out, after bike_num
			// has been decremented.
			Invoke("disable_next_bike", bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].length);
			
			bike_num--;
			
			bikes[bike_num].SetActive(true);
			bikes[bike_num].GetComponent<AudioSource>().enabled=false;
			bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].normalizedTime=1;
			bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].speed=-1;
			bikes[bike_num].GetComponent<Animation>().Play("move_center_to_left");

			bikes[bike_num].transform.FindChild("heavy_menu").GetComponent<Animation>()["start"].time = 1.66f;
			bikes[bike_num].transform.FindChild("heavy_menu").GetComponent<Animation>().Play("start");
			bikes[bike_num].transform.FindChild("heavy_menu/bike_crb").GetComponent<Renderer>().material.mainTexture=bikes_texture[bike_num];
			bikes[bike_num].transform.FindChild("heavy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture=biker_texture[bike_num];

			enable_disable_prev_next_bike_btns();
			
			Invoke("invert_flag", bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].length);

			buy_or_play ();
		}
	}

	void enable_disable_prev_next_bike_btns()
	{
		if (bike_num > 0) {
						prev_bike_btn.SetActive (true);
				} else {
						prev_bike_btn.SetActive (false);
				}
		// The next button hides at index 4, so the bikes array and the texture and sprite arrays
		// are read for indices 0 to 4.
		if (bike_num < 4) {
						next_bike_btn.SetActive (true);
				} else {
						next_bike_btn.SetActive (false);
				}
	}

	void disable_prev_bike()
	{
		bikes [bike_num - 1].SetActive (false);
	}

	void disable_next_bike()
	{
		bikes [bike_num + 1].SetActive (false);
	}

	void invert_flag()
	{
		flag_to_move_next_prev_model = true;
	}

	private void change_panel_image()
	{
		bike_panel.transform.FindChild ("Image").GetComponent<Image> ().sprite = bikes_panel_sprites [bike_num];
	}


	public void back()
	{
		// Clearing initializer below makes start() reset the carousel to bike 0 when this screen
		// is shown again.
		bikes [bike_num].SetActive (false);
		Model_selection_bg.SetActive (false);
		Model_selection_cat.SetActive (false);
		initializer = false;
		prev_bg.SetActive (true);
		
	}
	
	public void next()
	{

		bikes [bike_num].SetActive (false);
		Model_selection_bg.SetActive (false);
		Model_selection_cat.SetActive (false);
		// Player is stored 1-based: choosing bikes[2] saves Player 3.
		PlayerPrefs.SetInt ("Player", bike_num+1);

		// Health is chosen by index: bikes[2] gets 8, bikes[4] gets 10 and every other bike gets
		// 6.
		if(bike_num == 2)
		{
			PlayerPrefs.SetInt("Health",8) ;
		}
		else if(bike_num == 4)
		{
			PlayerPrefs.SetInt("Health",10) ;
		}
		else
		{
			PlayerPrefs.SetInt("Health",6) ;
		}

		initializer = false;
		next_bg.SetActive (true);
	}


	private void buy_or_play()
	{

		if (in_test_mode) {
						lock_panel.SetActive (false);
						play_btn.SetActive (true);
				} else {

						// Unlock keys are 1-based, so bike_num 1 reads Player_2Unlocked; a missing
						// key counts as locked.
						if (PlayerPrefs.GetInt ("Player_" + (bike_num + 1) + "Unlocked", 0) == 0) {
								lock_panel.SetActive (true);
								play_btn.SetActive (false);
								score.text = string.Empty + PlayerPrefs.GetInt ("Score", 0);

								// Prices by 1-based bike number: 2 costs 8500, 3 costs 19500, 4
								// costs 32500 and any other locked number 50000.
								if (bike_num + 1 == 2)
										purchase_txt.text = "8500$";
								else if (bike_num + 1 == 3)
										purchase_txt.text = "19500$";
								else if (bike_num + 1 == 4)
										purchase_txt.text = "32500$";
								else
										purchase_txt.text = "50000$";
								
						} else {
								lock_panel.SetActive (false);
								play_btn.SetActive (true);
						}
				}
	}

	
	/// <summary>
	/// Each branch repeats the same steps with the price buy_or_play shows: deduct it, set the
	/// unlock flag, refresh the panel and flash Purchased for 2 s; a smaller score opens the
	/// purchase dialog instead.
	/// </summary>
	public void Purchase()
	{
		if( bike_num+1 == 2 ){
			
			// A score of at least the price buys the bike. On success 12000 becomes 3500.
			if(PlayerPrefs.GetInt("Score",0) >= 8500){
				PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score",0)-8500);
				PlayerPrefs.SetInt("Player_" + (bike_num+1) + "Unlocked", 1);
				buy_or_play();
				
				message.text="Purchased";
				// Cancelling first restarts the 2 s timer, so an older timer from an earlier
				// purchase cannot clear the new message early.
				CancelInvoke("remove_text_from_message");
				Invoke("remove_text_from_message",2);
			}
			else
			{
				inap_dia.SetActive(true);
			}
			
		}
		else if( bike_num+1 == 3 ){
			
			if(PlayerPrefs.GetInt("Score",0) >= 19500){
				PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score",0)-19500);
				PlayerPrefs.SetInt("Player_" + (bike_num+1) + "Unlocked", 1);
				buy_or_play();
				
				message.text="Purchased";
				CancelInvoke("remove_text_from_message");
				Invoke("remove_text_from_message",2);
			}
			else
			{
				inap_dia.SetActive(true);
			}
			
		}
		else if( bike_num+1 == 4 ){
			
			if(PlayerPrefs.GetInt("Score",0) >= 32500){
				PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score",0)-32500);
				PlayerPrefs.SetInt("Player_" + (bike_num+1) + "Unlocked", 1);
				buy_or_play();
				
				message.text="Purchased";
				CancelInvoke("remove_text_from_message");
				Invoke("remove_text_from_message",2);
			}
			else
			{
				inap_dia.SetActive(true);
			}
			
		}
		else{
			if(PlayerPrefs.GetInt("Score",0) >= 50000){
				PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score",0)-50000);
				PlayerPrefs.SetInt("Player_" + (bike_num+1) + "Unlocked", 1);
				buy_or_play();
				
				message.text="Purchased";
				CancelInvoke("remove_text_from_message");
				Invoke("remove_text_from_message",2);
			}
			else
			{
				inap_dia.SetActive(true);
			}
		}
		
		

	}
	
	
	private void remove_text_from_message()
	{
		message.text=string.Empty;
	}
	
	/// <summary>
	/// Leaves for the store screen, hiding the centred bike and this screen and clearing
	/// initializer so start() runs again on return.
	/// </summary>
	public void inap_call_func()
	{
		bikes [bike_num].SetActive (false);
		Model_selection_bg.SetActive (false);
		Model_selection_cat.SetActive (false);
		inap_dia.SetActive (false);
		initializer = false;
		inap_bg.SetActive (true);
	}
	
	public void cancel_inap()
	{
		inap_dia.SetActive (false);
	}
}
