using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The start screen: the map of places, the shop panel, and loading the chosen place.
/// </summary>
public class StartUI : MonoBehaviour
{
	public static StartUI Instance;

	/// <summary>
	/// The game's store page, opened to rate it; empty turns the rating popup off.
	/// </summary>
	public static string RateURL = "https://play.google.com/store/apps/details?id=com.example.pets";

	/// <summary>
	/// PlayerPrefsX key of the HD quality setting, on by default.
	/// </summary>
	public static string HDQualityPref = "HDQualityPref";

	public Text LoadLevelText;
	public GameObject PlaceChoosePanel;
	public GameObject MapItems;
	public GameObject ShopPanel;

	void Awake ()
	{
		Instance = this;
	}

	public void LoadLevel (string levelName)
	{
		StartCoroutine (LoadLevelAsync (levelName));
	}

	/// <summary>
	/// Progress 0.45 shows "Loading 45%".
	/// </summary>
	IEnumerator LoadLevelAsync (string levelName)
	{
		AsyncOperation async = Application.LoadLevelAsync (levelName);
		while (!async.isDone) {
			LoadLevelText.gameObject.SetActive (true);
			LoadLevelText.text = string.Format ("Loading {0}%", (int)(async.progress * 100));
			yield return null;
		}
	}

	public void HideShopPanel ()
	{
		ShopPanel.SetActive (false);
	}
}
