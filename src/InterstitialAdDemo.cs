/*
 * A test-mode AdMob interstitial demo. Start creates the ad once, and the button asks it to cache.
 * When the LOADED event arrives, the ad is shown, so one press leads to display once loading
 * finishes. Escape quits.
 */
using UnityEngine;
using Reign;

public class InterstitialAdDemo : MonoBehaviour {

	//----- Locals:

	static InterstitialAd ad = null;

    //----- Methods:

    void Start() {
        
		InterstitialAdDesc adDesc = new InterstitialAdDesc();
		adDesc.Testing = true;
		
		adDesc.EventCallback = eventCallback;
		
		adDesc.WP8_AdAPI = InterstitialAdAPIs.AdMob;
		adDesc.WP8_AdMob_UnitID = "";
		
		adDesc.iOS_AdAPI = InterstitialAdAPIs.AdMob;
		adDesc.iOS_AdMob_UnitID = "";
		
		adDesc.Android_AdAPI = InterstitialAdAPIs.AdMob;
		adDesc.Android_AdMob_UnitID = "";
        
        // The ad lives in a static field, so eventCallback and OnGUI use the same instance.
        ad = InterstitialAdManager.CreateAd(adDesc, createdCallback);
    }

    void createdCallback(bool success) {

		Debug.Log (success);
		
		if (success == false) {

			Debug.LogError("Failed to create InterstitialAd!");
		}
    }
    
    void eventCallback(InterstitialAdEvents adEvent, string eventMessage) {
		
		Debug.Log (adEvent);
		
		if (adEvent == InterstitialAdEvents.FAILED_TO_LOAD) {

			Debug.LogError (eventMessage);
		}
		
		if (adEvent == InterstitialAdEvents.LOADED) {

			// Show is called only here, after Cache has finished loading the ad.
			ad.Show ();
		}
	}
    
    void OnGUI() {
        GUI.matrix = Matrix4x4.identity;
        GUI.color = Color.white;

        if (GUI.Button(new Rect(0, 0, 128, 64), "Show Ad")) {

			// This only starts loading; display follows through the LOADED event.
			ad.Cache ();
        }
    }

    void Update() {

		if (Input.GetKeyUp(KeyCode.Escape)) ApplicationEx.Quit();
	}
}
