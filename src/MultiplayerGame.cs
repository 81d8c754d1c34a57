/*
 * Drives one networked player in a Photon room. Only the owning client runs setup: it resolves the
 * pet name, accessory and nickname, then sends buffered RPCs that configure this player's copy on
 * every client. ShowScore adds item points to the local Photon player's score. EndGame compares
 * all players' scores, shows the winner and, on the winner's device, counts the win in PlayerPrefs
 * and may unlock an achievement. An idle countdown, restarted by ResetIdleTimer and decreased in
 * Update, leaves the room and loads the Loading scene when it runs out. LoadLevel does the same
 * for a chosen scene, after possibly showing an ad.
 */
using System.Collections;
using System.Collections.Generic;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MultiplayerGame : MonoBehaviour
{
	/// <summary>
	/// Pet models under this player; LoadPet activates the one whose name matches and deactivates
	/// the rest.
	/// </summary>
	public GameObject[] Pets;
	public GameObject Player;
	/// <summary>
	/// Static and assigned only in the owner's Start, so it refers to the local player's component.
	/// </summary>
	public static MultiplayerGame Instance;
	public static Game.PetType CurrentPetType;
	/// <summary>
	/// Static, so a name set before this scene is kept; Start generates one only when it is null or
	/// empty.
	/// </summary>
	public static string PlayerName;
	public PhotonView PhotonView;
	public GameObject MapPlayerCirclePrefab;
	public GameObject MapPlayerCircle;
	/// <summary>
	/// Set once the idle disconnect starts, so it runs only once.
	/// </summary>
	private bool Disconnecting;
	private float DisconnectTimeLeft;
	/// <summary>
	/// Seconds without a ResetIdleTimer call before the owner is disconnected; 300 is five minutes.
	/// </summary>
	public float InactiveDisconnectTime = 300f;
	private RigidbodyFPSController m_controller;
	private Text m_loadingText;
	public CoinsManagerMultiplayer CoinsManager;
	public AudioClip CoinCollectAudioClip;
	public AudioClip[] ThudSounds;
	private const string RoundsWonPrefsKey = "MultiplayerRoundsWon";

	/// <summary>
	/// Finds the scene object named LoadingLabel on first access, then reuses the cached Text.
	/// </summary>
	Text LoadingText
	{
		get
		{
			if (m_loadingText == null)
			{
				m_loadingText = GameObject.Find("LoadingLabel").GetComponent<Text>();
			}
			return m_loadingText;
		}
	}

	public RigidbodyFPSController Controller
	{
		get
		{
			if (m_controller == null)
			{
				m_controller = GetComponent<RigidbodyFPSController>();
			}
			return m_controller;
		}
	}

	void Start ()
	{
		PhotonView = GetComponent<PhotonView>();
		// Remote copies stop here. The RPCs sent below configure them instead.
		if (!PhotonView.isMine)
		{
			return;
		}

		// Without this, DisconnectTimeLeft would start at zero and the first Update would
		// disconnect at once.
		ResetIdleTimer();

		Instance = GetComponent<MultiplayerGame>();

		Player = gameObject;

        if(Game.PetName == null)
        {
            // GetString returns the null default when nothing was saved, which triggers the Shadow
            // fallback below.
            Game.PetName = PlayerPrefs.GetString("PetName", null);
            if(Game.PetName == null)
            {
                Game.PetName = "Shadow";
            }
        }

		if (Game.CurrentAccessory == null)
		{
			// May stay null; LoadAccessories treats null, empty and none alike as no accessory.
			Game.CurrentAccessory = PlayerPrefs.GetString("CurrentAccessory", null);
		}

		// Restores the global time scale so deltaTime, and with it the idle countdown, runs at
		// normal speed.
		Time.timeScale = 1;

		if(string.IsNullOrEmpty(MultiplayerGame.PlayerName))
			MultiplayerGame.PlayerName = string.Format("{0}-{1}", Game.PetName, Random.Range(111,999) );
		PhotonNetwork.player.NickName = MultiplayerGame.PlayerName;
		// Routed via the server, so every client, including this one, runs it; buffering replays
		// it to players who join later.
		PhotonView.RPC("LoadPet", PhotonTargets.AllBufferedViaServer, Game.PetName);
		PhotonView.RPC("LoadAccessories", PhotonTargets.AllBufferedViaServer, Game.PetName, Game.CurrentAccessory);
		// OthersBuffered skips this client, so the owner's own name label is not set by this call.
		PhotonView.RPC("SetName", PhotonTargets.OthersBuffered, PhotonNetwork.player.NickName);

        UnityEngine.Analytics.Analytics.CustomEvent("level", new Dictionary<string, object>
        {
			{ "name", Application.loadedLevelName }
        });
		LoadingText.enabled = false;

		// Parented to this player, so the map marker follows its transform.
		MapPlayerCircle = Instantiate(MapPlayerCirclePrefab, transform);
	}

	[PunRPC]
	void SetName(string playerName)
	{
		GetComponentInChildren<TextMesh>().text = playerName;
		// Each client picks its own random colour, so the same name can show in different colours
		// on different screens.
		GetComponentInChildren<TextMesh>().color = Random.ColorHSV();
	}

	[PunRPC]
	void LoadPet(string petName)
	{
		// Set to NotCat on every call, whichever pet is loaded.
		CurrentPetType = Game.PetType.NotCat;

		foreach (var pet in Pets)
		{
			// Matching ignores case, so the object Shadow matches shadow. If no name matches,
			// every pet is deactivated.
			if (petName.ToLower() != pet.name.ToLower())
			{
				pet.SetActive(false);
			}
			else
			{
				pet.SetActive(true);

			}
		}

		if (!string.IsNullOrEmpty(Game.CurrentAccessory) && Game.CurrentAccessory.ToLower() != "none")
		{
			Debug.Log("CurrentAccessory : " + Game.CurrentAccessory);
		}


		print ("adding PhotonTransformView");
		// Adds a transform view on each call. The observed list is then replaced by it and the
		// child animator view, so position, rotation and animation are synced.
		PhotonTransformView photonTransformView = gameObject.AddComponent<PhotonTransformView> ();
		photonTransformView.m_PositionModel.SynchronizeEnabled = true;
		photonTransformView.m_RotationModel.SynchronizeEnabled = true;
		GetComponent<PhotonView> ().ObservedComponents = new List<Component>();
		GetComponent<PhotonView> ().ObservedComponents.Add (photonTransformView);
		GetComponent<PhotonView> ().ObservedComponents.Add (GetComponentInChildren<PhotonAnimatorView> ());

		UpdateNumPlayers();

		// GetComponentsInChildren skips inactive objects by default, so renderers under the
		// deactivated pets stay untouched.
		foreach (var item in gameObject.GetComponentsInChildren<SkinnedMeshRenderer>())
		{
			item.enabled = true;
		}
	}

	[PunRPC]
	void LoadAccessories(string petName, string accessoryName)
	{
		print("LoadAccessories name : " +transform.name);
		print("LoadAccessories find child : " + GameExtensions.FindChildByName(this.transform, petName));

		Debug.Log("PunRPC LoadAccessories " + accessoryName + " " + GetComponent<PhotonView>().isMine);

		// Null, empty or none in any letter case means no accessory is worn.
		if (!string.IsNullOrEmpty(accessoryName) && accessoryName.ToLower() != "none")
		{
			Debug.Log("accessoryName : " + accessoryName);
			// Each lookup first finds the child named after the pet, then its WearItems or
			// mount-point child, so the accessory attaches to that pet.
			WearItems wearItems = (GameExtensions.FindChildByName(GameExtensions.FindChildByName(this.transform, petName), "WearItems")).GetComponent<WearItems>();
			wearItems.WearHatPoint = (GameExtensions.FindChildByName(GameExtensions.FindChildByName(this.transform, petName), "HatPoint")).gameObject;
			wearItems.WearGlassesPoint = (GameExtensions.FindChildByName(GameExtensions.FindChildByName(this.transform, petName), "GlassesPoint")).gameObject;
			wearItems.WearMoustachePoint = (GameExtensions.FindChildByName(GameExtensions.FindChildByName(this.transform, petName), "MoustachePoint")).gameObject;
			// For example, accessory TopHat loads Accessories/TopHat from Resources.
			GameObject accessory = Instantiate(Resources.Load(string.Format("{0}/{1}", "Accessories", accessoryName), typeof(GameObject))) as GameObject;
			wearItems.StartMenuWearItem(accessory);
		}
	}

	public void ShowScore(string itemName, int itemScore)
	{
		// For example, an item Vase worth 10 shows +10 Vase.
		GameObject.Find("ScoreLabel").GetComponent<Text>().text = string.Format("+{0} {1}", itemScore, itemName);
		// The round score is kept on the local player, so every client sees it.
		PhotonNetwork.player.AddScore(itemScore);
	}

	public void PlayCoinCollectSound()
	{
		GetComponent<AudioSource>().PlayOneShot(CoinCollectAudioClip);
	}

	public void PlayThudSound()
	{
		// The integer Random.Range excludes Length, so any clip index from 0 to Length-1 can be
		// picked.
		GetComponent<AudioSource>().PlayOneShot(ThudSounds[Random.Range(0, ThudSounds.Length)]);
	}

	/// <summary>
	/// MultiplayerTimer calls this once when a round ends: shows the winner and counts a win.
	/// </summary>
	public void EndGame()
	{
		// The first player with the highest score wins.
		PhotonPlayer winner = null;
		foreach (var player in PhotonNetwork.playerList)
		{
			if (winner == null || player.GetScore() > winner.GetScore())
			{
				winner = player;
			}
		}
		GameObject.Find("WinnerLabel").GetComponent<Text>().text = string.Format("{0} wins with {1} points!", winner.NickName, winner.GetScore());

		// Only the winner's own client counts the round, so each win is stored once, on the
		// winner's device.
		if (winner == PhotonNetwork.player)
		{
			CountRoundWon();
		}
		// The next round counts from zero.
		PhotonNetwork.player.SetScore(0);
	}

	void CountRoundWon()
	{
		// The count persists across sessions; the first win reads the default 0 and stores 1.
		int roundsWon = PlayerPrefs.GetInt(RoundsWonPrefsKey, 0) + 1;
		PlayerPrefs.SetInt(RoundsWonPrefsKey, roundsWon);

		string achievement = null;
		// Only exact counts unlock an achievement. The fifth win unlocks the five-win one, while a
		// third or seventh win unlocks nothing.
		switch (roundsWon)
		{
			case 1: achievement = "multi_achievementWonOnce"; break;
			case 2: achievement = "multi_achievementWonTwice"; break;
			case 5: achievement = "multi_achievementWonFive"; break;
			case 10: achievement = "multi_achievementWonTen"; break;
			case 25: achievement = "multi_achievementWonTwentyFive"; break;
			case 50: achievement = "multi_achievementWonFifty"; break;
			case 100: achievement = "multi_achievementWonHundred"; break;
		}
		// Without a LeaderboardServices instance no achievement is sent, but the win count is
		// still saved.
		if (achievement != null && LeaderboardServices.Instance)
		{
			LeaderboardServices.Instance.HandleAchievement(achievement);
		}
	}

	public void ChangeEmoticon(string emoticon)
	{
		// Runs on every client, including this one, and is buffered so late joiners replay the
		// changes in order and end on the latest emoticon.
		PhotonView.RPC("PublishChangeEmoticon", PhotonTargets.AllBuffered, emoticon);
	}

	[PunRPC]
	void PublishChangeEmoticon(string emoticon)
	{
		GetComponentInChildren<Emoticon>().ChangeEmotion(emoticon);
	}

	void OnDestroy()
	{
		StopAllCoroutines();
	}

	void UpdateNumPlayers()
	{
		print("UpdateNumPlayers " + PhotonNetwork.otherPlayers.Length);
		// Empty when alone; otherwise counts the others plus this client, so two other players
		// shows 3 Players in room.
		GameObject.Find("NumPlayersLabel").GetComponent<Text>().text = PhotonNetwork.otherPlayers.Length == 0 ?
			string.Empty : string.Format("{0} Players in room.", PhotonNetwork.otherPlayers.Length + 1);
	}

	public void LoadLevel(string levelName)
	{
		// Only the owning client changes scene.
		if (!PhotonView.isMine)
		{
			return;
		}

        // Buyers see no ad. Others get a skippable video if one is loaded, or else an
        // interstitial.
        if (!IAPStoreManager.HasBoughtAnyItems())
		{
			if (Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO))
			{
				print("rewarded not ready. show skippable");
				Appodeal.show(Appodeal.SKIPPABLE_VIDEO, "non_rewarded_skippable");
			}
			else
			{
				print("rewarded not ready. show interstitial");
				Appodeal.show(Appodeal.INTERSTITIAL, "non_rewarded_interstital");
			}
		}
		// The scene load is started first; then the room is left and the connection closed.
		StartCoroutine(LoadGameLevelAsync(levelName));
		PhotonNetwork.LeaveRoom();
		PhotonNetwork.Disconnect();
	}

	IEnumerator LoadGameLevelAsync(string levelName)
	{
		Text loadLevelLabel = GameObject.Find("LoadingLabel").GetComponent<Text>();
		AsyncOperation async = Application.LoadLevelAsync(levelName);
		while (!async.isDone)
		{
			loadLevelLabel.enabled = true;
			// Progress is shown as a whole percentage, so 0.456 shows Loading 45%.
			loadLevelLabel.text = string.Format("Loading {0}%", (int)(async.progress * 100));
			yield return null;
		}
	}

	private void Update()
	{
		CheckIdleTimer();
	}

	public void ResetIdleTimer()
	{
		// Remote copies keep no idle timer; only the owner counts down.
		if (!PhotonView.isMine)
		{
			return;
		}
		DisconnectTimeLeft = InactiveDisconnectTime;
	}

	void CheckIdleTimer()
	{
		if (!PhotonView.isMine)
		{
			return;
		}
		DisconnectTimeLeft -= Time.deltaTime;
		// DisconnectTimeLeft stays negative on later frames, so Disconnecting keeps the leave and
		// scene load from repeating.
		if (DisconnectTimeLeft < 0 && !Disconnecting)
		{
			Disconnecting = true;
			StartCoroutine(LoadGameLevelAsync("Loading"));

			PhotonNetwork.LeaveRoom();
			PhotonNetwork.Disconnect();
		}
	}
}
