/*
 * Runs the shop panel: it fills the reward and product price labels, hides the rating reward item
 * once claimed, and starts in-app purchases. The public static amounts are shared values;
 * BuildHouseGame, for example, credits NumCoinsRewardedVideo per video. Each purchase button
 * passes a product id to IAPStoreManager, shows a loading icon for half a second, then closes
 * whichever shop panel exists, StartUI's or BuildHouseGame's.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Prime31;

public class Shop : MonoBehaviour
{

	public static int NumCoinsRewardedVideo = 2000;
	public static int NumCoinsRating = 2000;
	public static int NumCoinsSurvey = 3500;
	public static int StartNumCoins = 400;
	public static int StartNumDiamonds = 5;
	public static int InviteFriendsDiamonds = 10;

	public GameObject ShopCanvas;
	public GameObject LoadingIcon;

	public GameObject RewardedShopItem;
	public GameObject SurveyShopItem;
	public GameObject InviteFriendsItem;

	public Text SurveyText;

	public Text StarterPackText;
	public Text GemPackText;
	public Text BoxGoldText;
	public Text PileGemsText;
	public Text BossPackText;

	public Text RateRewardText;
	public Text RewardedVideoText;
	public Text InviteFriendsText;

	private bool Inited;

	// Use this for initialization
	void Start ()
	{
	}

	void OnEnable ()
	{
		// Labels are filled only on the first enable of this component; later enables skip
		// straight to the rating check.
		if (!Inited) {
			if (RewardedVideoText) {
				RewardedVideoText.text = string.Format ("{0} Coins", NumCoinsRewardedVideo);
			}

			if (RateRewardText) {
				RateRewardText.text = string.Format ("{0} Coins", NumCoinsRating);
			}

			if (SurveyText) {
				SurveyText.text = string.Format ("{0} Coins", NumCoinsSurvey);
			}

			IAPStoreManager.IAPProductInfo p = IAPStoreManager.GetProductInfo ("petsim_starter_pack");
			// The label is the currency symbol and price joined with no space, as GetProductInfo
			// returns them for that id.
			StarterPackText.text = string.Format ("{0}{1}", p.CurrencySymbol, p.Price);

			p = IAPStoreManager.GetProductInfo ("petsim_gem_pack");
			GemPackText.text = string.Format ("{0}{1}", p.CurrencySymbol, p.Price);

			p = IAPStoreManager.GetProductInfo ("petsim_box_of_gold");
			BoxGoldText.text = string.Format ("{0}{1}", p.CurrencySymbol, p.Price);

			p = IAPStoreManager.GetProductInfo ("petsim_pile_of_gems");
			PileGemsText.text = string.Format ("{0}{1}", p.CurrencySymbol, p.Price);

			p = IAPStoreManager.GetProductInfo ("petsim_boss_pack");
			BossPackText.text = string.Format ("{0}{1}", p.CurrencySymbol, p.Price);

			Inited = true;

		}

		print ("RateRewarded : " + PlayerPrefsX.GetBool ("RateRewarded", false));

		// This check runs on every enable, so once the RateRewarded flag is set the item stays
		// hidden from the next opening on.
		if (RewardedShopItem) {
			RewardedShopItem.SetActive (!PlayerPrefsX.GetBool ("RateRewarded", false));
		}
	}

	public void PurchaseStarterPack ()
	{
		// The purchase methods differ only in product id, which must match the id used in OnEnable
		// so the shown price fits.
		IAPStoreManager.HandlePurchase ("petsim_starter_pack");
		StartCoroutine (ShowStoreLoading ());
	}

	public void PurchaseGemPack ()
	{
		IAPStoreManager.HandlePurchase ("petsim_gem_pack");
		StartCoroutine (ShowStoreLoading ());
	}

	public void PurchaseBoxGold ()
	{
		IAPStoreManager.HandlePurchase ("petsim_box_of_gold");
		StartCoroutine (ShowStoreLoading ());
	}

	public void PurchasePileGems ()
	{
		IAPStoreManager.HandlePurchase ("petsim_pile_of_gems");
		StartCoroutine (ShowStoreLoading ());
	}

	public void PurchaseBossPack ()
	{
		IAPStoreManager.HandlePurchase ("petsim_boss_pack");
		StartCoroutine (ShowStoreLoading ());
	}

	/// <summary>
	/// The panel closes after a fixed 0.5 seconds whether or not the purchase has finished, and
	/// both panels close if both singletons exist.
	/// </summary>
	IEnumerator ShowStoreLoading ()
	{
		float timeWait = 0.5f;

		LoadingIcon.SetActive (true);
		yield return new WaitForSeconds (timeWait);
		LoadingIcon.SetActive (false);

		if (StartUI.Instance) {
			StartUI.Instance.HideShopPanel ();
		}

		if (BuildHouseGame.Instance) {
			BuildHouseGame.Instance.ShowHideShopPanel (false);
		}
	}
}
