/*
 * Currency is read and changed with read-modify-write calls on PlayerPrefs, and removals add the
 * negated amount. The static constructor subscribes CreditPurchase to billing before any purchase
 * can be made, so HandlePurchase only forwards the request. Coins and diamonds arrive later, when
 * the success event calls CreditPurchase. Unlocks are PlayerPrefsX bools stored under their own
 * keys.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;

/// <summary>
/// Coins, gems, unlocks and in-app products. Currency lives in CoinsManager's PlayerPrefs keys, so
/// it is shared with the levels. A product is credited only when billing answers that it was paid.
/// </summary>
public static class IAPStoreManager
{
	public class IAPProductInfo
	{
		public string CurrencySymbol;
		public string Price;
		public int Coins;
		public int Diamonds;
	}

	public static string PlacePrefix = "PlaceUnlocked_";
	private const string PurchasedPrefsKey = "IAPStoreManager_Purchased";

	/// <summary>
	/// A pack that leaves out Coins or Diamonds adds 0 of it; petsim_gem_pack adds 0 coins and 50
	/// diamonds.
	/// </summary>
	private static Dictionary<string, IAPProductInfo> Products = new Dictionary<string, IAPProductInfo> {
		{ "petsim_starter_pack", new IAPProductInfo { CurrencySymbol = "$", Price = "1.99", Coins = 5000, Diamonds = 10 } },
		{ "petsim_gem_pack", new IAPProductInfo { CurrencySymbol = "$", Price = "2.99", Diamonds = 50 } },
		{ "petsim_box_of_gold", new IAPProductInfo { CurrencySymbol = "$", Price = "4.99", Coins = 25000 } },
		{ "petsim_pile_of_gems", new IAPProductInfo { CurrencySymbol = "$", Price = "9.99", Diamonds = 150 } },
		{ "petsim_boss_pack", new IAPProductInfo { CurrencySymbol = "$", Price = "19.99", Coins = 100000, Diamonds = 500 } }
	};

	static IAPStoreManager ()
	{
		StoreBilling.PurchaseSucceededEvent += CreditPurchase;
		StoreBilling.PurchaseFailedEvent += (productId, error) => Debug.Log ("Purchase failed " + productId + " : " + error);
	}

	public static int GetNumCoins ()
	{
		return PlayerPrefs.GetInt (CoinsManager.CoinsPrefsKey, 0);
	}

	public static int GetNumDiamonds ()
	{
		return PlayerPrefs.GetInt (CoinsManager.DiamondsPrefsKey, 0);
	}

	public static void AddCoins (int amount)
	{
		// For example, with 100 coins stored, AddCoins(-30) stores 70.
		PlayerPrefs.SetInt (CoinsManager.CoinsPrefsKey, GetNumCoins () + amount);
	}

	public static void RemoveCoins (int amount)
	{
		AddCoins (-amount);
	}

	public static void RemoveDiamonds (int amount)
	{
		AddDiamonds (-amount);
	}

	static void AddDiamonds (int amount)
	{
		PlayerPrefs.SetInt (CoinsManager.DiamondsPrefsKey, GetNumDiamonds () + amount);
	}

	public static bool CheckUnlocked (string key)
	{
		return PlayerPrefsX.GetBool (key, false);
	}

	/// <summary>
	/// Stores the unlock; with save it is written to disk at once.
	/// </summary>
	public static void SaveUnlocked (string key, bool save)
	{
		PlayerPrefsX.SetBool (key, true);
		if (save) {
			PlayerPrefs.Save ();
		}
	}

	public static IAPProductInfo GetProductInfo (string productId)
	{
		// An unknown id throws KeyNotFoundException.
		return Products [productId];
	}

	public static void HandlePurchase (string productId)
	{
		StoreBilling.Purchase (productId);
	}

	public static bool HasBoughtAnyItems ()
	{
		return PlayerPrefsX.GetBool (PurchasedPrefsKey, false);
	}

	static void CreditPurchase (string productId)
	{
		IAPProductInfo product = Products [productId];
		AddCoins (product.Coins);
		AddDiamonds (product.Diamonds);
		// Marks HasBoughtAnyItems and calls PlayerPrefs.Save, which also writes the coin and
		// diamond changes just made.
		SaveUnlocked (PurchasedPrefsKey, true);
		// The coin display refreshes only while a BuildHouseGame instance exists.
		if (BuildHouseGame.Instance) {
			BuildHouseGame.Instance.UpdateCoinsUI ();
		}
	}
}
