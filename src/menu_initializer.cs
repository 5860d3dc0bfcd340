using UnityEngine;

public class menu_initializer : MonoBehaviour {

	public GameObject start_bg;
	public GameObject model_selection_bg;
	public GameObject level_selection_bg;

	/// <summary>
	/// Static, so it outlives this object: true shows the start screen, false goes straight to the
	/// bike picker.
	/// </summary>
	public static bool ist_time=true;


	// Use this for initialization
	void Start ()
	{

		Show_banner();
		show_admob ();

		Time.timeScale = 1;

		AudioListener.volume=1;

		if (ist_time)
		{
			start_bg.SetActive(true);
		}
		else {
			model_selection_bg.SetActive(true);
		}

		//play backgroung music....
		if(PlayerPrefs.GetInt("Music",0)==0)
		{
			start_bg.GetComponent<menu_start>().play_bg();
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}


	private void Show_banner()
	{
	}


	private void show_admob()
	{
	}
}
