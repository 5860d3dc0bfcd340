/*
 * Creates an Android Java object on Awake and asks it to load an interstitial, then polls it every
 * frame and displays the ad once it reports loaded.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour {

	[System.NonSerialized]
	public static  string InterUnit_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	
	/// <summary>
	/// Cleared after the first display, so later loaded ads stay hidden until this is set true
	/// again.
	/// </summary>
	public bool bol_ = true;
	
	// Static singleton property
	[System.NonSerialized]
	static AdmobInterstitial s_Controller;
	
	[System.NonSerialized]
	private static AndroidJavaObject jo;
	[System.NonSerialized]
	private static int iTime;
	
	
	void Awake()
	{
		s_Controller = this;
		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
		jo.Call("playintads",InterUnit_Id);
	
	}
	
	void Update()
	{
		if(jo.Call<bool>("isInterstitialLoaded") && bol_==true)
		{
			bol_ = false;
			jo.Call("displayInterstitial");
		}
	}
	
}
