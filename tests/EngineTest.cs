using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps static state, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty engine and records what the game logs.
/// </summary>
public abstract class EngineTest
{
	protected readonly List<string> Logs = new List<string> ();

	protected EngineTest ()
	{
		Host.Reset ();
		Game.PetName = null;
		Game.CurrentAccessory = null;
		Game.CurrentPetType = Game.PetType.Cat;
		MultiplayerGame.PlayerName = null;
		LeaderboardServices.AttemptedSignOn = false;
		Application.logMessageReceived += (text, stackTrace, type) => Logs.Add (text);
	}

	protected bool Logged (string part)
	{
		return Logs.Any (l => l.Contains (part));
	}

	protected static GameObject Make (string name, GameObject parent = null, string tag = "Untagged")
	{
		return HouseScene.Make (name, parent, tag);
	}

	protected static T Make<T> (string name, GameObject parent = null) where T : Component
	{
		return HouseScene.Make<T> (name, parent);
	}

	/// <summary>An inactive object, to fill before it wakes, as in a scene being loaded.</summary>
	protected static GameObject Asleep (string name, string tag = "Untagged")
	{
		GameObject g = Make (name, null, tag);
		g.SetActive (false);
		return g;
	}

	/// <summary>Loads the house level; addToScene runs before its first frame, and the tutorial is closed as a player would.</summary>
	protected static Game LoadHouse (Action addToScene = null)
	{
		HouseScene.Register ();
		Host.Load ("Game");
		if (addToScene != null) {
			addToScene ();
		}
		Host.Step ();
		Game.Instance.StartGameFromTutorial ();
		return Game.Instance;
	}

	/// <summary>The pet walks into the object and the player presses the action button.</summary>
	protected static void Act (string objectName)
	{
		GameObject pet = GameObject.Find ("CharController");
		pet.SendMessage ("OnTriggerEnter", GameObject.Find (objectName).GetComponent<Collider> ());
		pet.GetComponent<HandleObjectAction> ().HandleAction ();
	}

	/// <summary>A collider tagged for the pet's action button.</summary>
	protected static GameObject Actionable (string name, string tag = HandleObjectAction.PopupObjectTag)
	{
		GameObject g = Make (name, null, tag);
		g.AddComponent<BoxCollider> ();
		return g;
	}

	/// <summary>The start screen's shop panel, filled before it opens.</summary>
	protected static Shop OpenShop ()
	{
		var startUI = Make<StartUI> ("StartUI");
		startUI.ShopPanel = Make ("ShopPanel");
		GameObject g = Make ("Shop", startUI.ShopPanel);
		g.SetActive (false);
		var shop = g.AddComponent<Shop> ();
		shop.LoadingIcon = Make ("Spinner", g);
		shop.StarterPackText = Make<Text> ("StarterPack", g);
		shop.GemPackText = Make<Text> ("GemPack", g);
		shop.BoxGoldText = Make<Text> ("BoxGold", g);
		shop.PileGemsText = Make<Text> ("PileGems", g);
		shop.BossPackText = Make<Text> ("BossPack", g);
		g.SetActive (true);
		return shop;
	}
}
