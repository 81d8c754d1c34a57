/*
 * A clickable house. On mouse down it asks the camera controller to focus its own virtual camera,
 * hides its listed objects and mesh renderer, and opens its purchase panel after a delay.
 */
using UnityEngine;
using Cinemachine;

public class HouseCameraSwitcher : MonoBehaviour
{

	public CinemachineVirtualCamera virtualCamera;

	public GameObject[] HideObjects;

	private float ShowPurchaseItemsPanelTime;

	// Use this for initialization
	void Start ()
	{
		ShowPurchaseItemsPanelTime = BuildHouseGame.Instance.FlyInTime;
	}
	
	void OnMouseDown ()
	{
		HouseCameraController.Instance.SwitchCamera (virtualCamera);
		// The Invoke is scheduled before HideSwitchObjects sets the delay to 0, so this click
		// still waits the fly-in time.
		Invoke ("ShowPurchaseItemsPanel", ShowPurchaseItemsPanelTime);
		HideSwitchObjects ();
	}

	public void HideSwitchObjects ()
	{
		foreach (GameObject g in HideObjects) {
			g.SetActive (false);
		}

		if (GetComponent<MeshRenderer> ()) {
			GetComponent<MeshRenderer> ().enabled = false;
		}

		// While the house is focused the delay is 0, so a repeat click opens the panel at once.
		// ShowSwitchObjects restores the fly-in time.
		ShowPurchaseItemsPanelTime = 0;
	}

	public void ShowSwitchObjects ()
	{
		foreach (GameObject g in HideObjects) {
			g.SetActive (true);
		}

		if (GetComponent<MeshRenderer> ()) {
			GetComponent<MeshRenderer> ().enabled = true;
		}

		ShowPurchaseItemsPanelTime = BuildHouseGame.Instance.FlyInTime;
	}

	void ShowPurchaseItemsPanel ()
	{
		// Uses the first HousePurchaseItem found on this object or its children.
		GetComponentInChildren<HousePurchaseItem> ().Show ();
	}
}
