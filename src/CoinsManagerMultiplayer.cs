/*
 * The multiplayer counterpart of the coin manager. It uses the same PlayerPrefs keys, so balances
 * are shared with the single-player scenes. Labels are found by object name on each refresh, and
 * sounds come from MultiplayerGame.Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsManagerMultiplayer : MonoBehaviour
{

	public static string CoinsPrefsKey = "CoinsPrefsKey";
	public static string DiamondsPrefsKey = "DiamondsPrefsKey";
	public static string initialFreeCoinsGivenKey = "initialFreeCoinsGivenKey";

	// Use this for initialization
	void Start ()
	{
		UpdateCoinsUI ();
	}

	private void UpdateCoinsUI ()
	{
		// Looks up objects named CoinsLabel and DiamondsLabel every time; if either is missing or
		// has no Text component, this throws.
		GameObject.Find ("CoinsLabel").GetComponent<Text> ().text = string.Format ("{0}", PlayerPrefs.GetInt (CoinsPrefsKey, 0));
		GameObject.Find ("DiamondsLabel").GetComponent<Text> ().text = string.Format ("{0}", PlayerPrefs.GetInt (DiamondsPrefsKey, 0));
	}

	public void AddCoins (int numCoins, bool updateCoinsUI = true)
	{
		PlayerPrefs.SetInt (CoinsPrefsKey, PlayerPrefs.GetInt (CoinsPrefsKey, 0) + numCoins);

		if (updateCoinsUI) {
			UpdateCoinsUI ();
		}

		MultiplayerGame.Instance.PlayCoinCollectSound ();

	}

	/// <summary>
	/// Adds exactly one diamond on each call.
	/// </summary>
	public void AddDiamonds (bool updateCoinsUI = true)
	{
		PlayerPrefs.SetInt (DiamondsPrefsKey, PlayerPrefs.GetInt (DiamondsPrefsKey, 0) + 1);

		if (updateCoinsUI) {
			UpdateCoinsUI ();
		}

		MultiplayerGame.Instance.PlayCoinCollectSound ();
	}
}
