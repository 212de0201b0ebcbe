/*
 * Keeps one video-ad controller alive across scene loads and registers Applifier Impact callbacks.
 * Those callbacks log events and report analytics screens. At the end of a level it shows a video,
 * and the gap between videos grows. Levels are counted only after the campaigns-available callback
 * has fired.
 */
using UnityEngine;



public class ApplifierLauncher : MonoBehaviour {

	
	int levelsPlayed =0;
	[Range( 1, 10)] public int maxLevelToLaunch = 5;
	int levelToLaunch = 2;
	bool _campaignsAvailable = false;
	private bool  theChosenOne;
	private void Awake() {

		theChosenOne = false;
		DontDestroyOnLoad(this);
		
		// If more than one tagged object exists, this copy destroys itself before registering any
		// delegates, because theChosenOne was just reset to false. The first instance keeps
		// running and the delegates are set once.
		if (GameObject.FindGameObjectsWithTag("ApplifierImpact").Length == 1) theChosenOne = true;
		else if (!theChosenOne) {
			Destroy(gameObject);
			return;
		}

		ApplifierImpactMobile.setCampaignsAvailableDelegate(ApplifierImpactCampaignsAvailable);
		ApplifierImpactMobile.setCloseDelegate(ApplifierImpactClose);
		ApplifierImpactMobile.setOpenDelegate(ApplifierImpactOpen);
		ApplifierImpactMobile.setCampaignsFetchFailedDelegate(ApplifierImpactCampaignsFetchFailed);
		ApplifierImpactMobile.setVideoCompletedDelegate(ApplifierImpactVideoCompleted);
		ApplifierImpactMobile.setVideoStartedDelegate(ApplifierImpactVideoStarted);
			
    
	}
		
	public void ApplifierImpactCampaignsAvailable()
	{
		Debug.Log("IMPACT: CAMPAIGNS READY!");
		// This flag gates all level counting in LaunchVideoOnEndLevel.
		_campaignsAvailable = true;
		Analytics.changeScreen("Ads Video Campaing ready");
		
	
	}

	public void ApplifierImpactCampaignsFetchFailed(){
		Debug.Log("IMPACT: CAMPAIGNS FETCH FAILED!");
		
		
	}

	public void ApplifierImpactOpen()
	{
		Debug.Log("IMPACT: OPEN!");
		
	}
	
	public void ApplifierImpactClose()
	{
		Debug.Log("IMPACT: CLOSE!");
		Analytics.changeScreen("Ads Video Close");
		
	}
	
	public void ApplifierImpactVideoCompleted(string rewardItemKey, bool skipped)
	{
		Debug.Log("IMPACT: VIDEO COMPLETE : " + rewardItemKey+ " - "+skipped);
		
		Analytics.changeScreen("Ads Video Complete");
		
	}
	
	public void ApplifierImpactVideoStarted()
	{
		Debug.Log("IMPACT: VIDEO STARTED!");
		
		Analytics.changeScreen("Ads Video Start");
		
        
	}
	
	public void LaunchVideoOnEndLevel () {
		Debug.Log("IMPACT: VIDEO Required! campaing:"+ transform.GetComponent<ApplifierImpactMobile>().gameId);
		Debug.Log("Level:" +(levelsPlayed+1) + "/" + levelToLaunch);
		//--
		if (_campaignsAvailable)
		{
			levelsPlayed ++;
			// levelToLaunch starts at 2, so the first video plays after 2 counted levels. The
			// threshold then rises to 3, then 4, and stops at maxLevelToLaunch, which defaults to
			// 5. That gives gaps of 2, 3, 4, 5, 5… levels.
			if(levelsPlayed >= levelToLaunch)
			{
				
				levelsPlayed = 0;
				
				if (levelToLaunch < maxLevelToLaunch)
					levelToLaunch ++;

				Analytics.changeScreen("Ads Video Invoke");

				ApplifierImpactMobileExternal.Log("Open Cochi video");
				// The game id is read from an ApplifierImpactMobile component on the same object.
				ApplifierImpactMobile.showImpact(transform.GetComponent<ApplifierImpactMobile>().gameId);
			}
		}
		else
		{
			Debug.Log("IMPACT: Campaing not Available");
			
			Analytics.changeScreen("Ads Video error");
		}
	}
	
}
