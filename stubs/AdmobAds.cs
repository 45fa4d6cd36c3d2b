// Stand-in for the ad network's plug-in (AdMob): its rewarded video is always loaded, "plays" at
// once and sends the reward to the caller's handleRewarded, as the network's callback would.
// No ad is fetched or shown.
using UnityEngine;

public class AdmobAds
{
	public static string APPLE_ID = "YOUR_APPLE_ID";

	/// <summary>
	/// What the network's reward setting would grant for one video.
	/// </summary>
	public const int RewardAmount = 1000;

	public static AdmobAds instance = new AdmobAds();

	public bool isRewardReady()
	{
		return true;
	}

	public void showRewardAds(MonoBehaviour caller)
	{
		Debug.Log("AdmobAds: rewarded video played");
		caller.SendMessage("handleRewarded", RewardAmount);
	}
}
