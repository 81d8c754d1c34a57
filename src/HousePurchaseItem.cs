/*
 * Manages one furnishing slot in the house: the items it can hold, their prices, and which one is
 * placed. Show fills the shared item list with one entry per item. BuyItem unlocks an item by
 * rewarded video, coins or diamonds. DisplaySelectedItem places the chosen model and saves its
 * name under the slot's object name, which Start reads to restore it next session. Unlock state
 * lives in IAPStoreManager, keyed by the item model's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class HousePurchaseItem : MonoBehaviour
{

	public Transform Placement;

	public HouseItem[] HouseItems;

	/// <summary>
	/// Keys are a prefix plus a name, so slots or items that share a name also share saved state.
	/// </summary>
	private const string HousePurchaseItemPrefix = "HousePurchaseItem_";
	private const string HousePurchaseItemCurrentPrefix = "HousePurchaseItemCurrent_";

	#region MonoBehaviour implementation

	public void Start ()
	{
		CheckForCurrentItem ();
	}

	#endregion

	void CheckForCurrentItem ()
	{
		// An empty string means nothing has ever been placed in this slot.
		string s = PlayerPrefs.GetString (HousePurchaseItemCurrentPrefix + name, string.Empty);
		print (s + " " + s);
		
		if (!string.IsNullOrEmpty (s)) {
			DisplaySelectedItem (s);
		}
	}

	public void Show ()
	{
		foreach (Transform t in BuildHouseGame.Instance.HouseItemScrollContent.transform) {
			Destroy (t.gameObject);
		}

		BuildHouseGame.Instance.ShowItemsPanel.SetActive (true);
		foreach (HouseItem item in HouseItems) {
			GameObject o = Instantiate (BuildHouseGame.Instance.HouseItemScrollPrefab);

			GameObject model = Instantiate (item.ItemModel, o.transform);
			// The handler carries the prefab's name, which BuyItem and DisplaySelectedItem match
			// against ItemModel.name.
			HouseItemForPurchase hip = model.AddComponent<HouseItemForPurchase> ();
			hip.PurchaseItem = this;
			hip.ItemName = item.ItemModel.name;

			HouseItemUI hiUI = o.GetComponent<HouseItemUI> ();

			// Bought is refreshed from saved unlock state each time, overriding the serialized
			// field.
			item.Bought = IAPStoreManager.CheckUnlocked (HousePurchaseItemPrefix + item.ItemModel.name);

			if (item.Bought) {
				o.transform.Find ("LockDialog").gameObject.SetActive (false);
			} else {
				if (item.VideoUnlock) {
					hiUI.DiamondImage.enabled = false;
					hiUI.CoinsImage.enabled = false;
					hiUI.PriceLabel.text = string.Empty;
					hiUI.VideoImage.enabled = true;
				} else {
					hiUI.DiamondImage.enabled = item.NumDiamonds > 0;
					hiUI.CoinsImage.enabled = item.NumCoins > 0;
					// An item with both prices shows both icons, but the label shows the diamond
					// amount. With 5 diamonds and 300 coins, it reads 5.
					hiUI.PriceLabel.text = hiUI.DiamondImage.enabled ? string.Format ("{0}", item.NumDiamonds) : string.Format ("{0}", item.NumCoins);
					hiUI.VideoImage.enabled = false;
				}
			}

			o.transform.parent = BuildHouseGame.Instance.HouseItemScrollContent.transform;
			o.transform.localScale = Vector3.one;
		}

		BuildHouseGame.Instance.ShowItemsPanel.SetActive (true);
	}

	public void BuyItem (string itemName)
	{

		// If several items share the name, the last match wins. If none match, hi stays null and
		// the next line throws.
		HouseItem hi = null;
		foreach (HouseItem item in HouseItems) {
			if (item.ItemModel.name == itemName) {
				hi = item;
			}
		}

		print ("Check Bought " + itemName + " : " + IAPStoreManager.CheckUnlocked (HousePurchaseItemPrefix + hi.ItemModel.name));

		hi.Bought = IAPStoreManager.CheckUnlocked (HousePurchaseItemPrefix + hi.ItemModel.name);

		if (hi.Bought) {
			DisplaySelectedItem (itemName);
			return;
		}

		// A video item is unlocked right after ShowRewardedVideo returns, which also credits the
		// video's coin reward.
		if (hi.VideoUnlock) {
			BuildHouseGame.Instance.ShowRewardedVideo ();
			IAPStoreManager.SaveUnlocked (HousePurchaseItemPrefix + hi.ItemModel.name, true);

			DisplaySelectedItem (itemName);
			return;
		}

		// Coins are checked first: an item priced at 300 coins and 5 diamonds is charged 300
		// coins. An item with no price and no video unlock does nothing.
		if (hi.NumCoins > 0) {
			// An equal balance is enough: 300 coins buys a 300-coin item and leaves 0.
			if (hi.NumCoins <= IAPStoreManager.GetNumCoins ()) {
				IAPStoreManager.RemoveCoins (hi.NumCoins);
				IAPStoreManager.SaveUnlocked (HousePurchaseItemPrefix + hi.ItemModel.name, true);

				BuildHouseGame.Instance.UpdateCoinsUI ();
				DisplaySelectedItem (itemName);
			} else {
				// With too little currency, the more-coins panel opens and nothing is unlocked.
				BuildHouseGame.Instance.MoreCoinsPanel.SetActive (true);
			}
		} else if (hi.NumDiamonds > 0) {
			if (hi.NumDiamonds <= IAPStoreManager.GetNumDiamonds ()) {
				IAPStoreManager.RemoveDiamonds (hi.NumDiamonds);
				IAPStoreManager.SaveUnlocked (HousePurchaseItemPrefix + hi.ItemModel.name, true);

				BuildHouseGame.Instance.UpdateCoinsUI ();
				DisplaySelectedItem (itemName);
			} else {
				BuildHouseGame.Instance.MoreCoinsPanel.SetActive (true);
			}
		}
	}

	private void DisplaySelectedItem (string itemName)
	{
		BuildHouseGame.Instance.HideShowItemsPanel ();

		// CheckForCurrentItem reads this saved name on the next Start.
		PlayerPrefs.SetString (HousePurchaseItemCurrentPrefix + name, itemName);

		// Requires a child named Item; everything under it and under Placement is removed before
		// the new model goes in.
		Transform t = transform.Find ("Item");
		foreach (Transform child in t) {
			Destroy (child.gameObject);
		}

		foreach (Transform child in Placement) {
			Destroy (child.gameObject);
		}

		foreach (HouseItem item in HouseItems) {
			if (item.ItemModel.name == itemName) {
				GameObject o = Instantiate (item.ItemModel, Placement);
				o.transform.localScale = Vector3.one;
				o.transform.localPosition = Vector3.zero;
				o.transform.localEulerAngles = Vector3.zero;
				// Only the model and its direct children are moved to the Default layer; deeper
				// descendants keep their layers.
				o.layer = 0;
				foreach (Transform child in o.transform) {
					child.gameObject.layer = 0;
				}
			}
		}
	}

	/// <summary>
	/// Per-item settings edited in the Inspector.
	/// </summary>
	[System.Serializable]
	public class HouseItem
	{
		public GameObject ItemModel;
		public bool Bought;
		public bool VideoUnlock;
		public int NumDiamonds;
		public int NumCoins;
	}
}
