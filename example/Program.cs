using System;
using UnityEngine;

/// <summary>
/// Plays the house level: the pet walks into the water bowl and drinks from it.
/// </summary>
public static class Program
{
	public static int Main ()
	{
		HouseScene.Register ();
		Host.Load ("Game");
		Host.Step ();

		// The tutorial's start button, as a new player taps it.
		Game.Instance.StartGameFromTutorial ();

		GameObject pet = GameObject.Find ("CharController");
		pet.SendMessage ("OnTriggerEnter", GameObject.Find ("WaterBowl").GetComponent<BoxCollider> ());
		pet.GetComponent<HandleObjectAction> ().HandleAction ();
		Host.Run (3);

		Console.WriteLine ();
		Console.WriteLine ("Score: {0}", Game.TotalScore);
		Console.WriteLine ("Level progress: {0:0.00}", Game.Instance.LevelCompleteBar.fillAmount);
		foreach (var place in Game.LevelDict.Keys) {
			if (IAPStoreManager.CheckUnlocked (IAPStoreManager.PlacePrefix + place)) {
				Console.WriteLine ("Unlocked: {0}", place);
			}
		}
		return 0;
	}
}
