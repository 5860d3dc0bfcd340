// Stand-ins for the share and vibration plug-ins (not rebuilt): each call prints what the phone
// would do.
using System;

public static class SocialNetworks
{
	public static void ShareURL (string text, string url) { Console.WriteLine ("share: " + text + " " + url); }
}

public static class Vibration
{
	public static void Vibrate (long milliseconds) { Console.WriteLine ("vibrate: " + milliseconds + " ms"); }
}
