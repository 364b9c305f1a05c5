using UnityEngine;

public class UpgradeManager : MonoBehaviour {

    /// <summary>
    /// Brings the saved achievements and comic pages back at the start of a scene.
    /// </summary>
    void Start () {
        Achievements.loadAchievementData();
        ComicScreen.loadComicData();
    }

    /// <summary>
    /// Puts the session back to a fresh start. Runs after PlayerPrefs.DeleteAll, so the unlocks
    /// read again come back locked.
    /// </summary>
    public void resetStats()
    {
        GameStats.sfxOn = true;
        GameStats.maxHeightSurvival = 0;
        GameStats.wentDownAForm = false;
        GameStats.ratedGame = 0;
        GameStats.maxWorld = 0;
        GameStats.firstPlaythrough = true;
        GameStats.coinBalance = 0;
        Start();
    }
}
