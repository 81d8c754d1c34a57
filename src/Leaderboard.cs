using UnityEngine;

/// <summary>
/// SaveScore has no body. Scores are submitted by LeaderboardServices.
/// </summary>
public class Leaderboard : MonoBehaviour {

    string userName;

    GameObject ScorePanel;
	// Use this for initialization
	void Start () {
	
	}

    public void SaveScore()
    {

      
    }
}
