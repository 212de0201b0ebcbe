/*
 * Reports the platform through Analytics at start, and turns the first quit request into a delayed
 * quit after quitDelay seconds.
 */
using UnityEngine;

public class AnalyticsEvents : MonoBehaviour {

	private RuntimePlatform platform;
	private float appTime;
	private bool quitHasInvoked;
	private float quitTimer;

	public float quitDelay = 1f;

	void Start(){
		appTime = Time.time;
		platform = Application.platform;
		Analytics.changeScreen("Platform: "+platform.ToString());
	}

	void Update(){
		if(quitHasInvoked && (Time.time - quitTimer >= quitDelay)){
			Application.Quit();
		}
	}	

	void OnApplicationQuit(){		
		if(!quitHasInvoked){
			// The second quit call from Update goes through because the flag is already set.
			Application.CancelQuit();
			quitHasInvoked = true;
			quitTimer = Time.time;
		}
	}

}
