/*
 * Tests the house level from start to load-out. Covered are tutorial and accessory set-up, scoring
 * by acting on tagged objects, timed actions and rides hiding the controls, grouped items, level
 * progress with its unlock mark and rating prompt, achievements, the time trial, and loading the
 * next level. Acting goes through Act, which sends OnTriggerEnter to the pet and presses the
 * action button. Frames advance through Host.Step and Host.Run. Results are checked through UI
 * state, PlayerPrefs, Time.timeScale and the text logged through Application.logMessageReceived.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Level start, acting on objects, progress and unlocks, achievements, the time trial and level
/// loading, played in the house level as the example builds it.
/// </summary>
public class LevelTests : EngineTest
{
	[Fact]
	public void LevelStartShowsTheTutorialOnceAndSetsUpTheLevel ()
	{
		Game.CurrentAccessory = "Hat";
		// Resources.Load returns this registered asset for Accessories/Hat. The hat is placed at
		// (3,3,3) with scale 2, yet it ends up at HatPoint at (0,1.5,0.5) with unit scale.
		GameObject hat = Host.Prefab (new GameObject ("Hat"));
		hat.transform.position = new Vector3 (3, 3, 3);
		hat.transform.localScale = new Vector3 (2, 2, 2);
		Host.Assets ["Accessories/Hat"] = hat;
		HouseScene.Register ();
		Host.Load ("Game");
		Host.Step ();
		Game game = Game.Instance;
		Transform hatPoint = GameObject.Find ("HatPoint").transform;
		Assert.Equal (new Vector3 (0, 1.5f, 0.5f), hatPoint.GetChild (0).position);
		Assert.Equal (Vector3.one, hatPoint.GetChild (0).localScale);

		Assert.True (game.TutorialPanel.activeSelf);
		Assert.False (game.Joystick.activeSelf);
		Assert.Equal (-1, game.Joystick.GetComponent<EasyJoystick> ().speed.y);
		Assert.Null (GameObject.Find ("LoadingLabel"));
		Assert.Equal ("0", game.TotalScoreText.text);
		Assert.Equal (5000, Camera.main.farClipPlane);
		// Analytics.CustomEvent logs its name and key=value pairs, which arrive in Logs by way of
		// Debug.Log.
		Assert.True (Logged ("Analytics level: name=Game"));

		// A second load in the same test shows no tutorial and resets a frozen timeScale of 0 to
		// 1.
		Time.timeScale = 0;
		Host.Load ("Game");
		Host.Step ();
		Assert.False (Game.Instance.TutorialPanel.activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ActingOnATaggedObjectScoresOnceAndShowsTheScore ()
	{
		Game game = LoadHouse ();

		Act ("Vase");
		Assert.Equal (10, Game.TotalScore);
		Assert.Equal ("10", game.TotalScoreText.text);
		Assert.Equal ("+10 Vase", game.ScoreTextParent.GetComponentInChildren<Text> ().text);

		// Acting on the same vase again adds nothing; its "+10 Vase" popup is gone 2.1 s later.
		Act ("Vase");
		Assert.Equal (10, Game.TotalScore);
		Host.Run (2.1f);
		Assert.Equal (0, game.ScoreTextParent.transform.childCount);
	}

	[Fact]
	public void ATimedActionHidesTheControlsAndBringsThemBack ()
	{
		Game game = LoadHouse ();
		game.MinLevelUnlock = 1;
		var joystick = game.Joystick.GetComponent<EasyJoystick> ();

		Act ("WaterBowl");
		Assert.True (GameObject.Find ("Shadow").GetComponent<Animator> ().GetBool ("trigger_eat"));
		// The eat action hides the joystick and the jump and hit buttons within 0.2 s; they are
		// all back 4 s later.
		Host.Run (0.2f);
		Assert.False (joystick.enable);
		Assert.False (game.JumpButton.activeSelf);
		Assert.False (game.HitButton.activeSelf);

		Host.Run (4);
		Assert.True (joystick.enable && joystick.isActivated);
		Assert.True (game.JumpButton.activeSelf && game.HitButton.activeSelf);
	}

	[Fact]
	public void UntaggedObjectsAndTriggersDuringAnActionAreIgnored ()
	{
		Game game = LoadHouse ();
		game.MinLevelUnlock = 1;
		GameObject pet = GameObject.Find ("CharController");
		// With the button hidden, an untagged Chair collider does not show it, and neither does a
		// tagged vase during the bowl action.
		game.ShowHideActionButton (false);

		pet.SendMessage ("OnTriggerEnter", Make<BoxCollider> ("Chair"));
		Assert.False (game.ActionButton.activeSelf);

		Act ("WaterBowl");
		Host.Run (0.2f);
		pet.SendMessage ("OnTriggerEnter", GameObject.Find ("Vase").GetComponent<Collider> ());
		Assert.False (game.ActionButton.activeSelf);
	}

	[Fact]
	public void ARideHidesTheControlsForTheSplineTimeWhenBothTimesAreSet ()
	{
		Game game = LoadHouse ();
		GameObject car = Actionable ("ToyCar", HandleObjectAction.RideOnTag);
		// Both times are set, so at 6 s the controls are still hidden (past the ride's 5 s) and by
		// 8.5 s they are back, which follows the spline's 8.
		car.AddComponent<RideObjectInteraction> ().InteractTime = 5;
		car.AddComponent<SWSSplineInteraction> ().InteractTime = 8;
		var joystick = game.Joystick.GetComponent<EasyJoystick> ();

		Act ("ToyCar");
		Host.Run (6);
		Assert.False (joystick.enable);
		Host.Run (2.5f);
		Assert.True (joystick.enable);
	}

	[Fact]
	public void ItemsOfOneGroupCountOnceTowardTheLevel ()
	{
		// The cushions are added before the first frame, as scene objects would be.
		Game game = LoadHouse (() => {
			foreach (string name in new[] { "RedCushion", "BlueCushion" }) {
				Actionable (name).AddComponent<ItemInteract> ().InteractionGroup = "Cushions";
			}
		});
		game.MinLevelUnlock = 1;

		Act ("RedCushion");
		Act ("BlueCushion");
		Assert.Equal (20, Game.TotalScore);
		// Each cushion scores 10, for 20 in total, but the bar moves by one 10-point item out of
		// 40.
		Assert.Equal (10f / 40, game.LevelCompleteBar.fillAmount, 4);
	}

	[Fact]
	public void PassingTheMarkUnlocksTheNextPlaceAndAsksForARating ()
	{
		Game game = LoadHouse ();

		Act ("WaterBowl");
		// The bowl's 20 of 30 fills the bar and is saved under the progress prefix plus the level
		// name. It passes the default mark, so Garden unlocks and 2.2 s later the rating panel
		// pauses time.
		Assert.Equal (20f / 30, game.LevelCompleteBar.fillAmount, 4);
		Assert.Equal (20f / 30, PlayerPrefs.GetFloat (Game.LevelProgressSavePrefix + "Game", 0), 4);
		Assert.True (game.LevelUnlockedPanel.activeSelf);
		Assert.True (IAPStoreManager.CheckUnlocked (IAPStoreManager.PlacePrefix + "Garden"));

		Host.Run (2.2f);
		Assert.True (game.RatePanel.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void TheUnlockNeedsProgressStrictlyAboveTheMark ()
	{
		Game game = LoadHouse ();
		// Progress exactly at the mark, 20/30, does not unlock.
		game.MinLevelUnlock = 20f / 30;

		Act ("WaterBowl");
		Assert.False (game.LevelUnlockedPanel.activeSelf);
		Assert.False (IAPStoreManager.CheckUnlocked (IAPStoreManager.PlacePrefix + "Garden"));
	}

	[Fact]
	public void PlayersWhoRatedGetNoRatingPopup ()
	{
		// This pref set to 1 keeps the rating panel closed, while the unlock panel still shows.
		PlayerPrefs.SetInt ("UniRateRatedVersionChecked", 1);
		Game game = LoadHouse ();

		Act ("WaterBowl");
		Host.Run (2.2f);
		Assert.True (game.LevelUnlockedPanel.activeSelf);
		Assert.False (game.RatePanel.activeSelf);
	}

	[Fact]
	public void KnockOver10IsReportedOnTheTenthCallOnly ()
	{
		var services = Make<LeaderboardServices> ("Leaderboards");
		for (int i = 0; i < 9; i++) {
			services.HandleAchievement ("achievementKnockOver10Pumpkins");
		}
		Assert.False (Logged ("ACHIEVEMENT_ID_015"));

		// Calls 10 through 20 report the achievement, and Assert.Single checks it was reported
		// only once.
		for (int i = 0; i < 11; i++) {
			services.HandleAchievement ("achievementKnockOver10Pumpkins");
		}
		Assert.Single (Logs, l => l.Contains ("UpdateAchievementProgress ACHIEVEMENT_ID_015 100"));
	}

	[Fact]
	public void AnUnknownAchievementIsNotSent ()
	{
		Make<LeaderboardServices> ("Leaderboards").HandleAchievement ("achievementNoSuchThing");

		Assert.True (Logged ("Missing Achivement"));
		Assert.False (Logged ("UpdateAchievementProgress"));
	}

	[Fact]
	public void FindingAnAnimalFriendUnlocksItsAchievementAndHidesIt ()
	{
		LoadHouse ();
		GameObject fox = Actionable ("Fox");
		fox.AddComponent<MeshRenderer> ();
		GameObject sparkles = Make ("Sparkles");
		sparkles.SetActive (false);
		fox.AddComponent<AnimalFriendUnlockInteraction> ().UnlockParticles = sparkles;

		Act ("Fox");
		// The step after acting is needed before checking: it applies the achievement, the saved
		// bool, the hidden renderer, the removed collider and the shown sparkles.
		Host.Step ();
		Assert.True (Logged ("UpdateAchievementProgress ACHIEVEMENT_ID_089 100"));
		Assert.True (PlayerPrefsX.GetBool (LeaderboardServices.AnimalUnlockPrefPrefix + "fox"));
		Assert.False (fox.GetComponent<Renderer> ().enabled);
		Assert.Null (fox.GetComponent<BoxCollider> ());
		Assert.True (sparkles.activeSelf);
	}

	[Fact]
	public void TheTimeTrialCountsDownAndSubmitsItsScore ()
	{
		Game game = LoadHouse ();
		Act ("TimeTrialClock");
		Host.Step ();
		Assert.True (game.TimeTrialPanel.activeSelf);
		Assert.Null (GameObject.Find ("TimeTrialClock"));

		game.StartTimeTrial ();
		Text timer = game.TimerLabel.GetComponentInChildren<Text> ();
		// The timer starts at 1:00 and reads 0:30 after 30.5 s. After 30 s more it ends, and the
		// vase's 10 points are shown and submitted once.
		Assert.Equal ("1:00", timer.text);
		Act ("Vase");
		Host.Run (30.5f);
		Assert.Equal ("0:30", timer.text);

		Host.Run (30);
		Assert.True (game.TimeTrialCompletePanel.activeSelf);
		Assert.False (game.TimerLabel.activeSelf);
		Assert.Equal ("10", game.TimeTrialScoreText.text);
		Assert.Single (Logs, l => l.Contains ("SubmitScore LEADERBOARD_ID_06 10"));
	}

	[Fact]
	public void ATimeTrialWhereNoLeaderboardIsSendsNothingAndStillEnds ()
	{
		HouseScene.Register ();
		// Beach reuses the house builder but has no leaderboard, so stopping the trial shows the
		// panel and submits no score.
		Host.Scenes ["Beach"] = Host.Scenes ["Game"];
		Host.Load ("Beach");
		Host.Step ();
		Game.Instance.StartTimeTrial ();
		Game.Instance.StopTimeTrial ();
		Assert.True (Game.Instance.TimeTrialCompletePanel.activeSelf);
		Assert.False (Logged ("SubmitScore"));
	}

	[Fact]
	public void LoadingALevelShowsAnAdAndProgressThenReplacesTheScene ()
	{
		Game game = LoadHouse ();
		Text label = game.transform.Find ("LoadingLabel").GetComponent<Text> ();

		game.LoadLevel ("Garden1");
		// LoadLevel pauses time and logs an interstitial ad. After one step the label reads 30%,
		// and within 3/60 s more the house is replaced and Game destroyed.
		Assert.Equal (0, Time.timeScale);
		Assert.True (Logged ("Appodeal.show INTERSTITIAL non_rewarded_interstital"));
		Host.Step ();
		Assert.True (label.gameObject.activeSelf);
		Assert.Equal ("Loading 30%", label.text);

		Host.Run (3 / 60f);
		Assert.Equal ("Garden1", Application.loadedLevelName);
		Assert.False (game);
	}

	[Fact]
	public void BuyersGoToTheNextLevelWithoutAnAd ()
	{
		Game game = LoadHouse ();
		// A paid gem pack makes the player a buyer. The logs are cleared so that only
		// LoadNextLevel's output is checked, and it goes to Garden1 with no ad.
		Prime31.StoreBilling.AnswerPaidForTest (true);
		OpenShop ().PurchaseGemPack ();
		Host.Step ();
		Logs.Clear ();

		game.LoadNextLevel ();
		Host.Run (4 / 60f);
		Assert.Equal ("Garden1", Application.loadedLevelName);
		Assert.False (Logged ("Appodeal.show"));
	}

	[Fact]
	public void TheLoadingLabelHidesAndTheLoadingSceneShowsProgress ()
	{
		Game game = LoadHouse ();
		Text label = game.transform.Find ("LoadingLabel").GetComponent<Text> ();
		// ShowLoading's text hides itself after about 2 s.
		game.ShowLoading ("Saving");
		Assert.Equal ("Saving", label.text);
		Host.Run (2.1f);
		Assert.False (label.gameObject.activeSelf);

		Host.Load ("Loading");
		var loading = Make<Loading> ("Loading");
		loading.LoadLevelLabel = Make<Text> ("LoadingLabel");
		// The Loading scene's label shows LOADING... 30%, then LOADING... without a percentage,
		// and one step later CatDogStart is loaded.
		Host.Run (2 / 60f);
		Assert.Equal ("LOADING... 30%", loading.LoadLevelLabel.text);
		Host.Run (2 / 60f);
		Assert.Equal ("LOADING...", loading.LoadLevelLabel.text);
		Host.Step ();
		Assert.Equal ("CatDogStart", Application.loadedLevelName);
	}
}
