/*
 * Opens the Android native share sheet with a fixed title and promotional message; ShowShare is
 * the public entry point.
 */
using Prime31;
using UnityEngine;

public class ShareUtil : MonoBehaviour
{

    public static void ShowShare()
    {
        CatSimShare();
    }

    private static void CatSimShare()
    {
        string title = "I'm playing Cat Simulator";
        string msg = "It's super fun! You should play too! #petsimulator Google Play: http://bit.ly/1Q25tle . iPhone/iPad : http://apple.co/1ULH1Uj Amazon: http://amzn.to/1Ops3OT"; 
        EtceteraAndroid.shareWithNativeShareIntent(msg, title, title, null); 

    }
}
