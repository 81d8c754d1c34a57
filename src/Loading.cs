/*
 * Loads the CatDogStart scene in the background and updates a label every frame until loading
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class Loading : MonoBehaviour
{
	public Text LoadLevelLabel;
	
	void Start()
	{
		StartCoroutine(LoadGameLevelAsync());
	}
	
	private IEnumerator LoadGameLevelAsync()
	{
		AsyncOperation async = Application.LoadLevelAsync("CatDogStart");
		
		while(async.isDone == false)
		{
			// Below 0.8 progress the label shows a whole percentage, so progress 0.45 reads
			// "LOADING... 45%"; from 0.8 on, only "LOADING..." is shown.
			if(async.progress < 0.8f)		
				LoadLevelLabel.text = string.Format("LOADING... {0}%", (int)(async.progress * 100));
			else
				LoadLevelLabel.text = string.Format("LOADING...");
			
			yield return null;
		}
	}
	
}
