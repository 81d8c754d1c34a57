using UnityEngine;

/// <summary>
/// The single-player coin that CoinGemSpawner places: the Player picking it up adds CoinValue coins.
/// </summary>
public class Coin : MonoBehaviour
{

	public int CoinValue = 25;

	/// <summary>
	/// Pickups only count for objects tagged "Player"; the coin is removed even when no Game
	/// instance exists.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			print ("Add Coins " + CoinValue);
			if (Game.Instance) {
				Game.Instance.CoinsManager.AddCoins (CoinValue);
			}
			Destroy (gameObject);

		}

	}
}
