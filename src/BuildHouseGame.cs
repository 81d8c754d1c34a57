/*
 * Holds the house-building scene's UI references and exposes them through a static Instance, which
 * is set in Awake. It offers helpers to clear the item list, refresh the coin and diamond labels,
 * toggle the shop and load the Loading scene. HousePurchaseItem and HouseCameraController reach it
 * through Instance, so Awake must run before they use it.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class BuildHouseGame : MonoBehaviour
{

	public static BuildHouseGame Instance;

	[Header ("UI")]
	public GameObject HouseItemScrollContent;
	public GameObject HouseItemScrollPrefab;
	public GameObject ShowItemsPanel;

	[Header ("Shop")]
	public Text CoinsText;
	public Text DiamondsText;

	public GameObject ShopPanel;
	public GameObject MoreCoinsPanel;

	public float FlyInTime = 2f;

	void Awake ()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		HideShowItemsPanel ();

	}
	
	/// <summary>
	/// Destroys every entry under the scroll content as well as hiding the panel, so the next Show
	/// starts from an empty list.
	/// </summary>
	public void HideShowItemsPanel ()
	{
		ShowItemsPanel.SetActive (false);
		foreach (Transform t in HouseItemScrollContent.transform) {
			Destroy (t.gameObject);
		}
	}

	public void ShowRewardedVideo ()
	{
		// Coins are credited right after ShowRewardedAd returns, and the labels are then
		// refreshed.
		AdMediation.Instance.ShowRewardedAd ();
		IAPStoreManager.AddCoins (Shop.NumCoinsRewardedVideo);
		UpdateCoinsUI ();
	}

	public void UpdateCoinsUI ()
	{
		// Either label may be unassigned, and each one is written only when present.
		if (CoinsText) {
			CoinsText.text = string.Format ("{0}", IAPStoreManager.GetNumCoins ());
		}

		if (DiamondsText) {
			DiamondsText.text = string.Format ("{0}", IAPStoreManager.GetNumDiamonds ());
		}
	}

	public void ShowHideShopPanel (bool show = true)
	{
		print ("ShowHideShopPanel " + show);
		ShopPanel.SetActive (show);
	}

	public void ShowLoadingScene ()
	{
		Application.LoadLevel ("Loading");

	}


}
