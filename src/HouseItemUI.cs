/*
 * References to one item-list entry's price icons and label, which HousePurchaseItem.Show fills
 * in.
 */
using UnityEngine;
using UnityEngine.UI;

public class HouseItemUI : MonoBehaviour
{
	public Image CoinsImage;
	public Image DiamondImage;
	public Image VideoImage;
	public Text PriceLabel;
}
