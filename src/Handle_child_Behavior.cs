/*
 * Sets the player's bike and rider textures from the saved "Player" choice and forwards
 * lane-change button presses to the swipe component on the heavy object. Awake runs before any
 * Start in the scene, so the fuel rate is in place before fueling begins draining.
 */
using UnityEngine;

public class Handle_child_Behavior : MonoBehaviour {

	public GameObject heavy;
	public Texture[] bike_texture;
	public Texture[] biker_texture;
	bool player_is_heavy;
	public bool at_intro;
	// Use this for initialization
	void Awake () 
	{

		// player_is_heavy is only ever set true, here, so both swap methods forward to swipe once
		// Awake has run.
		player_is_heavy=true;
		heavy.SetActive(true);
		// Saved values 5, 4, 3 and 2 pick texture index 4, 3, 2 and 1, so both arrays need five
		// entries; any other value, including the default 0, uses index 0 and leaves the fuel rate
		// unchanged.
		if (PlayerPrefs.GetInt("Player", 0) == 5)
		{
 			heavy.transform.FindChild("heavy_parnt/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture=bike_texture[4];
			heavy.transform.FindChild("heavy_parnt/heavy/biker-v3").GetComponent<Renderer>().material.mainTexture=biker_texture[4];
            // With at_intro set the fuel rate is left alone, so no fueling component is needed on
            // this object in that case.
            if (!at_intro)
                this.gameObject.GetComponent<fueling>().fuel_consuption = 0.0135f;
		}
		else if (PlayerPrefs.GetInt("Player", 0) == 4)
		{
 			heavy.transform.FindChild("heavy_parnt/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture=bike_texture[3];
			heavy.transform.FindChild("heavy_parnt/heavy/biker-v3").GetComponent<Renderer>().material.mainTexture=biker_texture[3];
            if (!at_intro)
                this.gameObject.GetComponent<fueling>().fuel_consuption = 0.0135f;
        }
		else if (PlayerPrefs.GetInt("Player", 0) == 3)
		{
 			heavy.transform.FindChild("heavy_parnt/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture=bike_texture[2];
			heavy.transform.FindChild("heavy_parnt/heavy/biker-v3").GetComponent<Renderer>().material.mainTexture=biker_texture[2];
            // Choice 3 burns 0.015 per second, so a full tank of 1 lasts about 67 seconds, against
            // about 74 seconds at 0.0135.
            if (!at_intro)
				this.gameObject.GetComponent<fueling>().fuel_consuption = 0.015f;
        }
		else if (PlayerPrefs.GetInt("Player", 0) == 2)
		{
 			heavy.transform.FindChild("heavy_parnt/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture=bike_texture[1];
			heavy.transform.FindChild("heavy_parnt/heavy/biker-v3").GetComponent<Renderer>().material.mainTexture=biker_texture[1];
            if (!at_intro)
                this.gameObject.GetComponent<fueling>().fuel_consuption = 0.0135f;
        }
		else
		{
 			heavy.transform.FindChild("heavy_parnt/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture=bike_texture[0];
			heavy.transform.FindChild("heavy_parnt/heavy/biker-v3").GetComponent<Renderer>().material.mainTexture=biker_texture[0];

		}

	}
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public void swap_left()
	{
		if(player_is_heavy)
			heavy.GetComponent<swipe>().move_left_btn();
	}
	public void swap_right()
	{
		if(player_is_heavy)
			heavy.GetComponent<swipe>().move_right_btn();
	}

}
