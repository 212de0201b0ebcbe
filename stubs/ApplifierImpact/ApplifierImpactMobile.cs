// Stand-in for the Applifier Impact video-ad plug-in: no network; campaigns are reported available
// once the component starts, and showImpact runs open, video started, video completed and close.
using UnityEngine;

public class ApplifierImpactMobile : MonoBehaviour
{
	public delegate void Notice();
	public delegate void VideoCompleted(string rewardItemKey, bool skipped);

	public string gameId;

	static Notice campaignsAvailable, campaignsFetchFailed, open, close, videoStarted;
	static VideoCompleted videoCompleted;

	public static void setCampaignsAvailableDelegate(Notice d) { campaignsAvailable = d; }
	public static void setCampaignsFetchFailedDelegate(Notice d) { campaignsFetchFailed = d; }
	public static void setOpenDelegate(Notice d) { open = d; }
	public static void setCloseDelegate(Notice d) { close = d; }
	public static void setVideoStartedDelegate(Notice d) { videoStarted = d; }
	public static void setVideoCompletedDelegate(VideoCompleted d) { videoCompleted = d; }

	void Start()
	{
		if (campaignsAvailable != null) campaignsAvailable();
	}

	public static bool showImpact(string gameId)
	{
		Debug.Log("Video ad " + gameId + " shown");
		if (open != null) open();
		if (videoStarted != null) videoStarted();
		if (videoCompleted != null) videoCompleted("", false);
		if (close != null) close();
		return true;
	}
}

public static class ApplifierImpactMobileExternal
{
	public static void Log(string message) { Debug.Log("ApplifierImpact: " + message); }
}
