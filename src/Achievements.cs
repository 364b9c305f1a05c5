/*
 * Keeps a fixed table of 24 achievements as three parallel arrays plus one unlock flag per entry,
 * saved to PlayerPrefs under each ID string. UnlockAchievment sets the local flag on the first
 * unlock, shows a notification and saves every flag. Then, outside demo mode, it reports the same
 * name to Test.instance through a hand-written chain that maps each name to an enum member.
 * loadAchievementData must run before any unlock, because saveAchievementData writes all flags and
 * would store 0 for any entry still at its default false.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Name, description and ID at the same index describe one achievement. achievementsUnlocked takes
/// the IDs' length, 24.
/// </summary>
public class Achievements : MonoBehaviour {

    /// <summary>
    /// Display titles; index i here must describe the same achievement as achievementIDs[i] and
    /// achievementDescriptions[i], so reorder all three together.
    /// </summary>
    public static string[] achievementNames = new string[] { "One Small Step For Toad", "Toad, Evolve!", "Can’t Stop, Won’t Stop", "Four Heads Are Better Than One!", "You’re Melting","Got These Sacks",
    "It’s Hard Out Here For A Toad","Toad Twister","You Really Let Yourself Go","Actually, This IS My Final Form...","Toad Survivor","The Chosen Toad",
    "The Hunger Awakens","Calorie Counting Be Damned","Slow Down And Chew Your Food","Downright Ravenous","Nice Clickin’, Tex!",
    "The Hunger Is Strong In This One","Glutton For Punishment","It Was ALIENS","Omnipotent Toad God","It’s A Toad Eat Dog World",
    "Rolling In The Dough","Tongue Time"};

    public static string[] achievementDescriptions = new string[] { 
        "Reach Stage 1.","Reach Stage 2.","Reach Stage 3.","Reach Stage 4.","Reach Stage 5.","Reach Stage 6.","Reach Stage 7.",
        "Reach Stage 8.","Reach Stage 9.","Reach Stage 10.","Reach Stage 10 on Survival Mode.","Reach Stage 10 in Survival Mode without ANY enemies hitting you. Good luck!",
        "Eat 100 things total.","Eat 200 things total.","Eat 500 things total.","Eat 1000 things total.","Eat 100 things in 1 run.","Eat 200 things in 1 run.",
        "Eat 15 Of Everything.","Find all parts of Toad's story.","Max out all your stats.","Eat 5 dogs in a row without eating anything in the middle of them.",
        "Have over 10,000 coins.","Eat 10 things while in slowmo."

    };

    /// <summary>
    /// Each ID is both the name passed to UnlockAchievment and the PlayerPrefs key for its flag, so
    /// renaming one drops its saved state.
    /// </summary>
    public static string[] achievementIDs = new string[] { "ReachStage1", "ReachStage2", "ReachStage3", "ReachStage4", "ReachStage5","ReachStage6",
        "ReachStage7","ReachStage8","ReachStage9","ReachStage10","Stage10Survival","Stage10SurvivalFullHealth",
        "Eat100Total","Eat200Total",
        "Eat500Total","Eat1000Total","Eat100","Eat200","Eat15OfEverything","FindWholeStory","MaxOutAllStats","Eat5Dogs",
        "HighCoinBalance","SlowmoEating"};

    /// <summary>
    /// Sized from achievementIDs when the class is initialized, so every entry starts false until
    /// loadAchievementData fills it.
    /// </summary>
    public static bool[] achievementsUnlocked= new bool[achievementIDs.Length];
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// An unknown name changes nothing locally and matches no service branch. A repeat call for an
    /// ID that is already unlocked skips the notification and save, but still reaches the service
    /// call below.
    /// </summary>
    public static void UnlockAchievment(string achName)
    {

        //sets bool to unlocked
        for (int i = 0; i < achievementIDs.Length; i++)
        {

            // Exact, case-sensitive string match; the IDs are distinct, so at most one index
            // matches.
            if (achievementIDs[i] == achName)
            {
                if (!achievementsUnlocked[i])
                {
                    achievementsUnlocked[i] = true;

                    // Needs an object named Notification in the loaded scene; Find returns null
                    // otherwise and GetComponent would throw.
                    GameObject.Find("Notification").GetComponent<Notification>().showNotification("Achievement Unlocked!");

                    //saves data
                    saveAchievementData();
                }
            }
        }

        //unlcoks actual achievement in game service
        if (!GameController.instance.demoMode)
        {
            // Runs whether or not the flag was just set, so the service is asked on every call. An
            // ID added to the arrays needs its own branch here, since no branch handles names
            // generically.
            if (achName == "ReachStage1")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.ReachStage1);
            }
            else if (achName == "ReachStage2")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.ReachStage2);
            }
            else if (achName == "ReachStage3")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.ReachStage3);

            }
            else if (achName == "ReachStage4")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.ReachStage4);
            }
            else if (achName == "ReachStage5")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.ReachStage5);
            }
            else if (achName == "ReachStage6")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.ReachStage6);

            }
            else if (achName == "ReachStage7")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.ReachStage7);

            }
            else if (achName == "ReachStage8")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.ReachStage8);

            }
            else if (achName == "ReachStage9")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.ReachStage9);

            }
            else if (achName == "ReachStage10")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.ReachStage10);

            }
            else if (achName == "Stage10Survival")
            {
                // Here and below, several enum member names differ from the ID strings, such as
                // Stage10Survival mapping to STAGE_10_SURVIVAL.
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.STAGE_10_SURVIVAL);

            }
            else if (achName == "Stage10SurvivalFullHealth")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.STAGE_10_HEALTH);

            }
            else if (achName == "Eat100")
            {
                // Eat100 and Eat200 are the single-run counts; Eat100Total and Eat200Total below
                // are the lifetime ones, per the descriptions.
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.EAT_100);
            }
            else if (achName == "Eat200")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.EAT_200);

            }
            else if (achName == "Eat100Total")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.Eat100Total);

            }
            else if (achName == "Eat200Total")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.Eat200Total);

            }
            else if (achName == "Eat500Total")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.Eat500Total);

            }
            else if (achName == "Eat1000Total")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.Eat1000Total);

            }
            else if (achName == "Eat15OfEverything")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.Eat15OfEverything);

            }
            else if (achName == "FindWholeStory")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.FindWholeStory);

            }
            else if (achName == "MaxOutAllStats")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.MaxOutAllStats);

            }
            else if (achName == "Eat5Dogs")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.Eat5Dogs);

            }
            else if (achName == "HighCoinBalance")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.HighCoinBalance);

            }
            else if (achName == "SlowmoEating")
            {
                Test.instance.CheckAndUnlockAchievement(Test.Achievement.SlowmoEating);
            }

        }
    }

    /// <summary>
    /// Restores every flag from PlayerPrefs; a missing key reads as 0, so achievements that were
    /// never saved load as locked.
    /// </summary>
    public static void loadAchievementData()
    {

        for (int i = 0; i < achievementsUnlocked.Length; i++)
        {

            // Any nonzero stored value counts as unlocked, not only 1.
            if (PlayerPrefs.GetInt(achievementIDs[i]) == 0)
            {
                achievementsUnlocked[i] = false;
            }
            else
            {
                achievementsUnlocked[i] = true;
            }
        }
    }
    public static void saveAchievementData()
    {

        for (int i = 0; i < achievementsUnlocked.Length; i++)
        {
            // Writes all 24 flags on each call, not just the one that changed.
            PlayerPrefs.SetInt(achievementIDs[i], achievementsUnlocked[i] ? 1 : 0);
        }

        // Flushes to disk at once, so the unlock persists even if the app does not exit normally.
        PlayerPrefs.Save();
    }
}
