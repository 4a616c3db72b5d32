// Stand-in for the sign-in and leaderboard service (Unity's Social API and the platform's sign-out):
// nobody is signed in at first, signing in succeeds under this machine's user name, reported scores
// are kept in memory and showing the leaderboard logs them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class LocalUser
    {
        public string userName = "Uninitialized";
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            userName = Environment.UserName;
            callback(true);
        }
    }

    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        public static readonly List<(string board, long score)> scores = new List<(string, long)>();

        internal static void Reset() { localUser = new LocalUser(); scores.Clear(); }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores.Add((board, score));
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI() => Debug.Log("leaderboard: " + string.Join(", ", scores));
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        public void SignOut() => UnityEngine.Social.localUser = new UnityEngine.LocalUser();
    }
}
