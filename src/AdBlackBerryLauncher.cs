/*
 * Shows and hides one BlackBerry 10 banner ad. Start builds the ad description, choosing the zone
 * by the test flag. LaunchAd creates the ad on its first call and makes it visible. RemoveAd only
 * hides it, so later launches reuse the same ad.
 */
using UnityEngine;
using Reign;

public class AdBlackBerryLauncher : MonoBehaviour 
{	
	//----------Privates:
	
	private AdDesc adDesc;
	private Ad ad;
	
	//----------Variables:

	public string adStatus;
	
	public bool test = false;
	
	public string wp8AppID;
	public string wp8UnitID;
	public string wp8AdMobUnit;

	private string zoneID;

	void Start()
	{
		if(test)
		{
			zoneID = "117145";
		}
		else
		{
			zoneID = "260397";
		}
		
		
		adDesc 							= new AdDesc();
		adDesc.Visible 					= true;
		adDesc.BB10_BlackBerryAdvertising_ZoneID = zoneID;

	}
	
	public void LaunchAd()
	{
		
		try
		{
        	// LaunchAd relies on Start having already filled adDesc. Any exception is only logged.
        	if (ad == null)
			{
				ad = AdManager.CreateAd(adDesc, adCreatedCallback);
			}
			
			ad.Visible = true;
		}
		
		catch (System.Exception ex)
		{
			Debug.Log("exceptoin: "+ex);
		}
		
	}
	public void RemoveAd(){
		
		try
		{
        	if (ad != null)
			{
				ad.Visible = false;
			}
		}
		
		catch (System.Exception ex)
		{
			Debug.Log("exceptoin: "+ex);
		}
		
	}
	/// <summary>
	/// AdManager calls this when creation finishes, and the result is kept in adStatus.
	/// </summary>
	void adCreatedCallback(bool succeeded) {
		adStatus = (succeeded ? "Ads Succeded" : "Ads Failed");
		Debug.Log (adStatus); 
	}
}
