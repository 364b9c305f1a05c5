// Stand-in for the Steam client and the Steamworks.NET API that talks to it, which can't be had
// here: a running, signed-in client with one user. Calls are answered at once but their results,
// like the callbacks, are delivered only when SteamManager's Update runs the callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Stand-in for the SteamManager helper script: the client starts when its object wakes.</summary>
public class SteamManager : MonoBehaviour
{
    public static bool Initialized { get; private set; }

    /// <summary>
    /// Always reports the client started; Steamworks.NET's SteamManager sets Initialized only when
    /// SteamAPI.Init succeeds.
    /// </summary>
    void Awake() => Initialized = true;

    void Update() => Steamworks.SteamClient.RunCallbacks();
}

namespace Steamworks
{
    internal static class SteamClient
    {
        static List<Action> pending = new List<Action>();
        static readonly Dictionary<ulong, object> results = new Dictionary<ulong, object>();

        internal static SteamAPICall_t Answer(object result)
        {
            var call = new SteamAPICall_t { m_SteamAPICall = (ulong)results.Count + 1 };
            results[call.m_SteamAPICall] = result;
            return call;
        }

        internal static object Result(SteamAPICall_t call) => results[call.m_SteamAPICall];

        internal static void Post(Action delivery) => pending.Add(delivery);

        internal static void RunCallbacks()
        {
            var due = pending;
            pending = new List<Action>();
            due.ForEach(deliver => deliver());
        }
    }

    public class Callback<T>
    {
        public delegate void DispatchDelegate(T param);
        internal static readonly List<DispatchDelegate> handlers = new List<DispatchDelegate>();

        public static Callback<T> Create(DispatchDelegate func)
        {
            handlers.Add(func);
            return new Callback<T>();
        }

        internal static void Post(T param) => SteamClient.Post(() => handlers.ForEach(h => h(param)));
    }

    public class CallResult<T>
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);
        APIDispatchDelegate handler;

        public static CallResult<T> Create(APIDispatchDelegate func = null) => new CallResult<T> { handler = func };

        public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
        {
            if (func != null) handler = func;
            // bIOFailure is always false here; the real API reports true when the call failed.
            SteamClient.Post(() => handler((T)SteamClient.Result(hAPICall), false));
        }
    }

    public struct CSteamID
    {
        public ulong m_SteamID;
        public CSteamID(ulong id) { m_SteamID = id; }
        public override string ToString() => m_SteamID.ToString();
    }
    public struct SteamAPICall_t { public ulong m_SteamAPICall; }
    public struct SteamLeaderboard_t { public ulong m_SteamLeaderboard; }

    public enum EFriendFlags { k_EFriendFlagImmediate = 4 }
    public enum EPersonaState { k_EPersonaStateOffline, k_EPersonaStateOnline }
    public enum ELeaderboardUploadScoreMethod { k_ELeaderboardUploadScoreMethodNone, k_ELeaderboardUploadScoreMethodKeepBest, k_ELeaderboardUploadScoreMethodForceUpdate }

    public struct GameOverlayActivated_t { public byte m_bActive; }
    public struct NumberOfCurrentPlayers_t { public byte m_bSuccess; public int m_cPlayers; }
    public struct LeaderboardFindResult_t { public SteamLeaderboard_t m_hSteamLeaderboard; public byte m_bLeaderboardFound; }
    public struct LeaderboardScoreUploaded_t { public byte m_bSuccess; public byte m_bScoreChanged; }

    public static class SteamUser
    {
        internal const ulong userID = 76561197960265729;
        public static CSteamID GetSteamID() => new CSteamID(userID);
    }

    public static class SteamFriends
    {
        /// <summary>The host's part: the user's friends, by name, all online. None unless the host adds some.</summary>
        public static readonly List<string> friends = new List<string>();
        /// <summary>What the overlay opened last: a dialog name or a web page.</summary>
        public static string overlay;

        /// <summary>
        /// Gives the operating system's user name, not a Steam persona name.
        /// </summary>
        public static string GetPersonaName() => Environment.UserName;
        public static int GetFriendCount(EFriendFlags flags) => friends.Count;
        public static CSteamID GetFriendByIndex(int index, EFriendFlags flags) => new CSteamID(SteamUser.userID + 1 + (ulong)index);
        public static string GetFriendPersonaName(CSteamID id) => friends[(int)(id.m_SteamID - SteamUser.userID - 1)];
        public static EPersonaState GetFriendPersonaState(CSteamID id) => EPersonaState.k_EPersonaStateOnline;
        public static void ActivateGameOverlay(string dialog) => Open(dialog);
        public static void ActivateGameOverlayToWebPage(string url) => Open(url);

        static void Open(string what)
        {
            overlay = what;
            Callback<GameOverlayActivated_t>.Post(new GameOverlayActivated_t { m_bActive = 1 });
        }
    }

    public static class SteamUserStats
    {
        static readonly List<string> boards = new List<string>();
        static readonly Dictionary<ulong, int> scores = new Dictionary<ulong, int>();
        static readonly HashSet<string> achieved = new HashSet<string>();

        public static SteamAPICall_t GetNumberOfCurrentPlayers() =>
            SteamClient.Answer(new NumberOfCurrentPlayers_t { m_bSuccess = 1, m_cPlayers = 1 });

        /// <summary>Every board is found; its handle is its place in the list of boards, from 1.</summary>
        public static SteamAPICall_t FindLeaderboard(string name)
        {
            // Any name is created and found; Steam reports m_bLeaderboardFound as 0 for a board
            // that does not exist.
            if (!boards.Contains(name)) boards.Add(name);
            var handle = new SteamLeaderboard_t { m_SteamLeaderboard = (ulong)boards.IndexOf(name) + 1 };
            return SteamClient.Answer(new LeaderboardFindResult_t { m_hSteamLeaderboard = handle, m_bLeaderboardFound = 1 });
        }

        public static string GetLeaderboardName(SteamLeaderboard_t board) => boards[(int)board.m_SteamLeaderboard - 1];

        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t board, ELeaderboardUploadScoreMethod method, int score, int[] details, int detailsCount)
        {
            // Keep-best counts a higher score as better; Steam judges it by the board's sort
            // method.
            bool changed = method != ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest
                || !scores.TryGetValue(board.m_SteamLeaderboard, out var best) || score > best;
            if (changed) scores[board.m_SteamLeaderboard] = score;
            return SteamClient.Answer(new LeaderboardScoreUploaded_t { m_bSuccess = 1, m_bScoreChanged = (byte)(changed ? 1 : 0) });
        }

        public static bool SetAchievement(string name)
        {
            achieved.Add(name);
            return true;
        }

        public static bool StoreStats() => true;

        /// <summary>
        /// Returns true for any name, even one never defined; Steam returns false for an unknown
        /// achievement.
        /// </summary>
        public static bool GetAchievement(string name, out bool achieved)
        {
            achieved = SteamUserStats.achieved.Contains(name);
            return true;
        }
    }
}
