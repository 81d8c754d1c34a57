/*
 * Shows custom rating panels instead of UniRate's default prompt whenever UniRate raises its
 * prompt event. A high rating asks UniRate to rate if the network is available, then marks this
 * version rated and closes the panels. A low rating marks it rated and switches to a feedback
 * panel with an email composer. Closing sets the declined flag and hides both panels.
 */
using UnityEngine;

public class Rate : MonoBehaviour 
{
	public GameObject RatePanel;
	public GameObject BadRatePanel;

	void Awake()
	{
		UniRate.Instance.useCustomizedPromptView = true;
		UniRate.Instance.OnPromptedForRating += ShowRatingPrompt;
	}

	void Start()
	{
	}

	void ShowRatingPrompt()
	{
		Debug.LogWarning("ShowRatingPrompt");

		RatePanel.SetActive(true);
	}

	public void DoRating()
	{
		Debug.Log("DoRating");

		UniRate.Instance.RateIfNetworkAvailable();
		UniRate.Instance.ratedThisVersion = true;
	}

	public void CloseRatePanel()
	{
		UniRate.Instance.declinedThisVersion = true;
		RatePanel.SetActive(false);
		BadRatePanel.SetActive(false);
	}

	public void RateLow()
	{
		Debug.Log("RateLow");

		UniRate.Instance.ratedThisVersion = true;
		BadRatePanel.SetActive (true);
		RatePanel.SetActive (false);
	}

	public void RateHigh()
	{
		Debug.Log("RateHigh");

		DoRating();
		CloseRatePanel();
	}

	public void SendBadRateEmail()
	{
		Debug.Log("SendBadRateEmail");
		
		RatePanel.SetActive (false);
		Prime31.EtceteraAndroid.showEmailComposer("support@petsim.example", "Pet Sim Feedback (Android)", string.Empty, false);
		CloseRatePanel();
	}


	private void OnDisable()
	{
		// Removing the handler stops the shared UniRate instance from calling into this panel
		// after it is disabled.
		UniRate.Instance.OnPromptedForRating -= ShowRatingPrompt;		
	}

	
	void OnDestroy()
	{
		UniRate.Instance.OnPromptedForRating -= ShowRatingPrompt;		
	}
	
}
