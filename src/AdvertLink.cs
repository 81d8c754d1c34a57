/*
 * Opens the Android store link through Application.OpenURL whenever OnClick is called on this
 * component.
 */
using UnityEngine;

public class AdvertLink : MonoBehaviour
{
	public string AndroidAdLink = "https://play.google.com/store/apps/details?id=com.example.crashycars";
	public string iOSLink = "https://itunes.apple.com/us/app/crashy-crossy-cars/id000000000?ls=1&mt=8";

	void OnClick ()
	{
		Application.OpenURL (AndroidAdLink);
	}
}
