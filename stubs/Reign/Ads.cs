// Stand-in for the Reign plug-in's ads and ApplicationEx: no ad network is reached; a banner's
// showing (with its zone) and hiding, and an interstitial's loading and showing, are logged.
using UnityEngine;

namespace Reign
{
	public delegate void AdCreatedCallbackMethod(bool succeeded);
	public delegate void InterstitialAdCreatedCallbackMethod(bool succeeded);
	public delegate void InterstitialAdEventCallbackMethod(InterstitialAdEvents adEvent, string eventMessage);

	public enum InterstitialAdAPIs { AdMob }
	public enum InterstitialAdEvents { LOADED, FAILED_TO_LOAD }

	public class AdDesc
	{
		public bool Visible;
		public string BB10_BlackBerryAdvertising_ZoneID;
	}

	public class Ad
	{
		internal string zoneID;
		bool visible;
		public bool Visible
		{
			get { return visible; }
			set { visible = value; Debug.Log(value ? "Banner ad shown in zone " + zoneID : "Banner ad hidden"); }
		}
	}

	public static class AdManager
	{
		public static Ad CreateAd(AdDesc desc, AdCreatedCallbackMethod createdCallback)
		{
			var ad = new Ad { zoneID = desc.BB10_BlackBerryAdvertising_ZoneID };
			createdCallback(true);
			return ad;
		}
	}

	public class InterstitialAdDesc
	{
		public bool Testing;
		public InterstitialAdEventCallbackMethod EventCallback;
		public InterstitialAdAPIs WP8_AdAPI, iOS_AdAPI, Android_AdAPI;
		public string WP8_AdMob_UnitID, iOS_AdMob_UnitID, Android_AdMob_UnitID;
	}

	public class InterstitialAd
	{
		readonly InterstitialAdDesc desc;
		internal InterstitialAd(InterstitialAdDesc desc) { this.desc = desc; }
		/// <summary>Loads the ad: LOADED arrives through the description's EventCallback.</summary>
		public void Cache() { desc.EventCallback(InterstitialAdEvents.LOADED, null); }
		public void Show() { Debug.Log("Interstitial ad shown"); }
	}

	public static class InterstitialAdManager
	{
		public static InterstitialAd CreateAd(InterstitialAdDesc desc, InterstitialAdCreatedCallbackMethod createdCallback)
		{
			var ad = new InterstitialAd(desc);
			createdCallback(true);
			return ad;
		}
	}

	public static class ApplicationEx
	{
		public static void Quit() { Application.Quit(); }
	}
}
