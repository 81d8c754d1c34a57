/*
 * Maps in-game achievement and leaderboard keys to service IDs and forwards unlocks and scores to
 * the AGS achievements and leaderboards clients. Awake publishes the component as Instance, fills
 * the maps, starts the AGS client once per process through the static AttemptedSignOn flag, and
 * subscribes logging handlers that OnDestroy removes. Callers pass names without the petsim_
 * prefix to HandleAchievement, which reports at once or, for KnockOver10 names, after ten calls;
 * ReportAchievement adds the prefix and looks up the ID. SaveScore derives a leaderboard key from
 * the loaded level, while the minigame methods submit fixed IDs.
 */
using UnityEngine;
using System.Linq;

public class LeaderboardServices : MonoBehaviour
{

   
    /// <summary>
    /// Prefix of the PlayerPrefsX bool key written when an animal head is unlocked; the lower-cased
    /// animal name is appended, so cat gives animal_unlocked_cat.
    /// </summary>
    public static string AnimalUnlockPrefPrefix = "animal_unlocked_";

   

    public GameObject SaveScoreAchievementsPanel;

    /// <summary>
    /// Static, so it outlives scene loads and new instances; the first Awake sets it right after
    /// AGSClient.Init, whether or not the service later reports ready, and every submit and report
    /// path checks only this flag.
    /// </summary>
    public static bool AttemptedSignOn;

    string jumpyDogLeaderboardId = "LEADERBOARD_ID_JUMPY_DOG";

    /// <summary>
    /// Set in Awake to the most recently awakened instance; OnDestroy does not clear it.
    /// </summary>
    public static LeaderboardServices Instance;

    /// <summary>
    /// Per-name call counts for KnockOver10 achievements; kept per instance and not saved, so
    /// counting restarts when a new instance awakes.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> AchivementCount = new System.Collections.Generic.Dictionary<string, int>();

    /// <summary>
    /// Keys are petsim_-prefixed names; ReportAchievement prepends petsim_ to the caller's name, so
    /// a caller passes radioOnBeach to reach petsim_radioOnBeach.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, string> AchievementsMap = new System.Collections.Generic.Dictionary<string, string>();

    /// <summary>
    /// Keys are petsim_leaderboard plus a level key, with _time_trial appended for time trials,
    /// matching the strings SaveScore builds.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, string> LeaderboardMap = new System.Collections.Generic.Dictionary<string, string>();

    string UseLeaderboardsPrefsKey = "UseLeaderboardsPrefsKey";




    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so this must run once per instance, as Awake does.
    /// </summary>
    void SetupAchievementList()
    {


        LeaderboardMap.Add("petsim_leaderboardHouse", "LEADERBOARD_ID_01");
        LeaderboardMap.Add("petsim_leaderboardGarden", "LEADERBOARD_ID_02");
        LeaderboardMap.Add("petsim_leaderboardSchool", "LEADERBOARD_ID_03");
        LeaderboardMap.Add("petsim_leaderboardFarm", "LEADERBOARD_ID_04");
        LeaderboardMap.Add("petsim_leaderboardPlayground", "LEADERBOARD_ID_05");
        LeaderboardMap.Add("petsim_leaderboardHouse_time_trial", "LEADERBOARD_ID_06");
        LeaderboardMap.Add("petsim_leaderboardGarden_time_trial", "LEADERBOARD_ID_07");
        LeaderboardMap.Add("petsim_leaderboardSchool_time_trial", "LEADERBOARD_ID_08");
        LeaderboardMap.Add("petsim_leaderboardFarm_time_trial", "LEADERBOARD_ID_09");
        LeaderboardMap.Add("petsim_leaderboardPlayground_time_trial", "LEADERBOARD_ID_10");

        AchievementsMap.Add("petsim_achievementAnnoyBoy", "ACHIEVEMENT_ID_001");
        AchievementsMap.Add("petsim_achievementAnnoyGirl", "ACHIEVEMENT_ID_002");
        AchievementsMap.Add("petsim_achievementAnnoyDad", "ACHIEVEMENT_ID_003");
        AchievementsMap.Add("petsim_achievementAnnoyMom", "ACHIEVEMENT_ID_004");
        AchievementsMap.Add("petsim_achievementAnnoyGardener", "ACHIEVEMENT_ID_005");
        AchievementsMap.Add("petsim_achievementMessWithPoolTable", "ACHIEVEMENT_ID_006");
        AchievementsMap.Add("petsim_achievementKnockOverTheToiletRolls", "ACHIEVEMENT_ID_007");
        AchievementsMap.Add("petsim_achievementBreakAComputer", "ACHIEVEMENT_ID_008");
        AchievementsMap.Add("petsim_achievementBreakTheTv", "ACHIEVEMENT_ID_009");
        AchievementsMap.Add("petsim_achievementAttackTheTank", "ACHIEVEMENT_ID_010");
        AchievementsMap.Add("petsim_achievementAttackTheChickens", "ACHIEVEMENT_ID_011");
        AchievementsMap.Add("petsim_achievementFindTheMouse", "ACHIEVEMENT_ID_012");
        AchievementsMap.Add("petsim_achievementUseScratchPost", "ACHIEVEMENT_ID_013");
        AchievementsMap.Add("petsim_achievementTakeANap", "ACHIEVEMENT_ID_014");
        AchievementsMap.Add("petsim_achievementKnockOver10Pumpkins", "ACHIEVEMENT_ID_015");
        AchievementsMap.Add("petsim_achievementBigBoxBash", "ACHIEVEMENT_ID_016");
        AchievementsMap.Add("petsim_achievementKnockOver10Cabbages", "ACHIEVEMENT_ID_017");
        AchievementsMap.Add("petsim_achievementFindTheFish", "ACHIEVEMENT_ID_018");
        AchievementsMap.Add("petsim_achievementAnnoyTheDog", "ACHIEVEMENT_ID_019");
        AchievementsMap.Add("petsim_achievementScareTeacher", "ACHIEVEMENT_ID_020");
        AchievementsMap.Add("petsim_achievementCardTrick", "ACHIEVEMENT_ID_021");
        AchievementsMap.Add("petsim_achievementScareGirls", "ACHIEVEMENT_ID_022");
        AchievementsMap.Add("petsim_achievementFireFire", "ACHIEVEMENT_ID_023");
        AchievementsMap.Add("petsim_achievementFreeLunch", "ACHIEVEMENT_ID_024");
        AchievementsMap.Add("petsim_achievementFoamParty", "ACHIEVEMENT_ID_025");
        AchievementsMap.Add("petsim_achievementShredtilYerDead", "ACHIEVEMENT_ID_026");
        AchievementsMap.Add("petsim_achievementRollerDisco", "ACHIEVEMENT_ID_027");
        AchievementsMap.Add("petsim_achievementNamaste", "ACHIEVEMENT_ID_028");
        AchievementsMap.Add("petsim_achievementLaptopSmash", "ACHIEVEMENT_ID_029");
        AchievementsMap.Add("petsim_achievementDominoDerby", "ACHIEVEMENT_ID_030");
        AchievementsMap.Add("petsim_achievementScareLibrarian", "ACHIEVEMENT_ID_031");
        AchievementsMap.Add("petsim_achievementGiddyUp", "ACHIEVEMENT_ID_032");
        AchievementsMap.Add("petsim_achievementBarrelBoom", "ACHIEVEMENT_ID_033");
        AchievementsMap.Add("petsim_achievementPopcornTime", "ACHIEVEMENT_ID_034");
        AchievementsMap.Add("petsim_achievementFeedTheBirds", "ACHIEVEMENT_ID_035");
        AchievementsMap.Add("petsim_achievementMmmmmCandy", "ACHIEVEMENT_ID_036");
        AchievementsMap.Add("petsim_achievementiveGotABrandNewCombineHarvester", "ACHIEVEMENT_ID_037");
        AchievementsMap.Add("petsim_achievementMintSauce", "ACHIEVEMENT_ID_038");
        AchievementsMap.Add("petsim_achievementBunnies", "ACHIEVEMENT_ID_039");
        AchievementsMap.Add("petsim_achievementParkTractor", "ACHIEVEMENT_ID_040");
        AchievementsMap.Add("petsim_achievementYouGotMail", "ACHIEVEMENT_ID_041");
        AchievementsMap.Add("petsim_achievementScareDuck", "ACHIEVEMENT_ID_042");
        AchievementsMap.Add("petsim_achievementHereFishyFishy", "ACHIEVEMENT_ID_043");
        AchievementsMap.Add("petsim_achievementBoatCruise", "ACHIEVEMENT_ID_044");
        AchievementsMap.Add("petsim_achievementToyTruckDrive", "ACHIEVEMENT_ID_045");
        AchievementsMap.Add("petsim_achievementBounceBounceBounce", "ACHIEVEMENT_ID_046");
        AchievementsMap.Add("petsim_achievementBurntChops", "ACHIEVEMENT_ID_047");
        AchievementsMap.Add("petsim_achievementDanceDanceDance", "ACHIEVEMENT_ID_048");
        AchievementsMap.Add("petsim_achievementSquirrelFriend", "ACHIEVEMENT_ID_049");
        AchievementsMap.Add("petsim_achievementYouScreamIScreamWeAllScreamForIceCream", "ACHIEVEMENT_ID_050");
        AchievementsMap.Add("petsim_achievementWakeUpSleepyHead", "ACHIEVEMENT_ID_051");
        AchievementsMap.Add("petsim_achievementRehydrate", "ACHIEVEMENT_ID_052");
        AchievementsMap.Add("petsim_achievementBoing", "ACHIEVEMENT_ID_053");
        AchievementsMap.Add("petsim_achievementFlyAway", "ACHIEVEMENT_ID_054");
        AchievementsMap.Add("petsim_achievementSwingSet", "ACHIEVEMENT_ID_055");
        AchievementsMap.Add("petsim_achievementSpinSpinSpin", "ACHIEVEMENT_ID_056");
        AchievementsMap.Add("petsim_achievementZipIt", "ACHIEVEMENT_ID_057");
        AchievementsMap.Add("petsim_achievementSlipAndSlide", "ACHIEVEMENT_ID_058");
        AchievementsMap.Add("petsim_achievementDonuts", "ACHIEVEMENT_ID_059");
        AchievementsMap.Add("petsim_achievementWhatsNew", "ACHIEVEMENT_ID_060");
        AchievementsMap.Add("petsim_achievementTwinkleTwinkleLittleStar", "ACHIEVEMENT_ID_061");
        AchievementsMap.Add("petsim_achievementWafflingAway", "ACHIEVEMENT_ID_062");
        AchievementsMap.Add("petsim_achivementTeaTime", "ACHIEVEMENT_ID_063");
        AchievementsMap.Add("petsim_achievementRideBike", "ACHIEVEMENT_ID_064");
        AchievementsMap.Add("petsim_achievementMomRadio", "ACHIEVEMENT_ID_065");
        AchievementsMap.Add("petsim_achievementWakeManBeach", "ACHIEVEMENT_ID_066");
        AchievementsMap.Add("petsim_achievementRollerCoaster", "ACHIEVEMENT_ID_067");
        AchievementsMap.Add("petsim_achievementSquashSandCastles", "ACHIEVEMENT_ID_068");
        // NEW BEACH ACHIEVEMENTS
        AchievementsMap.Add("petsim_radioOnBeach", "ACHIEVEMENT_ID_069");
        AchievementsMap.Add("petsim_jamminOnTheBeach", "ACHIEVEMENT_ID_070");
        AchievementsMap.Add("petsim_achivementDozeSand", "ACHIEVEMENT_ID_071");
        AchievementsMap.Add("petsim_achivementNapAtBeach", "ACHIEVEMENT_ID_072");
        AchievementsMap.Add("petsim_achivementSkateboardBeach", "ACHIEVEMENT_ID_073");
        AchievementsMap.Add("petsim_achievementEatHamburger", "ACHIEVEMENT_ID_074");
        AchievementsMap.Add("petsim_achivementScaredManOnBeach", "ACHIEVEMENT_ID_075");
        AchievementsMap.Add("petsim_achivementIceCreamOnTheBeach", "ACHIEVEMENT_ID_076");
        AchievementsMap.Add("petsim_achivementTurnLightHouseOn", "ACHIEVEMENT_ID_077");
        AchievementsMap.Add("petsim_achivementFireworks", "ACHIEVEMENT_ID_078");
        AchievementsMap.Add("petsim_achivementBubbles", "ACHIEVEMENT_ID_079");
        AchievementsMap.Add("petsim_achivementTelescope", "ACHIEVEMENT_ID_080");
        AchievementsMap.Add("petsim_achivementBuildSandCastle", "ACHIEVEMENT_ID_081");
        AchievementsMap.Add("petsim_achivementJetSki", "ACHIEVEMENT_ID_082");


        // The number suffixes match the values in AnimalAchivementNumber, which is how
        // UnlockAnimalHeadAchievement reaches these entries from an animal name.
        AchievementsMap.Add("petsim_achievementCollectedAnimal1", "ACHIEVEMENT_ID_083");
        AchievementsMap.Add("petsim_achievementCollectedAnimal2", "ACHIEVEMENT_ID_084");
        AchievementsMap.Add("petsim_achievementCollectedAnimal3", "ACHIEVEMENT_ID_085");
        AchievementsMap.Add("petsim_achievementCollectedAnimal4", "ACHIEVEMENT_ID_086");
        AchievementsMap.Add("petsim_achievementCollectedAnimal5", "ACHIEVEMENT_ID_087");
        AchievementsMap.Add("petsim_achievementCollectedAnimal6", "ACHIEVEMENT_ID_088");
        AchievementsMap.Add("petsim_achievementCollectedAnimal7", "ACHIEVEMENT_ID_089");
        AchievementsMap.Add("petsim_achievementCollectedAnimal8", "ACHIEVEMENT_ID_090");
        AchievementsMap.Add("petsim_achievementCollectedAnimal9", "ACHIEVEMENT_ID_091");
        AchievementsMap.Add("petsim_achievementCollectedAnimal10", "ACHIEVEMENT_ID_092");
        AchievementsMap.Add("petsim_achievementCollectedAnimal11", "ACHIEVEMENT_ID_093");
        AchievementsMap.Add("petsim_achievementCollectedAnimal12", "ACHIEVEMENT_ID_094");
        AchievementsMap.Add("petsim_achievementCollectedAnimal13", "ACHIEVEMENT_ID_095");
        AchievementsMap.Add("petsim_achievementCollectedAnimal14", "ACHIEVEMENT_ID_096");
        AchievementsMap.Add("petsim_achievementCollectedAnimal15", "ACHIEVEMENT_ID_097");
        AchievementsMap.Add("petsim_achievementCollectedAnimal16", "ACHIEVEMENT_ID_098");
        AchievementsMap.Add("petsim_achievementCollectedAnimal17", "ACHIEVEMENT_ID_099");
        AchievementsMap.Add("petsim_achievementCollectedAnimal18", "ACHIEVEMENT_ID_100");

         
        AchievementsMap.Add("petsim_multi_achievementWonOnce", "ACHIEVEMENT_ID_101");
        AchievementsMap.Add("petsim_multi_achievementWonTwice", "ACHIEVEMENT_ID_107");
        AchievementsMap.Add("petsim_multi_achievementWonFive", "ACHIEVEMENT_ID_102");
        AchievementsMap.Add("petsim_multi_achievementWonTen", "ACHIEVEMENT_ID_103");
        AchievementsMap.Add("petsim_multi_achievementWonTwentyFive", "ACHIEVEMENT_ID_104");
        AchievementsMap.Add("petsim_multi_achievementWonFifty", "ACHIEVEMENT_ID_105");
        AchievementsMap.Add("petsim_multi_achievementWonHundred", "ACHIEVEMENT_ID_106");


    }

    /// <summary>
    /// Takes a name without the petsim_ prefix, as AchievementHandler and
    /// UnlockAnimalHeadAchievement pass it, and hands it to ReportAchievement either at once or
    /// after counting.
    /// </summary>
    public void HandleAchievement(string achievementName)
    {
        Debug.Log("HandleAchievement " + achievementName);

      

        // Trace: the first call stores 1, the ninth raises the count to 9, the tenth to 10 and
        // reports; later calls keep counting but never equal 10 again, so each instance reports
        // the name once.
        if (achievementName.Contains("KnockOver10"))
        {
            if (AchivementCount.ContainsKey(achievementName))
            {
                AchivementCount[achievementName]++;

                if (AchivementCount[achievementName] == 10)
                {
                    ReportAchievement(achievementName);

                }

                Debug.Log(string.Format("HandleAchievement {0}", achievementName));
            }
            else
            {
                AchivementCount.Add(achievementName, 1);
            }
        }
        else
        {
            ReportAchievement(achievementName);
        }


    }



    /// <summary>
    /// Maps a lower-cased animal name to the suffix of its petsim_achievementCollectedAnimal key,
    /// from cat at 1 to wolf at 18.
    /// </summary>
    System.Collections.Generic.Dictionary<string, int> AnimalAchivementNumber = new System.Collections.Generic.Dictionary<string, int>()
    {
        {"cat",1},
        {"cow",2},
        {"dog",3},
        {"duck",4},
        {"eagle",5},
        {"elephant",6},
        {"fox",7},
        {"giraffe",8},
        {"hippo",9},
        {"horse",10},
        {"leopard",11},
        {"monkey",12},
        {"mouse",13},
        {"panda",14},
        {"tiger",15},
        {"whale",16},
        {"shark",17},
        {"wolf",18}
    
    };

    /// <summary>
    /// Instance is assigned before the maps are filled and the AGS hooks added, so other code
    /// reaching Instance gets this component with its maps.
    /// </summary>
    void Awake()
    {
        Instance = this;

        SetupAchievementList();


        bool supportsLeaderboards = true;
        bool supportsAchievements = true;
        bool supportsWhispersync = true;

        // Init and the ready/not-ready subscriptions happen once per process because
        // AttemptedSignOn is static; a later instance skips them, and since OnDestroy removes
        // those two handlers, later instances log no service readiness.
        if (!AttemptedSignOn)
        {
            AGSClient.ServiceReadyEvent += serviceReadyHandler;
            AGSClient.ServiceNotReadyEvent += serviceNotReadyHandler;
            
            AGSClient.Init(supportsLeaderboards, supportsAchievements ,supportsWhispersync );
            AttemptedSignOn = true;
        }


        /*
        * Assigns events to handle results of leaderboard calls.
        */
        AGSLeaderboardsClient.SubmitScoreSucceededEvent += submitScoreSucceeded;
        // Unlike Init, these result subscriptions are added in every Awake; OnDestroy removes them
        // so a destroyed instance is no longer called from the static events.
        AGSLeaderboardsClient.SubmitScoreFailedEvent += submitScoreFailed;

        /*
        * Assigns events to handle results of achievement calls.
        */
        AGSAchievementsClient.UpdateAchievementSucceededEvent += updateAchievementSucceeded;
        AGSAchievementsClient.UpdateAchievementFailedEvent += updateAchievementFailed;



    }

    /// <summary>
    /// This and the other result handlers only write to the Unity log and change no state, so a
    /// failed unlock or submit is only logged.
    /// </summary>
    private void updateAchievementSucceeded(string achievementId)
    {
        Debug.Log("updateAchievementSucceeded");
    }

    private void updateAchievementFailed(string achievementId, string error)
    {
        Debug.Log("updateAchievementFailed " + error);
    }

    private void serviceNotReadyHandler(string error)
    {
        Debug.Log("Service is not ready " + error);
    
    }

    private void serviceReadyHandler()
    {
        Debug.Log("Service is ready");
    }

    /// <summary>
    /// Submits Game.TotalScore, or Game.TimeTrialScore when isTimeTrial is set, to the leaderboard
    /// of the currently loaded level; nothing is sent before the sign-on attempt.
    /// </summary>
    public void SaveScore(string sceneName, bool isTimeTrial = false)
    {

        if (AttemptedSignOn)
        {
            // Reverse lookup: takes the key of the first Game.LevelDict entry whose value equals
            // the loaded level name; with no match FirstOrDefault yields a default pair, so the
            // built key matches no map entry and the method returns after the warning.
            string levelKey = Game.LevelDict.FirstOrDefault(x => x.Value == Application.loadedLevelName).Key;

            // Example: level key Farm with isTimeTrial true gives
            // petsim_leaderboardFarm_time_trial, which LeaderboardMap sends to LEADERBOARD_ID_09.
            string leaderboardKey = string.Format(isTimeTrial ? "petsim_leaderboard{0}_time_trial" : "petsim_leaderboard{0}", levelKey);

            Debug.Log(string.Format("Save Score {0} to {1} : {2}", Game.TotalScore, leaderboardKey, leaderboardKey));


            // Submits to the LEADERBOARD_ID that LeaderboardMap holds for the key; unknown keys are
            // only logged and are never sent.
            if (!LeaderboardMap.ContainsKey(leaderboardKey))
            {
                Debug.LogWarning("Missing Leaderboard : " + leaderboardKey);
                return;
            }
            AGSLeaderboardsClient.SubmitScore(LeaderboardMap[leaderboardKey], isTimeTrial ? Game.TimeTrialScore : Game.TotalScore);
        }
        
    }

    /// <summary>
    /// The minigame scores bypass LeaderboardMap and pass their ID string straight to SubmitScore,
    /// so that string must equal the ID set up on the service.
    /// </summary>
    public void SaveJumpyDogScore(int score)
    {
        Debug.Log("SaveJumpyDogScore " + score);
        if (AttemptedSignOn)
        {

           AGSLeaderboardsClient.SubmitScore("petsim_leaderboardJumpyDpg", score);

        }
    }

    public void SaveSwingyCatScore(int score)
    {
        Debug.Log("SaveSwingyCatScore " + score);
        if (AttemptedSignOn) 
        {

            AGSLeaderboardsClient.SubmitScore("petsim_cat_swing_leaderboard", score);

        }
    }

    private void submitScoreSucceeded(string leaderboardId)
    {
       Debug.Log("submitScoreSucceeded success");
    }

    private void submitScoreFailed(string leaderboardId, string error)
    {
        Debug.Log("submitScoreFailed fail " + error);
    }

    /// <summary>
    /// Lower-cases the name so Cat and cat reach the same entry; an animal missing from
    /// AnimalAchivementNumber makes the indexer throw KeyNotFoundException before anything is
    /// reported or saved. Example: dog gives 3, HandleAchievement gets achievementCollectedAnimal3,
    /// ReportAchievement finds petsim_achievementCollectedAnimal3 as ACHIEVEMENT_ID_085, and
    /// animal_unlocked_dog is set true.
    /// </summary>
    public void UnlockAnimalHeadAchievement(string animalname)
    {
        Debug.Log("animalname " + animalname);
        int animalAchievementNum = AnimalAchivementNumber[animalname.ToLower()];

        Debug.Log("animalAchievementNum " + animalAchievementNum);

        HandleAchievement(string.Format("achievementCollectedAnimal{0}", animalAchievementNum));

        // Written even when ReportAchievement skips the send for lack of sign-on, so the local
        // unlock does not depend on the service.
        PlayerPrefsX.SetBool( AnimalUnlockPrefPrefix + animalname.ToLower(), true);
    }

    /// <summary>
    /// The map check comes before the sign-on check, so an unknown name warns even offline; a known
    /// name is sent with progress 100.0 in a single call, while KnockOver10 counting stays local in
    /// HandleAchievement.
    /// </summary>
    private void ReportAchievement(string achivementName)
    {

        if (!AchievementsMap.ContainsKey("petsim_" + achivementName))
        {
            Debug.LogWarning("Missing Achivement : petsim_" + achivementName);
            return;
        }

        if (AttemptedSignOn)
        {
            

            Debug.Log("ReportAchievement : " + achivementName);
            Debug.Log("ReportAchievement " + AchievementsMap["petsim_" + achivementName]);

            AGSAchievementsClient.UpdateAchievementProgress(AchievementsMap["petsim_" + achivementName], 100.0f);
        }
        else
        {
            Debug.Log("ReportAchievement failed. Not logged in : " + achivementName);
        }

    }

    /// <summary>
    /// Both show methods open the same general leaderboards overlay; neither picks a board.
    /// </summary>
    public void ShowJumpDogLeaderboard()
    {
        AGSLeaderboardsClient.ShowLeaderboardsOverlay();
    }

    public void ShowSwingyCatLeaderboard()
    {
        AGSLeaderboardsClient.ShowLeaderboardsOverlay();
    }

    /// <summary>
    /// Removes all six handlers Awake may add, so the static AGS events keep no reference to the
    /// destroyed component; removing a handler that was never added does nothing.
    /// </summary>
    void OnDestroy()
    {

        AGSLeaderboardsClient.SubmitScoreSucceededEvent -= submitScoreSucceeded;
        AGSLeaderboardsClient.SubmitScoreFailedEvent -= submitScoreFailed;
        AGSClient.ServiceReadyEvent -= serviceReadyHandler;
        AGSClient.ServiceNotReadyEvent -= serviceNotReadyHandler;
        AGSAchievementsClient.UpdateAchievementSucceededEvent -= updateAchievementSucceeded;
        AGSAchievementsClient.UpdateAchievementFailedEvent -= updateAchievementFailed;

    }
}
