/*
 * Downloads a text config when the scene starts and waits for it in a coroutine. If the reply
 * contains "redirect=true", it destroys the jump button and joystick objects and shows the
 * redirect panel. On any other reply the panel stays hidden, and on a download error nothing
 * changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class RedirectCheck : MonoBehaviour {

	public GameObject RedirectPanel;
	public string ConfigURL = "http://config.example/apps/dogsim/config.txt";

	// Use this for initialization
	void Start () {
		Debug.Log ("init ad");
		Invoke ("PlayAds", 2.0f);
		// The panel starts hidden so that it appears only after a successful reply asks for it.
		RedirectPanel.SetActive (false);
		WWW www = new WWW(ConfigURL);
		
		StartCoroutine(WaitForRequest(www));
	}

	IEnumerator WaitForRequest(WWW www)
	{
		// Yielding the request suspends the coroutine until the download finishes or fails.
		yield return www;
		// check for errors
		if (string.IsNullOrEmpty(www.error)) {
			if (www.text.Contains("redirect=true")){
				Debug.Log("Show Redirect Frame : "+ www.text); 
				Destroy (GameObject.Find ("JumpButton"));
				Destroy (GameObject.Find ("Move_Turn_Joystick"));
				RedirectPanel.SetActive (true);
			}else{
				Debug.Log("WWW Ok!: " + www.data);
				RedirectPanel.SetActive (false);
			}

		}
	}

	void PlayAds(){
		Debug.Log("PlayAd");

	}
}
