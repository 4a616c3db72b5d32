using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Signs the player in and out of the platform's social service and sends scores to its leaderboard.
/// </summary>
[System.Serializable]
public class SocialManager : MonoBehaviour
{
    public string leaderboardId = "best_distance";

    /// <summary>
    /// Only a signed-in player's score reaches the leaderboard.
    /// </summary>
    public virtual void submitScore (int score)
    {
        if (Social.localUser.authenticated) Social.ReportScore(score, leaderboardId, (bool success) => Debug.Log("score submitted: " + success));
    }

    public virtual void connectToSocial (bool showLeaderboard)
    {
        Social.localUser.Authenticate((bool success) => {
            if (success && showLeaderboard) Social.ShowLeaderboardUI();
        });
    }

    public virtual void logOutOfSocial ()
    {
        PlayGamesPlatform.Instance.SignOut();
    }
}
