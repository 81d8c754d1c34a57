/*
 * Added to each preview model in the item list; a click asks the owning slot to buy or select the
 * item by name.
 */
using UnityEngine;

public class HouseItemForPurchase : MonoBehaviour
{
	
	public HousePurchaseItem PurchaseItem;
	public string ItemName;

	void OnMouseDown ()
	{
		print ("HouseItemForPurchase OnMouseDown");
		PurchaseItem.BuyItem (ItemName);
	}
}
