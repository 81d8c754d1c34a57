/*
 * Runs one level scene. Awake publishes the singleton and shows the chosen pet. Start resets the
 * session score, applies sound and camera settings, totals the level's maximum score from scene
 * objects and reads saved progress. Interaction objects report through the Count methods; each
 * adds to levelCurrentScore and calls UpdateLevelProgress, which fills the progress bar, saves the
 * best fraction per scene and may unlock the next place. PetName, CurrentPetType and
 * CurrentAccessory are static and read in Awake, so they must be set before the scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Prime31;

//load all the things
//handle pausing etc

public class Game : MonoBehaviour
{
	void Awake ()
	{
		Debug.Log("Pet Name : " + PetName);
		// Instance is set before LoadPet, so anything that runs after this Awake, such as trigger
		// callbacks, can reach Game.Instance.
		Instance = GetComponent<Game>();
		Debug.Log("Game Awake");
		LoadPet();
		// LoadPet replaces the inspector value of PetPlayer with the pet whose name matches; if
		// none matches, the inspector value is the one activated here.
		PetPlayer.SetActive(true);
	}

	void Start() 
	{
		// TotalScore is static, so it is zeroed here to drop the score carried over from the
		// previous scene.
		TotalScore = 0;

		// A joystick with a positive vertical speed has that axis negated, so the y speed ends up
		// zero or negative; e.g. speed (3, 5) becomes (3, -5).
		var easyJoystickInScene = GetComponentInChildren<EasyJoystick>();
		if(easyJoystickInScene 
		   && easyJoystickInScene.speed.y > 0)
		{
			easyJoystickInScene.speed = new Vector2(easyJoystickInScene.speed.x, 
			                                        -easyJoystickInScene.speed.y);
		}
		// Redirect scenes keep the time scale they were loaded with; all other scenes resume
		// normal time, which LoadLevel and StopTime set to 0.
		if(!Application.loadedLevelName.Contains("Redirect"))
		{
			Time.timeScale = 1;
		}
		if (Roof != null)
			Roof.SetActive(true);
		// GameObject.Find skips inactive objects, so a LoadingLabel object must be active in the
		// scene at this point; it is then hidden until loading or ShowLoading uses it.
		LoadLevelLabel = GameObject.Find ("LoadingLabel").GetComponent<Text> ();
		LoadLevelLabel.gameObject.SetActive(false);
		ToggleSound();
		TotalScoreText.text = string.Format("{0}",TotalScore);
		// The maximum must be totalled before any Count call, since UpdateLevelProgress divides by
		// it.
		CalculateLevelPoints();
		// The best fraction saved for this scene so far, or 0 on first play; UpdateLevelProgress
		// only overwrites it with a higher value.
		currentProgress = PlayerPrefs.GetFloat(LevelProgressSavePrefix + Application.loadedLevelName, 0);
		UpdatePetSpecificTags();
		CheckShowTutorial();
		GameStarted = true;
		SetCameraQuality();
		// When the camera rig exists, it is pointed at the CharController object, which must then
		// exist as well.
		if (GameObject.Find("Multipurpose Camera Rig"))
			GameObject.Find("Multipurpose Camera Rig").GetComponent<AutoCam>().SetTarget(GameObject.Find("CharController").transform);
		
		UnityEngine.Analytics.Analytics.CustomEvent("level", new Dictionary<string, object>
		{
			{"name", Application.loadedLevelName}
		});
	}

	/// <summary>
	/// Maps a place name to its scene name; CheckLevelUnlock reads it in reverse, from the loaded
	/// scene to the place key used in placeUnlockOrder and in the store unlock key.
	/// </summary>
	public static Dictionary<string, string> LevelDict = new Dictionary<string, string>
	{
		{"Beach", "Beach"},
		{"House", "Game"},
		{"Garden", "Garden1" },
		{"School", "Classroom" },
		{"Farm", "Farm" },
		{"Playground", "Playground" }
	};

	/// <summary>
	/// Scene names in play order; LoadNextLevel loads the entry after the current scene.
	/// </summary>
	public List<string> LevelOrder = new List<string>
	{
		"Game",
		"Garden1",
		"Classroom",
		"Farm",
		"Playground"
	};

	public enum PetType {Cat,NotCat};
	public static PetType CurrentPetType;

	public static string CurrentAccessory;

	/// <summary>
	/// Prefix of the PlayerPrefs key holding best progress, e.g. level_progress_Farm for the Farm
	/// scene.
	/// </summary>
	public static string LevelProgressSavePrefix = "level_progress_";
	public static Game Instance;

	public static bool GooglePlayInited = false;
	public static bool GameStarted = false;

	//Audio
	public AudioClip GlassBreakAudioClip;
	public AudioClip CeramicGlassClinkAudioClip;
	public AudioClip[] ThudSounds;
	public AudioClip TinAudioClip;
	public AudioClip CoinCollectAudioClip;

	//coins and gems
	public CoinsManager CoinsManager;
	public GameObject DiamondParticlePrefab;

	public GameObject TimerLabel;
	public GameObject ActionButton;
	public GameObject TutorialPanel;
	public GameObject Roof;

	public static int TotalScore;
	//stores the score of the time trial score
	public static int TimeTrialScore;
	public static string PetName;
	public GameObject[] Pets;
	public GameObject PetPlayer;

	//levelcomplete
	public Image LevelCompleteBar;
	public Image ScoreStarImage;
	public GameObject LevelUnlockedPanel;
	//the min level unlock for the next level
	public float MinLevelUnlock = 0.5f;

	//Time Trial Mode
	public GameObject TimeTrialPanel;
	public GameObject TimeTrialCompletePanel;
	public Text TimeTrialScoreText;

	//score text
	public GameObject ScoreTextPrefab;
	public GameObject ScoreTextParent;
	public Text TotalScoreText;

	public GameObject ExclamationLabel;

	//ingame controls
	public GameObject Joystick;
	public GameObject JumpButton;
	public GameObject HitButton;

	//ratings
	public GameObject RatePanel;

	/// <summary>
	/// Set once the unlock panel has been shown, so it appears at most once per scene load.
	/// </summary>
	bool LevelUnlockShown;

	private Text LoadLevelLabel;
	private GameObject HomeLabel;

	private int levelMaxScore;
	private int levelCurrentScore;
	string NextLevelName;
	private float currentProgress;
	/// <summary>
	/// Place names in unlock order, using LevelDict keys. Beach is a LevelDict key missing here, so
	/// on the Beach scene IndexOf also gives -1 and the next place is House.
	/// </summary>
	string[] placeUnlockOrder = new string[] {"House", "Garden", "School", "Farm", "Playground"};

	/// <summary>
	/// Points per scoring unit. With every amount at 10, a scene with 3 ungrouped items, 2 items
	/// sharing one group and 4 people has a maximum of 30 + 10 + 40 = 80.
	/// </summary>
	private int itemInteractScoreAmt = 10;
	private int achievementScoreAmt = 10;
	private int behaviourScoreAmt = 10;

	private List<PeopleBehavior> countedBehaviours = new List<PeopleBehavior>();

	/// <summary>
	/// Group names already scored. Item and achievement groups share this list, so a name used by
	/// both scores only once.
	/// </summary>
	private List<string> usedItemInteractionGroups = new List<string>();

	/// <summary>
	/// Static, so it stays true across scene loads until StopTimeTrial clears it; while it is true,
	/// UpdateTotalScore also adds to TimeTrialScore.
	/// </summary>
	private static bool TimeTrialMode = false;

	void CheckShowTutorial()
	{
		// The Tutorial flag is saved before the panel shows, so the tutorial appears only on the
		// first non-Redirect level start, even if the player leaves it unfinished. The controls
		// stay hidden until StartGameFromTutorial restores them.
		if(PlayerPrefsX.GetBool("Tutorial") == false && !Application.loadedLevelName.Contains("Redirect"))
		{
			PlayerPrefsX.SetBool("Tutorial", true);
			PlayerPrefs.Save();
			TutorialPanel.SetActive(true);
			Joystick.SetActive(false);
			JumpButton.SetActive(false);
			HitButton.SetActive(false);
		}
	}
	
	void UpdatePetSpecificTags()
	{
		// Non-cat pets lose the tag on every ScratchObject, so HandleObjectAction no longer offers
		// the action button for those objects.
		if(CurrentPetType != PetType.Cat) 
		{
			var scratchObjects = GameObject.FindGameObjectsWithTag("ScratchObject");
			foreach(var scratchObject in scratchObjects)
			{
				scratchObject.tag = "Untagged";
			}
		}
	}

	//based on achivement numebr, itemInteract objects and people calcuate the max score
	void CalculateLevelPoints()
	{
		// Each ungrouped ItemInteract adds one item amount, and each distinct named group adds one
		// amount however many items share it. Achievements follow the same rule against the same
		// groupNames list.
		var groupNames = new List<string>();
		var itemInteractions = GameObject.FindObjectsOfType<ItemInteract>();
		foreach (var itemInteract in itemInteractions) 
		{
			if(string.IsNullOrEmpty(itemInteract.InteractionGroup)) 
			{
				levelMaxScore+=itemInteractScoreAmt;
			}
			else if(!string.IsNullOrEmpty(itemInteract.InteractionGroup) && !groupNames.Contains(itemInteract.InteractionGroup))
			{
				levelMaxScore+=itemInteractScoreAmt;
				groupNames.Add(itemInteract.InteractionGroup);
			}
		}
		
		var achievementGroupsNames = new List<string>();
		var achievements = GameObject.FindObjectsOfType<AchievementHandler>();
		for(int i =0; i < achievements.Length; i++)
		{
			var achievement = achievements[i];
			if(string.IsNullOrEmpty(achievement.AchievementGroup)) 
			{
				levelMaxScore+=achievementScoreAmt;
			}
			else if(!string.IsNullOrEmpty(achievement.AchievementGroup) && !groupNames.Contains(achievement.AchievementGroup))
			{
				levelMaxScore+=achievementScoreAmt;
				groupNames.Add(achievement.AchievementGroup);
			}
		}

		// Every PeopleBehavior in the scene adds one behaviour amount, which matches
		// CountBehaviourInteraction scoring each person once.
		levelMaxScore+=GameObject.FindObjectsOfType<PeopleBehavior>().Length * behaviourScoreAmt;
	}

	public void StartGameFromTutorial()
	{
		Debug.Log("StartGameFromTutorial");
		TutorialPanel.SetActive(false);
		Joystick.SetActive(true);
		JumpButton.SetActive(true);
		HitButton.SetActive(true);
	}

	public void CountItemInteraction(ItemInteract itemInteract) 
	{
		// Uses the same rule as CalculateLevelPoints: an ungrouped item scores on every call, and
		// a grouped one scores only the first time its group is seen.
		if(string.IsNullOrEmpty(itemInteract.InteractionGroup)) 
		{
			levelCurrentScore+=itemInteractScoreAmt;
		}
		else if(!string.IsNullOrEmpty(itemInteract.InteractionGroup) && !usedItemInteractionGroups.Contains(itemInteract.InteractionGroup))
		{
			levelCurrentScore+=itemInteractScoreAmt;
			usedItemInteractionGroups.Add(itemInteract.InteractionGroup);
		}

		UpdateLevelProgress();
	}

	public void CountAchievementInteraction(AchievementHandler achievement) 
	{
		// Scores like CountItemInteraction and checks the same used-group list.
		if(string.IsNullOrEmpty(achievement.AchievementGroup)) 
		{
			levelCurrentScore+=achievementScoreAmt;
		}
		else if(!string.IsNullOrEmpty(achievement.AchievementGroup) && !usedItemInteractionGroups.Contains(achievement.AchievementGroup))
		{
			levelCurrentScore+=achievementScoreAmt;
			usedItemInteractionGroups.Add(achievement.AchievementGroup);
		}

		UpdateLevelProgress();
	}

	public void CountBehaviourInteraction(PeopleBehavior behavior)
	{
		// Each person counts once, however often the pet annoys them.
		if(!countedBehaviours.Contains(behavior))
		{
			countedBehaviours.Add(behavior);
			levelCurrentScore+=behaviourScoreAmt;
			UpdateLevelProgress();
		}
	}

	void UpdateLevelProgress()
	{
		Debug.Log("levelCurrentScore" + (float)levelCurrentScore);
		Debug.Log("levelMaxScore" + (float)levelMaxScore);
		Debug.Log("(float)levelCurrentScore / (float)levelMaxScore" + (float)levelCurrentScore / (float)levelMaxScore);
		// Progress is the fraction of the maximum, e.g. 40 of 80 gives 0.5, and it is used
		// directly as the bar's fill amount.
		var val = (float)levelCurrentScore / (float)levelMaxScore;
		LevelCompleteBar.fillAmount = val;
		Debug.Log(string.Format("LevelCompleteBar.value {0}", val));
		// The star image must carry a Bounce component.
		ScoreStarImage.GetComponent<Bounce>().DoBounce();
		// Only a better fraction is written, so replaying a level cannot lower its saved best.
		if(val > currentProgress)
		{
			Debug.Log(string.Format("Saving progress {0} : {1}", LevelProgressSavePrefix + Application.loadedLevelName, val));
			PlayerPrefs.SetFloat(LevelProgressSavePrefix + Application.loadedLevelName, val);
			currentProgress = val;
		}
		// Runs on every score change, including changes that did not raise the best.
		CheckLevelUnlock();
	}

	void CheckLevelUnlock()
	{
		// Gives null if the loaded scene is not in LevelDict. IndexOf then returns -1, so the next
		// place is placeUnlockOrder[0].
		var currentLevel = (from x in LevelDict where x.Value == Application.loadedLevelName select x.Key).FirstOrDefault();

		var nextLevelName = string.Empty;
		// E.g. on the Game scene the key is House at index 0, so nextLevelName is Garden. On
		// Playground, at index 4, the test fails and nextLevelName stays empty, which prevents the
		// unlock.
		int currentIndex = System.Array.IndexOf(placeUnlockOrder, currentLevel);
		if(currentIndex + 1 < placeUnlockOrder.Length)
		{ 
			nextLevelName = placeUnlockOrder[currentIndex + 1];
		}
		var val = (float)levelCurrentScore / (float)levelMaxScore;
		// The fraction must be strictly above MinLevelUnlock, so exactly half of the maximum is
		// not enough at the default. The unlock is skipped if the store already reports the next
		// place as unlocked.
		if(val > MinLevelUnlock && !LevelUnlockShown && !string.IsNullOrEmpty(nextLevelName) 
			&& !IAPStoreManager.CheckUnlocked (IAPStoreManager.PlacePrefix + nextLevelName))
		{
			LevelUnlockedPanel.SetActive(true);
			LevelUnlockShown = true;
			// The rating popup shows after 2 seconds and time freezes 0.1 seconds later. Invoke
			// counts scaled time, so both calls must be scheduled while time is still running.
			Invoke("ShowRatingPopup", 2);
			Invoke("StopTime", 2.1f);
			// Records nextLevelName as unlocked through the store manager, the same key that
			// CheckUnlocked reads above.
			IAPStoreManager.SaveUnlocked(IAPStoreManager.PlacePrefix + nextLevelName, false);
		}
	}

	void StopTime()
	{
		Time.timeScale = 0;
	}

	void ShowRatingPopup()
	{
		Debug.Log("UniRateRatedVersionChecked : " + PlayerPrefs.GetInt("UniRateRatedVersionChecked", 0) );
		// Shows only if a panel is assigned, the player has not already opened the rating page
		// through DoInGameRating, and a rating URL exists.
		if(RatePanel && PlayerPrefs.GetInt("UniRateRatedVersionChecked", 0) == 0 
			&& !string.IsNullOrEmpty(StartUI.RateURL))
		{
			RatePanel.SetActive(true);
		}
	}

	public void DoInGameRating()
	{
		Debug.Log("Rating url : " + StartUI.RateURL);
		if(!string.IsNullOrEmpty(StartUI.RateURL))
		{
			Application.OpenURL(StartUI.RateURL);

			// The flag read by ShowRatingPopup is saved after the URL opens, so the popup stops
			// appearing once the player has gone to rate.
			PlayerPrefs.SetInt("UniRateRatedVersionChecked", 1);
			PlayerPrefs.Save();
		}
	}



	public void LoadLevel(string levelName)
	{
		// Time is frozen first; the loading coroutine still advances because yield return null
		// resumes each frame regardless of time scale. Players who have bought any item see no
		// interstitial.
		Time.timeScale = 0;

		if(!IAPStoreManager.HasBoughtAnyItems())
		{
			AdMediation.Instance.ShowInterstitalAd (true);
		}
		StartCoroutine(LoadGameLevelAsync(levelName));
	}

	public void LoadNextLevel()
	{
		if(!IAPStoreManager.HasBoughtAnyItems())
		{
			AdMediation.Instance.ShowInterstitalAd (true);
		}
		// Takes the entry after the current scene; e.g. Classroom is at index 2, so Farm loads. A
		// scene missing from the list gives -1, so index 0, Game, loads.
		var currentLevelPosition = LevelOrder.IndexOf(Application.loadedLevelName);
		var nextLevel = LevelOrder[currentLevelPosition + 1];
		LevelUnlockedPanel.SetActive(false);
		StartCoroutine(LoadGameLevelAsync(nextLevel));

	}

	IEnumerator LoadGameLevelAsync(string levelName)
	{
		AsyncOperation async = Application.LoadLevelAsync(levelName);

		// Each frame shows the load percentage, e.g. progress 0.45 displays Loading 45%; the loop
		// ends when the new scene replaces this one.
		while (!async.isDone) 
		{
			LoadLevelLabel.gameObject.SetActive(true);
			LoadLevelLabel.text = string.Format("Loading {0}%",(int) (async.progress * 100));
			yield return null;
		}
	}

	public void PlayThudSound()
	{
		// Random.Range with int bounds excludes the maximum, so any clip in ThudSounds can be
		// picked; the array must not be empty.
		GetComponent<AudioSource>().PlayOneShot(ThudSounds[Random.Range(0,ThudSounds.Length)]);
	}

	public void PlayCoinCollectSound()
	{
		GetComponent<AudioSource>().PlayOneShot(CoinCollectAudioClip);
	}

	void HideLevelUnlockPanel()
	{
		LevelUnlockedPanel.SetActive(false);
	}

	void LoadPet()
	{
		// With no pet chosen yet, the default pet is used and typed as not a cat; a PetName that
		// is already set keeps whatever CurrentPetType was set with it.
		if(PetName == null)
		{
			PetName = "Shadow";
			CurrentPetType = PetType.NotCat;
		}

		//Show active pet
		foreach (var go in Pets) 
		{
			// Names compare without regard to case. Each pet that does not match is hidden, and
			// the last match becomes PetPlayer.
			if(PetName.ToLower() != go.name.ToLower())
			{
				go.SetActive(false);
			}
			else
			{
				go.SetActive(true);
				PetPlayer = go;
			}
		}
		
		// An accessory other than none, in any letter case, is loaded from Resources under
		// Accessories. The pet must have a transform named exactly PetName, at or below it, that
		// holds WearItems, HatPoint, GlassesPoint and MoustachePoint.
		if(!string.IsNullOrEmpty(CurrentAccessory) && CurrentAccessory.ToLower() != "none")
		{
			Debug.Log("CurrentAccessory : " + CurrentAccessory);
			var wearItemsComponent = PetPlayer.transform.FindChildByName(PetName).FindChildByName("WearItems").GetComponent<WearItems>();
			
			wearItemsComponent.WearHatPoint = PetPlayer.transform.FindChildByName(PetName).FindChildByName("HatPoint").gameObject;
			wearItemsComponent.WearGlassesPoint = PetPlayer.transform.FindChildByName(PetName).FindChildByName("GlassesPoint").gameObject;
			wearItemsComponent.WearMoustachePoint = PetPlayer.transform.FindChildByName(PetName).FindChildByName("MoustachePoint").gameObject;
			
			var item = Instantiate(Resources.Load(string.Format("{0}/{1}","Accessories", CurrentAccessory), typeof(GameObject))) as GameObject;
			wearItemsComponent.StartMenuWearItem(item);
		}

	}

	void ToggleSound()
	{
		// Sound counts as on when never set. When on, the scene's GameMusic plays if present; when
		// off, only the CharController's audio is muted, and CharController must exist.
		var soundIsOn = PlayerPrefsX.GetBool(SoundToggle.SoundOnPref, true);
		if(soundIsOn)
		{
			if(GameObject.Find("GameMusic"))
				GameObject.Find("GameMusic").GetComponent<AudioSource>().Play();
		}
		else if (GameObject.Find("CharController").GetComponent<AudioSource>() != null)
		{
			GameObject.Find("CharController").GetComponent<AudioSource>().volume = 0;
		}
	}

	public void ShowScore(string itemName, int itemScore)
	{
		var textgo = Instantiate(ScoreTextPrefab);
		textgo.transform.parent = ScoreTextParent.transform;
		// Each popup starts 400 units left of the parent's origin and rises to local y 600 over 2
		// seconds before it is destroyed. Its text fades from opaque white to transparent during
		// the first second.
		textgo.transform.localPosition = Vector3.zero + new Vector3(-400, 0, 0);
		textgo.GetComponentInChildren<Text>().text = string.Format("+{0} {1}",itemScore, itemName);

		LeanTween.moveLocalY(textgo, 600, 2).setOnComplete(() =>
		                                                    {
			Destroy(textgo);
		}
		                                                    );

		LeanTween.value(textgo, 1f, 0f, 1f).setOnUpdate((float val) => {
			textgo.GetComponentInChildren<Text>().color = new Color(1,1,1, val);
		});
		
		UpdateTotalScore(itemScore);
	}

	void UpdateTotalScore(int itemScore)
	{
		// TotalScore counts every point in this scene; while a time trial runs, the same points
		// also go to TimeTrialScore.
		TotalScore+=itemScore;
		TotalScoreText.text = string.Format("{0}",TotalScore);
		
		if(TimeTrialMode) 
		{
			TimeTrialScore += itemScore;
		}
	}

	public void ShowLoading(string text)
	{
		LoadLevelLabel.gameObject.SetActive(true);
		LoadLevelLabel.text = text;
		// Hides the label again after 2 seconds of scaled time.
		Instance.Invoke("HideLoading",2);
	}

	void HideLoading()
	{
		LoadLevelLabel.gameObject.SetActive(false);
	}

	public void ShowHideActionButton(bool show) 
	{
		ActionButton.SetActive(show);
	}

	public void ShowTimeTrialInfo() 
	{
		TimeTrialPanel.SetActive(true);
	}

	public void HideTimeTrial() 
	{
		TimeTrialPanel.SetActive(false);
	}

	public void HideTimeCompleteTrial() 
	{
		TimeTrialCompletePanel.SetActive(false);
	}

	public void StartTimeTrial() 
	{
		TimeTrialPanel.SetActive(false);
		TimerLabel.SetActive(true);
		TimerLabel.GetComponentInChildren<Timer>().StartTimer();
		// The trial score is reset before TimeTrialMode turns on, so only points scored from here
		// on count.
		TimeTrialScore = 0;
		TimeTrialMode = true;
	}

	public void StopTimeTrial()
	{
		Debug.Log("StopTimeTrial");
		TimeTrialMode = false;
		LeaderboardServices.Instance.SaveScore(Application.loadedLevelName, true);
		TimeTrialCompletePanel.SetActive(true);
		// Shows TimeTrialScore as it stood when the trial stopped; later points no longer add to
		// it because the mode is already off.
		TimeTrialScoreText.text = string.Format("{0}", TimeTrialScore);
		TimerLabel.SetActive(false);
	}

	public void TweetTimeTrialScore() 
	{
		// The share text embeds the current TimeTrialScore, and the same string fills each text
		// argument of the share call.
		var text = string.Format("I just scored {0} on Pet Simulator. It's super fun! #petsimulator android: http://petsim.example/android iPhone/iPad http://petsim.example/ios",TimeTrialScore);
		EtceteraAndroid.shareWithNativeShareIntent(text , text, text, null);
	}

	public void ShowTimeTrialLeaderboard() 
	{
		Social.ShowLeaderboardUI();
	}

	public void ResumeNormalTime() 
	{
		// Undoes the freeze set by StopTime or LoadLevel, then requests an interstitial ad.
		Time.timeScale = 1f;
		AdMediation.Instance.ShowInterstitalAd(true);
	}

	void SetCameraQuality()
	{
		// Cameras with a far clip of 150 or less keep their setting; without a main camera nothing
		// changes.
		if(Camera.main && Camera.main.farClipPlane <= 150f)
		{
			return;
		}
		// HD quality, on by default, pushes the far clip to 5000; the low setting cuts it to 150.
		if(PlayerPrefsX.GetBool(StartUI.HDQualityPref, true))
		{
			if(Camera.main)
			{

				Camera.main.farClipPlane = 5000;
			}
		}
		else
		{
			if(Camera.main)
			{
				Camera.main.farClipPlane = 150;
			}
		}
	}
}
