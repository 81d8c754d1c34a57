/*
 * Register stores Build in Host.Scenes under "Game", and Build lays out the whole level beneath
 * one root object that stays inactive until every reference is set. Make creates named, tagged and
 * parented objects, and Item and Panel build on it for scorable props and hidden panels. The pet's
 * "Shadow" child carries the Animator, WearItems and three accessory points. The Game component
 * receives the pet and the UI objects created under it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part for the house level: builds the scene "Game" as Unity would load it, inactive
/// while its fields are filled, then active.
/// </summary>
public static class HouseScene
{
	public static void Register ()
	{
		Host.Scenes ["Game"] = Build;
	}

	/// <summary>
	/// The tag defaults to "Untagged", and a null parent leaves the object at the scene root.
	/// </summary>
	public static GameObject Make (string name, GameObject parent, string tag = "Untagged")
	{
		var g = new GameObject (name) { tag = tag };
		if (parent != null) {
			g.transform.parent = parent.transform;
		}
		return g;
	}

	public static T Make<T> (string name, GameObject parent) where T : Component
	{
		return Make (name, parent).AddComponent<T> ();
	}

	static void Build ()
	{
		var root = new GameObject ("House");
		root.SetActive (false);

		Make ("Main Camera", root, "MainCamera").AddComponent<Camera> ();
		Make<LeaderboardServices> ("LeaderboardServices", root);
		Make<AdMediation> ("AdMediation", root);

		// The pet: the player object with its controllers, and the model of the pet "Shadow".
		GameObject pet = Make ("CharController", root, "Player");
		GameObject shadow = Make<Animator> ("Shadow", pet).gameObject;
		Make<WearItems> ("WearItems", shadow);
		foreach (string point in new[] { "HatPoint", "GlassesPoint", "MoustachePoint" }) {
			// All three points sit at the same local offset (0, 1.5, 0.5) from Shadow.
			Make (point, shadow).transform.localPosition = new Vector3 (0, 1.5f, 0.5f);
		}
		pet.AddComponent<AudioSource> ();
		pet.AddComponent<RigidbodyFPSController> ();
		pet.AddComponent<JoystickEventMecanim> ();
		var action = pet.AddComponent<HandleObjectAction> ();

		// Objects tagged for the pet's actions.
		GameObject kitchen = Make ("Kitchen", root);
		// For example, this makes "WaterBowl", tagged EatDrinkTag, at world position (2, 0, 0)
		// with a BoxCollider and an ItemInteract named "Water bowl".
		GameObject bowl = Item (kitchen, "WaterBowl", HandleObjectAction.EatDrinkTag, "Water bowl", new Vector3 (2, 0, 0));
		bowl.AddComponent<AchievementHandler> ().AchivementName = "achievementRehydrate";
		Item (kitchen, "Vase", HandleObjectAction.HitTag, "Vase", new Vector3 (-3, 0, 2));
		Make ("TimeTrialClock", kitchen, HandleObjectAction.TimeTrialObject).AddComponent<BoxCollider> ();

		// Game and the UI it finds or holds.
		GameObject gameObject = Make ("Game", root);
		gameObject.AddComponent<AudioSource> ();
		var game = gameObject.AddComponent<Game> ();
		game.Pets = new[] { pet.transform.Find ("Shadow").gameObject };
		game.PetPlayer = game.Pets [0];
		var joystick = Make<EasyJoystick> ("Move_Turn_Joystick", gameObject);
		joystick.speed = new Vector2 (1, 1);
		game.Joystick = joystick.gameObject;
		// One button object is shared: HandleObjectAction and Game both point at the same
		// JumpButton.
		action.JumpButton = game.JumpButton = Make ("JumpButton", gameObject);
		game.HitButton = Make ("PunchButton", gameObject);
		game.ActionButton = Make ("ActionButton", gameObject);
		Make<Text> ("LoadingLabel", gameObject);
		game.TotalScoreText = Make<Text> ("ScoreLabel", gameObject);
		game.ScoreTextParent = Make ("ScoreTexts", gameObject);
		// The Label text is added to whatever object Host.Prefab returns, so it becomes part of
		// the prefab.
		game.ScoreTextPrefab = Host.Prefab (new GameObject ("ScoreText"));
		Make<Text> ("Label", game.ScoreTextPrefab);
		game.LevelCompleteBar = Make<Image> ("LevelProgressBar", gameObject);
		game.ScoreStarImage = Make<Image> ("ScoreStar", gameObject);
		game.ScoreStarImage.gameObject.AddComponent<Bounce> ();
		// Each panel is created inactive, so it stays hidden until Game shows it.
		game.LevelUnlockedPanel = Panel ("LevelUnlockedPanel", gameObject);
		game.TutorialPanel = Panel ("TutorialPanel", gameObject);
		game.RatePanel = Panel ("RatePanel", gameObject);
		game.TimeTrialPanel = Panel ("TimeTrialPanel", gameObject);
		game.TimeTrialCompletePanel = Panel ("TimeTrialCompletePanel", gameObject);
		game.TimeTrialScoreText = Make<Text> ("TimeTrialScore", game.TimeTrialCompletePanel);
		game.TimerLabel = Panel ("TimerLabel", gameObject);
		// Timer.ShowTime reads the Text on its own object, so Timer and Text must share this
		// object.
		Make<Timer> ("Timer", game.TimerLabel).gameObject.AddComponent<Text> ();

		root.SetActive (true);
	}

	static GameObject Item (GameObject parent, string name, string tag, string itemName, Vector3 position)
	{
		GameObject item = Make (name, parent, tag);
		item.transform.position = position;
		item.AddComponent<BoxCollider> ();
		var interact = item.AddComponent<ItemInteract> ();
		interact.ItemName = itemName;
		return item;
	}

	static GameObject Panel (string name, GameObject parent)
	{
		GameObject panel = Make (name, parent);
		panel.SetActive (false);
		return panel;
	}
}
