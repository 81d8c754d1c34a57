// Stand-ins for outside services that cannot be had here and are not rebuilt: Appodeal (ads),
// Amazon GameCircle (sign-in, leaderboards, achievements), UniRate (rating prompt), Prime31's
// Android share sheet and mail composer, and the store's billing. Each logs what it was asked.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	/// <summary>No ad network here: nothing is ever loaded, and show only logs.</summary>
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int SKIPPABLE_VIDEO = 2;
		public const int REWARDED_VIDEO = 4;

		public static bool isLoaded (int adTypes)
		{
			return false;
		}

		public static bool show (int adTypes, string placement)
		{
			Debug.Log (string.Format ("Appodeal.show {0} {1}", adTypes == INTERSTITIAL ? "INTERSTITIAL" : adTypes == SKIPPABLE_VIDEO ? "SKIPPABLE_VIDEO" : "REWARDED_VIDEO", placement));
			return false;
		}
	}
}

/// <summary>Init reports the service ready at once.</summary>
public static class AGSClient
{
	public static event Action ServiceReadyEvent;
	public static event Action<string> ServiceNotReadyEvent;

	public static void Init (bool supportsLeaderboards, bool supportsAchievements, bool supportsWhispersync)
	{
		Debug.Log ("AGSClient.Init");
		if (ServiceReadyEvent != null) {
			ServiceReadyEvent ();
		}
	}
}

public static class AGSLeaderboardsClient
{
	public static event Action<string> SubmitScoreSucceededEvent;
	public static event Action<string, string> SubmitScoreFailedEvent;

	public static void SubmitScore (string leaderboardId, long score)
	{
		Debug.Log (string.Format ("AGSLeaderboardsClient.SubmitScore {0} {1}", leaderboardId, score));
		if (SubmitScoreSucceededEvent != null) {
			SubmitScoreSucceededEvent (leaderboardId);
		}
	}

	public static void ShowLeaderboardsOverlay ()
	{
		Debug.Log ("AGSLeaderboardsClient.ShowLeaderboardsOverlay");
	}
}

public static class AGSAchievementsClient
{
	public static event Action<string> UpdateAchievementSucceededEvent;
	public static event Action<string, string> UpdateAchievementFailedEvent;

	public static void UpdateAchievementProgress (string achievementId, float progress)
	{
		Debug.Log (string.Format ("AGSAchievementsClient.UpdateAchievementProgress {0} {1}", achievementId, progress));
		if (UpdateAchievementSucceededEvent != null) {
			UpdateAchievementSucceededEvent (achievementId);
		}
	}
}

/// <summary>The rating prompt; a host asks it to prompt with ShowPrompt.</summary>
public class UniRate : MonoBehaviour
{
	public delegate void OnPromptedForRatingDelegate ();

	public event OnPromptedForRatingDelegate OnPromptedForRating;

	public bool useCustomizedPromptView;

	static UniRate instance;

	public static UniRate Instance {
		get {
			if (!instance) {
				instance = new GameObject ("UniRateManager").AddComponent<UniRate> ();
			}
			return instance;
		}
	}

	public bool ratedThisVersion {
		get { return PlayerPrefs.GetInt ("UniRateRatedVersionChecked", 0) == 1; }
		set { PlayerPrefs.SetInt ("UniRateRatedVersionChecked", value ? 1 : 0); }
	}

	public bool declinedThisVersion {
		get { return PlayerPrefs.GetInt ("UniRateDeclinedVersionChecked", 0) == 1; }
		set { PlayerPrefs.SetInt ("UniRateDeclinedVersionChecked", value ? 1 : 0); }
	}

	/// <summary>With the customized view, raises OnPromptedForRating for the game to show its own panel.</summary>
	public void ShowPrompt ()
	{
		if (useCustomizedPromptView) {
			if (OnPromptedForRating != null) {
				OnPromptedForRating ();
			}
		} else {
			Debug.Log ("UniRate: standard rating prompt");
		}
	}

	public void RateIfNetworkAvailable ()
	{
		Debug.Log ("UniRate: open the store's rating page");
	}
}

namespace Prime31
{
	/// <summary>The phone's share sheet and mail composer: what would be shared or sent is logged.</summary>
	public static class EtceteraAndroid
	{
		public static void shareWithNativeShareIntent (string text, string subject, string chooserText, string pathToImage = null)
		{
			Debug.Log (string.Format ("Share \"{0}\": {1}", subject, text));
		}

		public static void showEmailComposer (string toAddress, string subject, string text, bool isHTML)
		{
			Debug.Log (string.Format ("Email to {0} \"{1}\": {2}", toAddress, subject, text));
		}
	}

	/// <summary>
	/// The store's billing service, not rebuilt: a purchase is answered on the next frame by an
	/// event, and the answer is unpaid unless a test's own call has set AnswerPaidForTest.
	/// </summary>
	public static class StoreBilling
	{
		public static event Action<string> PurchaseSucceededEvent;
		public static event Action<string, string> PurchaseFailedEvent;

		static readonly List<string> pending = new List<string> ();
		static bool answersPaid;

		static StoreBilling ()
		{
			Host.Ticking += Answer;
			Host.Resetting += () => {
				pending.Clear ();
				answersPaid = false;
			};
		}

		/// <summary>For tests only: lets the stand-in answer paid.</summary>
		public static void AnswerPaidForTest (bool paid)
		{
			answersPaid = paid;
		}

		public static void Purchase (string productId)
		{
			Debug.Log ("Billing: purchase " + productId);
			pending.Add (productId);
		}

		static void Answer (float dt)
		{
			foreach (string productId in pending.ToArray ()) {
				pending.Remove (productId);
				if (answersPaid && PurchaseSucceededEvent != null) {
					PurchaseSucceededEvent (productId);
				} else if (!answersPaid && PurchaseFailedEvent != null) {
					PurchaseFailedEvent (productId, "not paid: no billing service on this machine");
				}
			}
		}
	}
}
