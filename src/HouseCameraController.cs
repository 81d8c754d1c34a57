/*
 * Switches between Cinemachine virtual cameras in the house scene and exposes a static Instance.
 * Start caches every virtual camera and house switcher in the scene, then opens the top-down view.
 * Choosing a house activates only that house's camera and shows the back button. Returning to
 * top-down restores each house's hidden objects and clears the item panel.
 */
using UnityEngine;
using Cinemachine;

public class HouseCameraController : MonoBehaviour
{

	public static HouseCameraController Instance;
	public GameObject BackButton;
	public CinemachineVirtualCamera TopDownCamera;
	private CinemachineVirtualCamera[] virtualCams;
	private HouseCameraSwitcher[] houseCameraSwitchers;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		// These arrays are filled once, so cameras or switchers created after Start are never
		// toggled.
		virtualCams = FindObjectsOfType (typeof(CinemachineVirtualCamera)) as CinemachineVirtualCamera[];
		houseCameraSwitchers = FindObjectsOfType (typeof(HouseCameraSwitcher)) as HouseCameraSwitcher[];
		BackButton.SetActive (false);
		ShowTopDownView ();
	}

	public void SwitchCamera (CinemachineVirtualCamera virtualCamera)
	{
		// Every camera is deactivated first, so the chosen one is the only active virtual camera.
		foreach (CinemachineVirtualCamera v in virtualCams) {
			v.gameObject.SetActive (false);
		}

		virtualCamera.gameObject.SetActive (true);
		BackButton.SetActive (true);
	}

	public void ShowTopDownView ()
	{
		foreach (HouseCameraSwitcher house in houseCameraSwitchers) {
			house.ShowSwitchObjects ();
		}

		foreach (CinemachineVirtualCamera v in virtualCams) {
			v.gameObject.SetActive (false);
		}

		TopDownCamera.gameObject.SetActive (true);
		BackButton.SetActive (false);

		BuildHouseGame.Instance.HideShowItemsPanel ();
	}
}
