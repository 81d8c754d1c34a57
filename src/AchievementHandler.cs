/*
 * Forwards an achievement to LeaderboardServices.Instance when AchivementName is set, then counts
 * the interaction on Game.Instance if one exists; the second step runs on every HandleAchivement
 * call, even when the name is empty.
 */
using UnityEngine;

public class AchievementHandler : MonoBehaviour {

    public string AchivementName;

    public string AchievementGroup;

	// Use this for initialization
	void Start () {

	}

    public void HandleAchivement()
    {

        Debug.Log("HandleAchivement");
    
        if (!string.IsNullOrEmpty(AchivementName))
        {
            Debug.Log("AchievementHandler HandleAchivement " + AchivementName);

    
            Debug.Log("LeaderboardServices.Instance " + LeaderboardServices.Instance);
            LeaderboardServices.Instance.HandleAchievement(AchivementName);
        }

        if (Game.Instance)
        {
            Game.Instance.CountAchievementInteraction(this);
        }
    }
	
}
