// Stand-in for the Unity engine's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): there is
// no sign-in service or leaderboard server here. The local user signs in at once, and the local board
// keeps, per leaderboard id, the scores reported once the user has signed in.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static readonly Dictionary<string, List<long>> board = new Dictionary<string, List<long>>();

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated)
            {
                if (!Social.board.ContainsKey(board)) Social.board[board] = new List<long>();
                Social.board[board].Add(score);
            }
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, List<long>> entry in board)
                Debug.Log("Leaderboard " + entry.Key + ": " + string.Join(", ", entry.Value));
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }
    }
}
