/*
 * Drives the menu's start screen. On the first Update after each entry, a private start() readies
 * the ad services and shows the start background and categories. It also matches the music and
 * sound icons to the stored Music and Sound flags, where 0 means on, and shows the bike models.
 * Buttons toggle those flags, slide the settings panel, move on to next_bg or open a quit prompt.
 * Escape opens that prompt from the start screen and closes it from the prompt itself.
 */
using UnityEngine;

public class menu_start : MonoBehaviour
{
	
	public GameObject Start_bg;//bg for start
	public GameObject Start_cat;//categories for start

	public GameObject next_bg;

	public GameObject prev_bg;
	public GameObject prev_cat;
	
	/// <summary>
	/// Limits the quit-prompt ad to one showing until the prompt is answered; quit_yes and quit_no
	/// set it back to true.
	/// </summary>
	private bool adBool = true;

	private bool initializer=false;

	public GameObject settings_panel;
	public GameObject music_on;
	public GameObject music_off;
	public GameObject sound_on;
	public GameObject sound_off;
	/// <summary>
	/// Records which way the settings clip last played, so settings() knows whether to open or
	/// close the panel.
	/// </summary>
	private bool settings_open = false;
	public GameObject[] bikes;
	public GameObject music_obj;	



	// Use this for initialization
	private void start()
	{

		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.fetch("default");
		AdBuddizBinding.SetAndroidPublisherKey ("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds ();

		if (PlayerPrefs.GetInt ("adfree", 0) == 0) {

			
		} else {
		}
		
		Start_bg.SetActive (true);
		Start_cat.SetActive (true);
		settings_open = false;

		if (PlayerPrefs.GetInt ("Music", 0) == 0) {
			music_on.SetActive (true);
			music_off.SetActive (false);

			// Music playback starts here only while menu_initializer.ist_time is true.
			if (menu_initializer.ist_time) {
				play_bg();
			}

		} else {
			music_on.SetActive (false);
			music_off.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Sound", 0) == 0) {
			sound_on.SetActive (true);
			sound_off.SetActive (false);
		} else {
			sound_on.SetActive (false);
			sound_off.SetActive (true);
		}

		activate_bikes ();

	}

	// Update is called once per frame
	void Update ()
	{

		// Setup runs from Update instead of Start so it repeats whenever initializer is cleared,
		// as move_to_next does.
		if (!initializer) {
						initializer = true;
						start ();
				}
		if (Input.GetKeyDown (KeyCode.Escape)) {

			// Escape opens the quit prompt from the start categories and dismisses it while the
			// prompt is up; otherwise it does nothing.
			if(Start_cat.activeInHierarchy)
				quit ();
			else if(prev_cat.activeInHierarchy)
				quit_no();

		}
	}

	public void more()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}


	public void share()
	{
		SocialNetworks.ShareURL("Awesome Game!! Check This Out : Moto Racer on Sports Bike",
		                        "https://play.google.com/store/apps/details?id=com.example.moto.racer.bike.racing");
	}



	public void settings()
	{
		if (!settings_open) {
			settings_open=true;

			// Opening rewinds the clip and plays it forward; closing starts at its end with speed
			// -1, so the same clip runs in reverse.
			settings_panel.GetComponent<Animation>()["settings_pallet"].normalizedTime=0;
			settings_panel.GetComponent<Animation>()["settings_pallet"].speed=1;
			settings_panel.GetComponent<Animation>().Play("settings_pallet");
				}
				else
				{
			settings_open=false;
			
			settings_panel.GetComponent<Animation>()["settings_pallet"].normalizedTime=1;
			settings_panel.GetComponent<Animation>()["settings_pallet"].speed=-1;
			settings_panel.GetComponent<Animation>().Play("settings_pallet");
				}
		}

	public void music()
	{
		// Music 0 means on, so this branch turns music off and stores 1; the else branch turns it
		// back on and stores 0.
		if (PlayerPrefs.GetInt ("Music", 0) == 0) {
			music_on.SetActive (false);
			music_off.SetActive (true);
			PlayerPrefs.SetInt("Music",1);
			stop_bg();
		} else {
			music_on.SetActive (true);
			music_off.SetActive (false);
			PlayerPrefs.SetInt("Music",0);
			play_bg();
		}
	}

	public void play_bg()
	{
		music_obj.GetComponent<AudioSource> ().Play ();
	}

	public void stop_bg()
	{
		music_obj.GetComponent<AudioSource> ().Stop ();
	}

	/// <summary>
	/// Same toggle as music(), but for the Sound flag, and it switches the bikes' AudioSource
	/// components instead of the music source.
	/// </summary>
	public void sound()
	{
		if (PlayerPrefs.GetInt ("Sound", 0) == 0) {
			sound_on.SetActive (false);
			sound_off.SetActive (true);
			PlayerPrefs.SetInt("Sound",1);
			disable_sounds_of_bikes();
		} else {
			sound_on.SetActive (true);
			sound_off.SetActive (false);
			PlayerPrefs.SetInt("Sound",0);
			enable_sounds_of_bikes();
		}
	}

	void disable_sounds_of_bikes()
	{
		for(int i=0;i<bikes.Length;i++)
				bikes[i].GetComponent<AudioSource>().enabled=false;
	}

	void enable_sounds_of_bikes()
	{
		for(int i=0;i<bikes.Length;i++)
				bikes[i].GetComponent<AudioSource>().enabled=true;
	}

	//	for activating and deactivating bikes
	void activate_bikes()
	{
		for(int i=0;i<bikes.Length;i++)
		{
			bikes[i].SetActive(true);
			bikes[i].GetComponent<set_texture_of_bike_and_deactive_when_anim_complete>().enabled=true;
			// Menu bikes are kept silent: each AudioSource is disabled whenever the bikes are
			// shown, whatever the Sound flag says.
			bikes[i].GetComponent<AudioSource>().enabled=false;
		}
	}

	public void deactivate_bikes()
	{
		for(int i=0;i<bikes.Length;i++)
		{
			// The bike's helper script is disabled, its initialize flag cleared and not_to_invoke
			// called, all before the bike object itself is deactivated.
			bikes[i].GetComponent<set_texture_of_bike_and_deactive_when_anim_complete>().enabled=false;
			bikes[i].GetComponent<set_texture_of_bike_and_deactive_when_anim_complete>().initialize=false;
			bikes[i].GetComponent<set_texture_of_bike_and_deactive_when_anim_complete>().not_to_invoke();
			bikes[i].SetActive(false);
		}
	}

	public void move_to_next()
	{
		Start_cat.SetActive (false);//deselect category for start
		Start_bg.SetActive (false);

		next_bg.SetActive (true);
		//	this function used to deactivate bike models....
		deactivate_bikes ();
		settings_open = false;
		// Plays the settings clip in reverse from its end, as settings() does when closing, so the
		// panel is back in its closed pose before this screen is left.
		settings_panel.GetComponent<Animation>()["settings_pallet"].normalizedTime=1;
		settings_panel.GetComponent<Animation>()["settings_pallet"].speed=-1;
		settings_panel.GetComponent<Animation>().Play("settings_pallet");
		// Clearing initializer makes start() run again the next time this object updates.
		initializer = false;
	}


	private void quit()
	{
		Start_cat.SetActive (false);//deselect category for start
		// Dims the start background to a faint grey while the quit prompt is up; quit_no restores
		// it with full alpha.
		Start_bg.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.03f);
		
		deactivate_bikes ();

		if (adBool) {
						AdBuddizBinding.ShowAd ();
						adBool = false;
				}
		settings_open = false;
		settings_panel.GetComponent<Animation>()["settings_pallet"].normalizedTime=1;
		settings_panel.GetComponent<Animation>()["settings_pallet"].speed=-1;
		settings_panel.GetComponent<Animation>().Play("settings_pallet");
		
		prev_bg.SetActive (true);
		prev_cat.SetActive (true);


	}

	public void quit_yes()
	{
		adBool = true;
		Application.Quit ();
	}

	public void quit_no()
	{
		prev_bg.SetActive (false);
		prev_cat.SetActive (false);
		
		adBool = true;

		Start_cat.SetActive (true);//select category for start
		Start_bg.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f);

		//	this function used to activate bike models....
		activate_bikes ();
	}

}
