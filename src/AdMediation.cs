using UnityEngine;
using AppodealAds.Unity.Api;

/// <summary>
/// Shows ads through Appodeal; Instance is the most recently awoken copy.
/// </summary>
public class AdMediation : MonoBehaviour
{
	public static AdMediation Instance;

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// The skippable video is used when allowed and loaded, else an interstitial.
	/// </summary>
	public void ShowInterstitalAd (bool allowSkippableVideo)
	{
		if (allowSkippableVideo && Appodeal.isLoaded (Appodeal.SKIPPABLE_VIDEO)) {
			Appodeal.show (Appodeal.SKIPPABLE_VIDEO, "non_rewarded_skippable");
		} else {
			Appodeal.show (Appodeal.INTERSTITIAL, "non_rewarded_interstital");
		}
	}

	public void ShowRewardedAd ()
	{
		Appodeal.show (Appodeal.REWARDED_VIDEO, "rewarded_video");
	}
}
