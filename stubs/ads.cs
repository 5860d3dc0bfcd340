// Stand-ins for the ad services (not rebuilt): the AdMob banner script, Heyzap, AdBuddiz, Unity
// Ads and the Java interstitial plug-in reached through AndroidJavaObject. Each shown or requested
// ad prints one line; nothing is fetched.
using System;

public static class GoogleMobileAdsDemoScript
{
	public static void ShowBanner () { Console.WriteLine ("ad: banner shown"); }
	public static void HideBanner () { Console.WriteLine ("ad: banner hidden"); }
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start (string publisherId, int options) { Console.WriteLine ("ad: heyzap started"); }
}

public static class HZInterstitialAd
{
	public static void fetch (string tag) { Console.WriteLine ("ad: heyzap interstitial fetched"); }
	public static void show (string tag) { Console.WriteLine ("ad: heyzap interstitial shown"); }
}

public static class AdBuddizBinding
{
	public static void SetAndroidPublisherKey (string key) { Console.WriteLine ("ad: adbuddiz key set"); }
	public static void CacheAds () { Console.WriteLine ("ad: adbuddiz ads cached"); }
	public static void ShowAd () { Console.WriteLine ("ad: adbuddiz ad shown"); }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string gameId, bool testMode) { Console.WriteLine ("ad: unity ads initialized"); }
		public static void Show () { Console.WriteLine ("ad: unity ads video shown"); }
	}
}

namespace com.example.googleplayplugin
{
	/// <summary>The Java interstitial plug-in: loaded once loading was asked for.</summary>
	public class playads
	{
		bool loading;

		public void playintads (string unitId) { loading = true; }
		public bool isInterstitialLoaded () { return loading; }
		public void displayInterstitial () { Console.WriteLine ("ad: interstitial shown"); }
	}
}
