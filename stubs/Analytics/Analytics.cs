// Stand-in for the analytics plug-in: no service is reached; each screen is logged.
using UnityEngine;

public static class Analytics
{
	public static void changeScreen(string screenName) { Debug.Log("Analytics: " + screenName); }
}
