/*
 * Stores the coin and diamond balances in PlayerPrefs and mirrors them into two UI labels. Each
 * add reads the stored value and writes back the sum. It then optionally refreshes the labels and
 * plays the collect sound through Game.Instance, which must exist. The positional AddDiamond also
 * spawns Game's diamond particle at the pickup point.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsManager : MonoBehaviour
{

	public static string CoinsPrefsKey = "CoinsPrefsKey";
	public static string DiamondsPrefsKey = "DiamondsPrefsKey";
	public static string initialFreeCoinsGivenKey = "initialFreeCoinsGivenKey";

	public Text CoinsText;
	public Text DiamondsText;

	void Awake ()
	{

	}

	// Use this for initialization
	void Start ()
	{
		UpdateCoinsText ();
	}

	void UpdateCoinsText ()
	{
		// Missing keys read as 0, so a fresh install shows 0 coins and 0 diamonds. Both labels
		// must be assigned.
		CoinsText.text = string.Format ("{0}", PlayerPrefs.GetInt (CoinsPrefsKey, 0));
		DiamondsText.text = string.Format ("{0}", PlayerPrefs.GetInt (DiamondsPrefsKey, 0));
	}

	public void AddCoins (int numCoins, bool updateCoinsUI = true)
	{
		// numCoins is added as given, so a negative value lowers the balance.
		PlayerPrefs.SetInt (CoinsPrefsKey, PlayerPrefs.GetInt (CoinsPrefsKey, 0) + numCoins);

		if (updateCoinsUI) {
			UpdateCoinsText ();
		}

		Game.Instance.PlayCoinCollectSound ();
	}

	public void AddDiamond (Vector3 position, bool updateCoinsUI = true)
	{
		PlayerPrefs.SetInt (DiamondsPrefsKey, PlayerPrefs.GetInt (DiamondsPrefsKey, 0) + 1);

		if (updateCoinsUI) {
			UpdateCoinsText ();
		}

		Game.Instance.PlayCoinCollectSound ();

		GameObject diamondParticle = Instantiate (Game.Instance.DiamondParticlePrefab);
		// The particle is placed in world space at the position passed by the caller, such as a
		// Diamond pickup's own position.
		diamondParticle.transform.position = position;
	}

	// Used to complete challenges etc
	public void AddDiamond (bool updateCoinsUI = true)
	{
		PlayerPrefs.SetInt (DiamondsPrefsKey, PlayerPrefs.GetInt (DiamondsPrefsKey, 0) + 1);

		if (updateCoinsUI) {
			UpdateCoinsText ();
		}

		Game.Instance.PlayCoinCollectSound ();
	}
}
