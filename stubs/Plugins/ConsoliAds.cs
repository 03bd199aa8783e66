// Stand-in for the ConsoliAds ad and analytics service: each call prints what was asked. No ad is
// shown and no reward is given.
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();

	public void LogScreen(string screenName) { Debug.Log("[ConsoliAds] LogScreen " + screenName); }

	public void ShowInterstitial(int sceneIndex) { Debug.Log("[ConsoliAds] ShowInterstitial " + sceneIndex + ": no ad shown"); }

	public void ShowRewardedVideo(int sceneIndex) { Debug.Log("[ConsoliAds] ShowRewardedVideo " + sceneIndex + ": no ad shown, no reward"); }
}
