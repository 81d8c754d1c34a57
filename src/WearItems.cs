using UnityEngine;

/// <summary>
/// The points on a pet where an accessory sits; the accessory's name says which point it takes.
/// </summary>
public class WearItems : MonoBehaviour
{
	public GameObject WearHatPoint;
	public GameObject WearGlassesPoint;
	public GameObject WearMoustachePoint;

	public void StartMenuWearItem (GameObject item)
	{
		string itemName = item.name.ToLower ();
		GameObject point = null;
		if (itemName.Contains ("hat")) {
			point = WearHatPoint;
		} else if (itemName.Contains ("glasses")) {
			point = WearGlassesPoint;
		} else if (itemName.Contains ("moustache")) {
			point = WearMoustachePoint;
		}

		// An accessory whose name names no point is left where it was created.
		if (point == null) {
			return;
		}
		item.transform.parent = point.transform;
		item.transform.ResetTransformation ();
	}
}
