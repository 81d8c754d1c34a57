using UnityEngine;

/// <summary>
/// The sound switch of the start screen; SoundOnPref is its PlayerPrefsX key, on by default.
/// </summary>
public class SoundToggle : MonoBehaviour
{
	public static string SoundOnPref = "SoundOnPref";
}
