/*
 * Connects a Unity component to Steam to log player details, resolve named leaderboards, upload
 * scores and unlock achievements. Start stores the static instance and, when SteamManager is
 * initialized, registers the overlay and player-count handlers. The first Update creates the
 * upload call result and, one second later, runs InitLeaderboards. InitLeaderboards builds one
 * Leaderboard_t per configured name and starts a chain in which FindLeaderboards requests one
 * board and OnFindLeaderboard stores its handle before requesting the next. m_bLoading is true
 * while that chain runs, and UploadScore refuses to upload until it is cleared.
 */
using UnityEngine;
using Steamworks;

public class Test : MonoBehaviour
{
    /// <summary>
    /// Set in Start; CheckAndUnlockAchievement reads the table through this field rather than
    /// through this, so it uses whichever Test ran Start last.
    /// </summary>
    public static Test instance;
	/// <summary>
	/// UnlockAchievement sends ToString() of a member as the Steam API name, so each member name
	/// must match its achievement's API name exactly.
	/// </summary>
	public enum Achievement
	{
        STAGE_10_HEALTH = 0,
        EAT_200 = 1,
        EAT_100 = 2,
        STAGE_10_SURVIVAL = 3,
        ReachStage1 = 4,
        ReachStage2 = 5,
        ReachStage3 = 6,
        ReachStage4 = 7,
        ReachStage5 = 8,
        ReachStage6 = 9,
        ReachStage7 = 10,
        ReachStage8 = 11,
        ReachStage9 = 12,
        ReachStage10 = 13,
        Eat100Total = 14,
        Eat200Total = 15,
        Eat500Total = 16,
        Eat1000Total = 17,
        Eat15OfEverything = 18,
        FindWholeStory = 19,
        MaxOutAllStats = 20,
        Eat5Dogs = 21,
        HighCoinBalance = 22,
        SlowmoEating = 23
	};

	// Defining the Achievement in the Steam Client
	public Achievement_t[] m_Achievements = new Achievement_t[]{
        // (NOTE: Adding and editing the Achievement ENUM is a good way to handle new achievements)
        new Achievement_t(Achievement.STAGE_10_HEALTH,      "STAGE_10_HEALTH",      "Reach Stage 10 in Survival Mode without ANY enemies hitting you. Good luck"),
        new Achievement_t(Achievement.EAT_200,              "EAT_200",              "Eat 200 in one play"),
        new Achievement_t(Achievement.EAT_100,              "EAT_100",              "Eat 100 in one play"),
        new Achievement_t(Achievement.STAGE_10_SURVIVAL,    "STAGE_10_SURVIVAL",    "Stage 10 Survival"),
        new Achievement_t(Achievement.ReachStage1,    "ReachStage1",    "Reach Stage 1"),
        new Achievement_t(Achievement.ReachStage2,    "ReachStage2",    "Reach Stage 2"),
        new Achievement_t(Achievement.ReachStage3,    "ReachStage3",    "Reach Stage3"),
        new Achievement_t(Achievement.ReachStage4,    "ReachStage4",    "Reach Stage4"),
        new Achievement_t(Achievement.ReachStage5,    "ReachStage5",    "Reach Stage5"),
        new Achievement_t(Achievement.ReachStage6,    "ReachStage6",    "Reach Stage6"),
        new Achievement_t(Achievement.ReachStage7,    "ReachStage7",    "Reach Stage7"),
        new Achievement_t(Achievement.ReachStage8,    "ReachStage8",    "Reach Stage8"),
        new Achievement_t(Achievement.ReachStage9,    "ReachStage9",    "Reach Stage9"),
        new Achievement_t(Achievement.ReachStage10,    "ReachStage10",    "Reach Stage 10"),
        new Achievement_t(Achievement.Eat100Total,    "Eat100Total",    "Eat 100 things total."),
        new Achievement_t(Achievement.Eat200Total,    "Eat200Total",    "Eat 200 things total."),
        new Achievement_t(Achievement.Eat500Total,    "Eat500Total",    "Eat 500 things total."),
        new Achievement_t(Achievement.Eat1000Total,    "Eat1000Total",    "Eat 1000 things total"),
        new Achievement_t(Achievement.Eat15OfEverything,    "Eat15OfEverything",    "Eat 15 Of Everything."),
        new Achievement_t(Achievement.FindWholeStory,    "FindWholeStory",    "Find all parts of Toad's story."),
        new Achievement_t(Achievement.MaxOutAllStats,    "MaxOutAllStats",    "Max out all your stats."),
        new Achievement_t(Achievement.Eat5Dogs,    "Eat5Dogs",    "Eat 5 dogs in a row without eating anything in the middle of them."),
        new Achievement_t(Achievement.HighCoinBalance,    "HighCoinBalance",    "ave over 10,000 coins."),
        new Achievement_t(Achievement.SlowmoEating,    "SlowmoEating",    "Eat 20 things while in slowmo.")
    };

    /// <summary>
    /// These handlers are held in fields so their registrations last as long as the component.
    /// </summary>
    protected Callback<GameOverlayActivated_t> m_GameOverlayActivated;
    private CallResult<NumberOfCurrentPlayers_t> m_NumberOfCurrentPlayers;
    private CallResult<LeaderboardFindResult_t> m_callResultFindLeaderboard;
    private CallResult<LeaderboardScoreUploaded_t> m_callResultUploadScore;
    /// <summary>
    /// True while a find request is outstanding. If a find fails or a board is not found, the chain
    /// stops and this stays true, so UploadScore keeps refusing.
    /// </summary>
    private bool m_bLoading;
	/// <summary>
	/// One-shot flag cleared by the first Update, so leaderboard setup runs once per component.
	/// </summary>
	private bool initializeLeaderboards = true;


    /// <summary>
    /// Pairs an enum ID with display text and an achieved flag. The flag is only set locally by
    /// UnlockAchievement and is not read back from Steam here.
    /// </summary>
    public class Achievement_t
    {
        public Achievement m_eAchievementID;
        public string m_strName;
        public string m_strDescription;
        public bool m_bAchieved;

        /// <summary>
        /// Creates an Achievement. You can access these via:	SteamUserStats.GetAchievement
        /// </summary>
        /// <param name="achievementID">The "API Name Progress Stat" used to uniquely identify the achievement.</param>
        /// <param name="name">The "Display Name" that will be shown to players in game and on the Steam Community.</param>
        /// <param name="desc">The "Description" that will be shown to players in game and on the Steam Community.</param>
        public Achievement_t(Achievement achievementID, string name, string desc)
        {
            m_eAchievementID = achievementID;
            m_strName = name;
            m_strDescription = desc;
            m_bAchieved = false;
        }

    }

    // Use this for initialization
    void Start()
    {
        // Keeps the component, its instance and its pending call results alive across scene loads.
        DontDestroyOnLoad(this.gameObject);

        instance = this;
        // The handlers are only created when Steam initialized, but the friend listing below runs
        // either way.
        if (SteamManager.Initialized)
        {
            string name = SteamFriends.GetPersonaName();

            Debug.Log(name);

            m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
            m_NumberOfCurrentPlayers = CallResult<NumberOfCurrentPlayers_t>.Create(OnNumberOfCurrentPlayers);
        }

        // List Your Games Friends through the SteamFriends class (located in SteamAPI.cs)	        
        int friendCount = SteamFriends.GetFriendCount(EFriendFlags.k_EFriendFlagImmediate);
        Debug.Log("Listing " + friendCount + " Friends.");
        // The count and each GetFriendByIndex call use the same friend flag, so indices 0 to
        // friendCount-1 refer to the same set.
        for (int i = 0; i < friendCount; ++i)
        {
            CSteamID friendSteamId = SteamFriends.GetFriendByIndex(i, EFriendFlags.k_EFriendFlagImmediate);
            string friendName = SteamFriends.GetFriendPersonaName(friendSteamId);
            EPersonaState friendState = SteamFriends.GetFriendPersonaState(friendSteamId);
            Debug.Log(friendName + " is " + friendState);
        }
        // Example of how to generate a unique identifier for the player (used for sending information to a match making server)
        CSteamID steamID = SteamUser.GetSteamID();
        Debug.Log("Steam ID: " + steamID);
    }

    #region GameStuff
    private void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
    {
        // m_bActive is a byte; any nonzero value means the overlay opened.
        if (pCallback.m_bActive != 0)
        {
            Debug.Log("Steam Overlay has been activated");
        }
        else
        {
            Debug.Log("Steam Overlay has been closed");
        }
    }

    private void OnNumberOfCurrentPlayers(NumberOfCurrentPlayers_t pCallback, bool bIOFailure)
    {
        // Success is reported as m_bSuccess == 1; any other value, or an IO failure, is logged as
        // an error.
        if (pCallback.m_bSuccess != 1 || bIOFailure)
        {
            Debug.Log("There was an error retrieving the NumberOfCurrentPlayers.");
        }
        else
        {
            Debug.Log("The number of players playing your game: " + pCallback.m_cPlayers);
        }
    }
    #endregion

    #region Leaderboard
    /// <summary>
    /// Set after every successful find, including the first, so it can be true while later boards
    /// are still loading.
    /// </summary>
    public bool readyToRecieve = false;

    /// <summary>
    /// Null until InitLeaderboards runs; after that it holds one entry per name in Leaderboards, in
    /// the same order.
    /// </summary>
    private Leaderboard_t[] m_Leaderboards;

	/// <summary>
	/// Each name must equal the Steam leaderboard name, because finds and uploads are matched by
	/// this string.
	/// </summary>
	public string[] Leaderboards;

   
    // Update is called once per frame
    void Update()
    {
		if(initializeLeaderboards)
		{
			initializeLeaderboards = false;
			// Creates the upload call result on the first frame; InitLeaderboards follows one
			// second later through Invoke, which finds it by name, so renaming that method stops
			// it from running.
			Init();
            Invoke("InitLeaderboards", 1f);
		}

        if (Input.GetKeyDown(KeyCode.Space))
        {
            // The result arrives later in OnNumberOfCurrentPlayers through this CallResult.
            SteamAPICall_t handle = SteamUserStats.GetNumberOfCurrentPlayers();
            m_NumberOfCurrentPlayers.Set(handle, null);
            Debug.Log("Called GetNumberOfCurrentPlayers()");
        }
    }

    public void Init()
    {
        m_callResultUploadScore = CallResult<LeaderboardScoreUploaded_t>.Create(OnScoreUploaded);
    }
    public void InitLeaderboards()
    {
        // Example: {"A","B"} gives two entries whose handles stay at their default until
        // OnFindLeaderboard fills them.
        m_Leaderboards = System.Array.ConvertAll(Leaderboards, name => new Leaderboard_t(name));
        // One CallResult serves every find, and Set replaces any pending call, so boards are found
        // one at a time.
        m_callResultFindLeaderboard = CallResult<LeaderboardFindResult_t>.Create(OnFindLeaderboard);
        // With an empty Leaderboards array, index 0 is out of range: FindLeaderboards logs a
        // warning and m_bLoading stays false.
        FindLeaderboards(0);
    }

    public void UploadScore(string name, int score)
    {
        if (!SteamManager.Initialized)
            return;

        // Returns without a message if Steam is not running or InitLeaderboards has not run yet.
        if (m_Leaderboards == null)
            return;

        if (m_bLoading)
        {
            Debug.LogError("Tried to upload score but Leaderboards haven't finished loading yet.");
            return;
        }

        // Only the first board with a matching name receives the score.
        foreach (Leaderboard_t leaderboard in m_Leaderboards)
        {
            if (leaderboard.m_strName == name)
            {
                // KeepBest makes Steam keep the better of the stored score and this one; null with
                // count 0 attaches no extra details.
                SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(leaderboard.m_hHandle, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, score, null, 0);
                Debug.Log("New Score of " + score + " uploaded to leaderboard: " + name);
                // Sends the upload's completion to OnScoreUploaded.
                m_callResultUploadScore.Set(hSteamAPICall);
                return;
            }
        }

        Debug.LogError("UploadScore could not find leaderboard named: " + name);
    }

    private void FindLeaderboards(int index)
    {
        MonoBehaviour.print("FindLeaderboards");
        // This guard only matters for the first call, because OnFindLeaderboard checks the next
        // index before calling.
        if (index >= m_Leaderboards.Length)
        {
            Debug.LogWarning("SteamLeaderboards Script Internal Error - index >= m_Leaderboards.Length in FindLeaderboards.");
            return;
        }

        SteamAPICall_t hSteamAPICall = SteamUserStats.FindLeaderboard(m_Leaderboards[index].m_strName);
        m_callResultFindLeaderboard.Set(hSteamAPICall);

        // Set after the request is issued; OnFindLeaderboard clears it only after the last index.
        m_bLoading = true;
    }
    #endregion

    #region Callback
    private void OnFindLeaderboard(LeaderboardFindResult_t pFindLeaderboardResult, bool bIOFailure)
    {
        MonoBehaviour.print("OnFindLeaderboard");
        if (bIOFailure)
            return;

        if (pFindLeaderboardResult.m_bLeaderboardFound == 0)
        {
            Debug.LogWarning("Could not find one of the Leaderboards, was it named correctly?");
            return;
        }

        // The returned name identifies which entry this result belongs to; after the loop, i is
        // that entry's index.
        string name = SteamUserStats.GetLeaderboardName(pFindLeaderboardResult.m_hSteamLeaderboard);
        int i;
        for (i = 0; i < m_Leaderboards.Length; i++)
        {
            if (name == m_Leaderboards[i].m_strName)
            {
                m_Leaderboards[i].m_hHandle = pFindLeaderboardResult.m_hSteamLeaderboard;
                break;
            }
        }

        // Example with three boards: a result for index 1 requests index 2, and a result for index
        // 2 gives 3, which is not below 3, so loading ends. If no name matched, i equals Length
        // and loading also ends.
        if (i + 1 < m_Leaderboards.Length)
        {
            FindLeaderboards(i + 1);
        }
        else
        {
            m_bLoading = false;
		}

        readyToRecieve = true;
    }

    private void OnScoreUploaded(LeaderboardScoreUploaded_t pScoreUploadedResult, bool bIOFailure)
    {
        // m_bSuccess and m_bScoreChanged are bytes and are printed raw, such as 1 or 0.
        Debug.Log("OnScoreUploaded " + pScoreUploadedResult.m_bSuccess + " - " + pScoreUploadedResult.m_bScoreChanged);
    }
    #endregion


    public void OpenLeadeboard()
    {
        // Opens the Steam overlay's web browser at this leaderboard page address.
        SteamFriends.ActivateGameOverlayToWebPage("http://steamcommunity.com/stats/YOUR_APP_ID/leaderboards");
    }

    public void OpenAchievement()
    {
        // Opens the overlay's Achievements dialog.
        SteamFriends.ActivateGameOverlay("Achievements");
    }


    public void CheckAndUnlockAchievement(Test.Achievement achievementID)
    {
        // Scans the whole table and unlocks every entry with this ID, even one already marked
        // achieved.
        foreach (Achievement_t achievement in Test.instance.m_Achievements)
        {
            if (achievement.m_eAchievementID == achievementID)
            {
                UnlockAchievement(achievement);
            }
        }
    }

    #region Achievements
    /// <summary>
    /// 	Unlock Achievement
    /// </summary>
    /// <param name="achievement"></param>
    public void UnlockAchievement(Achievement_t achievement)
    {
        // Marks the local copy first, then sets the achievement by its enum name. StoreStats sends
        // the change to Steam; without it, the unlock is not uploaded.
        achievement.m_bAchieved = true;

        SteamUserStats.SetAchievement(achievement.m_eAchievementID.ToString());
        SteamUserStats.StoreStats();
    }
    #endregion
}
