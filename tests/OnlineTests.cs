/*
 * Builds the online park scene with JoinOnline and checks one part of the session in each test:
 * loading the pet and its accessory, scoring from coins, hits and jump pads, the idle disconnect,
 * and the timed rounds. JoinOnline wires the hierarchy under an inactive root, joins a room and
 * steps one frame, so every test starts from a running session. The tests then drive the shared
 * clock with Host.Run. Several waits, such as 10.1 or 179 seconds, sit just past a delay the
 * components use. Results are read back from the labels, from PhotonNetwork's local player and
 * from Logs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The online session and its round timer, in the room of the Photon stand-in.
/// </summary>
public class OnlineTests : EngineTest
{
	/// <summary>The online scene: the local player's pet "Shadow" with a hat, the labels MultiplayerGame finds, and the round timer.</summary>
	static MultiplayerGame JoinOnline ()
	{
		// These statics are set before the root is activated, so the game reads them as it starts;
		// the test later expects the Shadow pet to be shown and a Hat(Clone) to be worn.
		Game.PetName = "Shadow";
		Game.CurrentAccessory = "Hat";
		var root = new GameObject ("Park");
		// While the root is inactive, no component starts against a half-built hierarchy; it is
		// activated once everything is in place.
		root.SetActive (false);
		foreach (string label in new[] { "LoadingLabel", "NumPlayersLabel", "CoinsLabel", "DiamondsLabel", "ScoreLabel", "WinnerLabel", "TimerText" }) {
			Make<Text> (label, root);
		}
		Make<LeaderboardServices> ("LeaderboardServices", root);
		Make<MultiplayerTimer> ("Timer", root);

		GameObject player = Make ("Player", root, "Player");
		// Giving the view the local player's ID makes this the local player's object. The rival in
		// the scoring test gets another player's ID, and the jump pad does not launch it.
		player.AddComponent<PhotonView> ().ownerId = PhotonNetwork.player.ID;
		player.AddComponent<RigidbodyFPSController> ();
		player.AddComponent<PhotonNetworkJoystick> ();
		player.AddComponent<AudioSource> ();
		var game = player.AddComponent<MultiplayerGame> ();
		game.CoinsManager = player.AddComponent<CoinsManagerMultiplayer> ();
		game.ThudSounds = new[] { new AudioClip () };
		game.MapPlayerCirclePrefab = Host.Prefab (new GameObject ("MapCircle"));
		GameObject shadow = Make ("Shadow", player);
		shadow.AddComponent<Animator> ();
		shadow.AddComponent<SkinnedMeshRenderer> ().enabled = false;
		Make<WearItems> ("WearItems", shadow);
		foreach (string point in new[] { "HatPoint", "GlassesPoint", "MoustachePoint" }) {
			// The points sit away from the origin and the hat prefab sits at (3,3,3). The hat
			// check can pass only if the clone was moved onto HatPoint, not left where the prefab
			// was.
			Make (point, shadow).transform.localPosition = new Vector3 (0, 1.5f, 0.5f);
		}
		GameObject hat = Host.Prefab (new GameObject ("Hat"));
		hat.transform.position = new Vector3 (3, 3, 3);
		// The asset key joins the Accessories folder with the CurrentAccessory value set above.
		Host.Assets ["Accessories/Hat"] = hat;
		game.Pets = new[] { shadow, Make ("Kitty", player) };
		Make<TextMesh> ("Name", player);
		GameObject emoticon = Make<Emoticon> ("Emoticon", player).gameObject;
		// Happy starts inactive and Sad starts active, so ChangeEmoticon("Happy") has to flip
		// both. GameObject.Find skips inactive objects, which is what the emoticon checks rely on.
		Make ("Happy", emoticon).SetActive (false);
		Make ("Sad", emoticon);
		Make<PhotonAnimatorView> ("AnimatorSync", player);

		root.SetActive (true);
		PhotonNetwork.JoinRoom ("Park");
		Host.Step ();
		return game;
	}

	[Fact]
	public void APlayerLoadsItsPetAccessoryAndNameAndPlaysThroughRPCs ()
	{
		MultiplayerGame game = JoinOnline ();
		Transform shadow = game.transform.Find ("Shadow");

		Assert.True (shadow.gameObject.activeSelf);
		Assert.False (game.transform.Find ("Kitty").gameObject.activeSelf);
		Assert.True (shadow.GetComponent<SkinnedMeshRenderer> ().enabled);
		Transform hat = shadow.Find ("HatPoint").GetChild (0);
		Assert.Equal ("Hat(Clone)", hat.name);
		Assert.Equal (shadow.Find ("HatPoint").position, hat.position);
		Assert.NotEqual (Vector3.zero, hat.position);
		// The pet's name and a dash prefix the nickname, and the winner text later repeats that
		// nickname.
		Assert.StartsWith ("Shadow-", PhotonNetwork.player.NickName);
		Assert.Null (game.GetComponentInChildren<TextMesh> ().text);
		Assert.Equal (2, game.GetComponent<PhotonView> ().ObservedComponents.Count);
		Assert.True (game.GetComponent<PhotonTransformView> ().m_PositionModel.SynchronizeEnabled);
		Assert.Equal (string.Empty, GameObject.Find ("NumPlayersLabel").GetComponent<Text> ().text);

		game.ChangeEmoticon ("Happy");
		Assert.NotNull (GameObject.Find ("Happy"));
		Assert.Null (GameObject.Find ("Sad"));

		game.Controller.Jump ();
		Assert.True (shadow.GetComponent<Animator> ().GetBool ("jumping"));
		game.Controller.Punch ();
		Assert.True (shadow.GetComponent<Animator> ().GetBool ("trigger_punch"));
	}

	[Fact]
	public void CoinsItemHitsAndJumpPadsScoreAndResetAfterTheirTime ()
	{
		MultiplayerGame game = JoinOnline ();
		Collider playerCollider = game.GetComponent<Collider> ();
		GameObject coin = Asleep ("Coin");
		coin.AddComponent<BoxCollider> ();
		coin.AddComponent<PhotonView> ();
		coin.AddComponent<MultiplayerCoin> ();
		Make<MeshRenderer> ("CoinMesh", coin);
		coin.SetActive (true);
		GameObject ball = Make ("Ball");
		ball.transform.position = new Vector3 (1, 2, 3);
		ball.AddComponent<Rigidbody> ().isKinematic = true;
		ball.AddComponent<PhotonView> ();
		var hit = ball.AddComponent<NetworkItemCollission> ();
		GameObject pad = Make ("JumpPad");
		pad.AddComponent<NetworkJumpInteraction> ().InteractionAudio = new AudioClip ();
		GameObject rival = Make ("Rex", null, "Player");
		rival.AddComponent<PhotonView> ().ownerId = PhotonNetwork.AddPlayer ("Rex").ID;
		rival.AddComponent<RigidbodyFPSController> ();
		rival.AddComponent<MultiplayerGame> ();
		var padScore = pad.AddComponent<NetworkItemInteract> ();
		padScore.ItemName = "Jump pad";
		padScore.CollisionScore = 5;
		Host.Step ();

		// The coin adds 25 to CoinsLabel and hides itself by disabling its collider and mesh; it
		// only comes back in the last step of the test.
		coin.SendMessage ("OnTriggerEnter", playerCollider);
		Assert.Equal ("25", GameObject.Find ("CoinsLabel").GetComponent<Text> ().text);
		Assert.False (coin.GetComponent<BoxCollider> ().enabled);
		Assert.False (coin.GetComponentInChildren<MeshRenderer> ().enabled);

		// The same collision twice still yields one score: the label shows "+25 " and the ball is
		// knocked to an upward speed of 5. The final score of 30 is this 25 plus the jump pad's 5,
		// so neither scored twice.
		ball.SendMessage ("OnCollisionEnter", new Collision (game.gameObject));
		ball.SendMessage ("OnCollisionEnter", new Collision (game.gameObject));
		Assert.Equal ("+25 ", GameObject.Find ("ScoreLabel").GetComponent<Text> ().text);
		Assert.Equal (5, ball.GetComponent<Rigidbody> ().velocity.y);
		ball.transform.position = new Vector3 (9, 9, 9);

		// A kart and the rival touch the pad first; the local player's vertical speed and canJump
		// stay the same, and no AudioSource has been added yet.
		pad.SendMessage ("OnTriggerEnter", Actionable ("Kart", "CollideObject").GetComponent<Collider> ());
		float fallSpeed = game.GetComponent<Rigidbody> ().velocity.y;
		pad.SendMessage ("OnTriggerEnter", rival.GetComponent<Collider> ());
		Assert.Equal (fallSpeed, game.GetComponent<Rigidbody> ().velocity.y);
		Assert.True (game.Controller.canJump);
		Assert.Null (pad.GetComponent<AudioSource> ());
		// Two entries by the local player launch it, play the added AudioSource and score +5 only
		// once.
		pad.SendMessage ("OnTriggerEnter", playerCollider);
		pad.SendMessage ("OnTriggerEnter", playerCollider);
		Assert.True (game.GetComponent<Rigidbody> ().velocity.y > 0);
		Assert.False (game.Controller.canJump);
		Assert.True (pad.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (30, PhotonNetwork.player.GetScore ());
		Assert.Equal ("+5 Jump pad", GameObject.Find ("ScoreLabel").GetComponent<Text> ().text);

		// After 10.1 s the ball is back at its start and Collided is cleared; after 20.1 s in all,
		// the coin's collider and mesh are on again.
		Host.Run (10.1f);
		Assert.Equal (new Vector3 (1, 2, 3), ball.transform.position);
		Assert.False (hit.Collided);
		Host.Run (10);
		Assert.True (coin.GetComponent<BoxCollider> ().enabled);
		Assert.True (coin.GetComponentInChildren<MeshRenderer> ().enabled);
	}

	[Fact]
	public void AnIdlePlayerIsDisconnected ()
	{
		MultiplayerGame game = JoinOnline ();
		// With a 2 s limit, the player is still connected at 1.5 s, disconnected at 2.1 s, and in
		// the Loading level one step later.
		game.InactiveDisconnectTime = 2;
		game.ResetIdleTimer ();

		Host.Run (1.5f);
		Assert.True (PhotonNetwork.connected);
		Host.Run (0.6f);
		Assert.False (PhotonNetwork.connected);
		Host.Run (0.1f);
		Assert.Equal ("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void ARoundStartsWithASecondPlayerCountsDownAndEndsOnceWithAWinner ()
	{
		MultiplayerGame game = JoinOnline ();
		var timer = Object.FindObjectOfType<MultiplayerTimer> ();
		PhotonPlayer rival = PhotonNetwork.AddPlayer ("Rex");
		rival.SetScore (10);

		// The second player, Rex, lets a round start within 3.1 s; 1.5 s later the countdown reads
		// 2:58.
		Host.Run (3.1f);
		double firstRound = timer.StartTime;
		Assert.NotEqual (0, firstRound);
		Host.Run (1.5f);
		Assert.Equal ("2:58", timer.TimerText.text);

		// 30 points beat Rex's 10, so the round end names the local player and logs achievement
		// 101 once.
		game.ShowScore ("Coin", 30);
		Host.Run (179, 0.05f);
		Text winner = GameObject.Find ("WinnerLabel").GetComponent<Text> ();
		Assert.Equal (PhotonNetwork.player.NickName + " wins with 30 points!", winner.text);
		Assert.Single (Logs, l => l.Contains ("UpdateAchievementProgress ACHIEVEMENT_ID_101"));

		// 20 s later StartTime has moved on, so a new round began. ResetIdleTimer keeps the idle
		// disconnect from ending the long runs.
		Host.Run (20, 0.05f);
		Assert.True (timer.StartTime > firstRound);
		game.ResetIdleTimer ();
		Host.Run (179, 0.05f);
		Assert.StartsWith (PhotonNetwork.player.NickName, winner.text);
		// The second round ends 2.5 s later with Rex winning on 10. The local player's 30 from the
		// first round therefore no longer counts, and losing logs no new 101.
		Host.Step (2.5f);
		Assert.Equal ("Rex wins with 10 points!", winner.text);
		Assert.Single (Logs, l => l.Contains ("UpdateAchievementProgress ACHIEVEMENT_ID_101"));

		Host.Run (20, 0.05f);
		game.ResetIdleTimer ();
		game.ShowScore ("Coin", 30);
		// Winning a second time with 30 logs 107 once while 101 stays at a single entry.
		Host.Run (181, 0.05f);
		Assert.Single (Logs, l => l.Contains ("UpdateAchievementProgress ACHIEVEMENT_ID_107"));
		Assert.Single (Logs, l => l.Contains ("UpdateAchievementProgress ACHIEVEMENT_ID_101"));
	}
}
