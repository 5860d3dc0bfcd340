/*
 * Drives the in-game panels for play, pause, death, level result and revive, switching them on and
 * off and freezing gameplay through Time.timeScale. Each ending screen copies the saved Score and
 * set_forward_if_crossed_by_player.vehicle_crossed into its own text fields. Ads appear only while
 * the adfree preference is 0, and adBool is cleared after a full-screen ad and set again only on
 * resume or a new scene. A death opens the revive panel for five seconds of real time; spending a
 * saved revive chance calls colission.retrive, and otherwise the purchase panel or the death
 * screen follows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class handle_canvas_while_playing : MonoBehaviour 
{
	//play mode stuff
	public GameObject play_mode;

    //pause mode stuff
	public GameObject pause_mode;

	//during death of player
	public GameObject death_mode;

	//during successful finish of a level
	public GameObject level_complete_mode;

	//in case of level complete if another level is available
	public GameObject next_level_btn;
	public GameObject Star_obj_complete;
	public GameObject Star_obj_failed;
	public GameObject chkpoint_obj_complete;
	public GameObject chkpoint_obj_failed;
	public GameObject level_complete_texture;
	public GameObject level_fail_texture;

	//different scoring canvases recieve information from the coresponding methods
	public Text score_pause;
	public Text score_death;
	public Text score_lev_complete;

	public Text veh_crossed_pause;
	public Text veh_crossed_death;
	public Text veh_crossed_lev_complete;

    //revive
    public Text death_message;
    /// <summary>
    /// Real-time moment the revive panel opened; the countdown and its bar are measured from it.
    /// </summary>
    float death_hapned_at;
    public GameObject player_obj_to_retrive;

    ///rvcanvas
    public GameObject Revive_pallet;
    public GameObject Revive_inap_pallet;
    public Image Revive_bar;

	bool adBool = true;
	void Start()
	{
		GoogleMobileAdsDemoScript.HideBanner();
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);

        // All panels start hidden; play_mode is shown later through activate_play_mode.
        play_mode.SetActive(false);
        pause_mode.SetActive(false);
        death_mode.SetActive(false);
        level_complete_mode.SetActive(false);

        // A Sound preference of 0 means sound on; any other value mutes.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
            AudioListener.volume = 1;
        else
            AudioListener.volume = 0;
    }
    void Update()
    {
        // Escape toggles pause from the play or pause panel and counts as declining on the
        // purchase panel; on the other panels it does nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (play_mode.activeInHierarchy || pause_mode.activeInHierarchy)
            {
                Pause_resume();
            }
            else if (Revive_inap_pallet.activeInHierarchy)
            {
                revive_inap_purchase_no();
            }
        }
        // The revive countdown runs from Update, so it advances only while its panel is active.
        if (Revive_pallet.activeInHierarchy)
        {
            reterive();
        }
    }
	public void Pause_resume()
	{
		// Any running timeScale, also boost (2) or slow motion (0.5), pauses; only 0 resumes.
		if(Time.timeScale!=0)
		{
            if (PlayerPrefs.GetInt("adfree", 0) == 0) {
				GoogleMobileAdsDemoScript.ShowBanner ();
				if (adBool){
					HZInterstitialAd.show ("default");
					adBool = false;
				}
			}
			// Muting and timeScale 0 freeze gameplay; on resume, volume comes back only when the
			// Sound preference is on.
			Time.timeScale=0;
			AudioListener.volume=0;
			play_mode.SetActive(false);
			pause_mode.SetActive(true);
			score_pause.text=""+ PlayerPrefs.GetInt("Score", 0) ;
			veh_crossed_pause.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
		}
		else
		{
			adBool = true;
			GoogleMobileAdsDemoScript.HideBanner ();
            if (PlayerPrefs.GetInt("Sound", 0) == 0)
                AudioListener.volume = 1;
			Time.timeScale = 1;
			play_mode.SetActive(true);
			pause_mode.SetActive(false);
		}
	}
	void death_of_player()
	{
        if (PlayerPrefs.GetInt("adfree", 0) == 0 && adBool)
        {
            Advertisement.Show();
            adBool = false;
        }
		GoogleMobileAdsDemoScript.ShowBanner();

		death_mode.SetActive(true);
		score_death.text="" + PlayerPrefs.GetInt("Score", 0);
		veh_crossed_death.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
		Time.timeScale=0;
	}
	public void level_complete()
	{
        if(PlayerPrefs.GetInt("adfree", 0) == 0)
        {
        GoogleMobileAdsDemoScript.ShowBanner();
		if (adBool){
			Advertisement.Show();
			adBool = false;
		}
        }
        level_complete_texture.SetActive (true);
        level_fail_texture.SetActive (false);
		// The level number comes from the last character of the scene name: for "level_3", '3' is
		// 51, minus 48 gives 3, plus one unlocks level_4. Only that one character is read.
		int next_level= Application.loadedLevelName[Application.loadedLevelName.Length-1];
		next_level -=48;
		next_level++;
		PlayerPrefs.SetInt("level_"+next_level,1);
        // Only a full clear grants two boost and two slow-motion uses; the partial-result methods
        // below grant none and leave the next level locked.
        PlayerPrefs.SetInt("boost_motion", PlayerPrefs.GetInt("boost_motion", 0) + 2);
        PlayerPrefs.SetInt("slow_motion", PlayerPrefs.GetInt("slow_motion", 0) + 2);

		play_mode.SetActive(false);
		level_complete_mode.SetActive(true);
		next_level_btn.SetActive(true);

		chkpoint_obj_complete.SetActive(true);
		Star_obj_complete.SetActive (true);
		score_lev_complete.text="" + PlayerPrefs.GetInt("Score", 0);
		veh_crossed_lev_complete.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
		Time.timeScale=0;
	}

    /// <summary>
    /// Checkpoints met and stars missed: fail banner, no next-level button.
    /// </summary>
    public void level_complete_without_stars_obj()
    {
        if (PlayerPrefs.GetInt("adfree", 0) == 0)
        {
            GoogleMobileAdsDemoScript.ShowBanner();
			if (adBool){
				Advertisement.Show();
				adBool = false;
			}
		}
        level_complete_texture.SetActive (false);
        level_fail_texture.SetActive (true);
        play_mode.SetActive(false);
        level_complete_mode.SetActive(true);
        next_level_btn.SetActive(false);
        chkpoint_obj_complete.SetActive(true);
        Star_obj_failed.SetActive (true);
        score_lev_complete.text = "" + PlayerPrefs.GetInt("Score", 0);
        veh_crossed_lev_complete.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
        Time.timeScale = 0;
    }
    /// <summary>
    /// Stars met and checkpoints missed: the same fail layout with the checkpoint icon marked
    /// failed.
    /// </summary>
    public void level_complete_without_checkpoint_obj()
    {
        if (PlayerPrefs.GetInt("adfree", 0) == 0)
        {
            GoogleMobileAdsDemoScript.ShowBanner();
			if (adBool){
				Advertisement.Show();
				adBool = false;
			}
		}
        level_complete_texture.SetActive (false);
        level_fail_texture.SetActive (true);
        play_mode.SetActive(false);
        level_complete_mode.SetActive(true);
        next_level_btn.SetActive(false);
        chkpoint_obj_failed.SetActive(true);
        Star_obj_complete.SetActive (true);
        score_lev_complete.text = "" + PlayerPrefs.GetInt("Score", 0);
        veh_crossed_lev_complete.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
        Time.timeScale = 0;
    }
    /// <summary>
    /// Neither objective met: both icons are marked failed.
    /// </summary>
    public void level_complete_without_both_obj()
    {
        if (PlayerPrefs.GetInt("adfree", 0) == 0)
        {
            GoogleMobileAdsDemoScript.ShowBanner();
			if (adBool){
				Advertisement.Show();
				adBool = false;
			}
		}
        level_complete_texture.SetActive (false);
        level_fail_texture.SetActive (true);
        play_mode.SetActive(false);
        level_complete_mode.SetActive(true);
        next_level_btn.SetActive(false);
        chkpoint_obj_failed.SetActive(true);
        Star_obj_failed.SetActive (true);
        score_lev_complete.text = "" + PlayerPrefs.GetInt("Score", 0);
        veh_crossed_lev_complete.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
        Time.timeScale = 0;
    }


    public void reset()
	{
		
		// timeScale is global and survives a scene load, so it must go back to 1 because the
		// panels leave it at 0.
		global_variable_during_play_mode.reset ();
		Time.timeScale=1;
		if (PlayerPrefs.GetInt("Sound", 0) == 0)
			AudioListener.volume=1;
		Application.LoadLevel(Application.loadedLevelName);
	}
	public void move_to_menu()
	{
        menu_initializer.ist_time = true;
		global_variable_during_play_mode.reset ();
		Time.timeScale = 1;
		Application.LoadLevel("menu");

	}
	public void load_next_level()
	{
        menu_initializer.ist_time = true;
        global_variable_during_play_mode.reset();
		Time.timeScale=1;
        // Same last-character arithmetic as level_complete; the unlock is written again before
        // level_N is loaded.
        int next_level = Application.loadedLevelName[Application.loadedLevelName.Length - 1];
        next_level -= 48;
        next_level++;
		PlayerPrefs.SetInt("level_"+next_level,1);
		Application.LoadLevel("level_"+next_level);
	}
    public void alive_Again()
    {
        Revive_pallet.SetActive(false);
        // Revive chances persist in PlayerPrefs across runs; one is spent here, and with none left
        // the purchase panel opens instead.
        if (PlayerPrefs.GetInt("Revive_chance", 0) > 0)
        {
            PlayerPrefs.SetInt("Revive_chance", PlayerPrefs.GetInt("Revive_chance", 0) - 1);
            player_obj_to_retrive.GetComponent<colission>().retrive();
        }
        else
        {
            revive_inap();
        }
    }
    public void activate_play_mode()
    {
        play_mode.SetActive(true);
    }
    float MapInterval(float val, float srcMin, float srcMax, float dstMin, float dstMax)
    {
        // Linear remap clamped at both ends; a reversed target range of 1 to 0 makes the bar drain
        // as time passes.
        if (val >= srcMax) return dstMax;
        if ( val <= srcMin) return dstMin; 
        return dstMin + (val-srcMin) / (srcMax-srcMin) * (dstMax-dstMin);
    }
    public void show_retrive_pallet(string s)
    {
        play_mode.SetActive(false);
        death_message.text="" + s;
        Revive_pallet.SetActive(true);
        // realtimeSinceStartup keeps counting while timeScale is 0, so the five-second window runs
        // even in a frozen game.
        death_hapned_at = Time.realtimeSinceStartup;
    }
    void reterive()
    {
        // With death at 10 s and the time now 12.5 s, the bar is 1 + 2.5/5 × (0 − 1) = 0.5; from
        // 15 s on the window is closed.
        if(death_hapned_at+5>Time.realtimeSinceStartup)
        {
            Revive_bar.fillAmount = MapInterval(Time.realtimeSinceStartup, death_hapned_at, death_hapned_at + 5, 1,0);
        }
        else
        {
            Revive_pallet.SetActive(false);
            //time for revive has expired declear death and proceed normaly
            death_of_player();
        }
    }
    public void revive_inap()
    {
        Revive_pallet.SetActive(false);
        Revive_inap_pallet.SetActive(true);
    }
    public void revive_inap_purchase_yes()
    {
        Revive_inap_pallet.SetActive(false);
    }
    public void revive_inap_purchase_no()
    {
        Revive_inap_pallet.SetActive(false);
        // Declining the purchase ends the run with the usual death screen and its ad.
        death_of_player();
    }
}
