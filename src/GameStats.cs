using UnityEngine;

/// <summary>
/// The player's stats for the session. The initial values are a fresh start.
/// </summary>
public class GameStats : MonoBehaviour {

    public static bool sfxOn = true;
    public static int maxHeightSurvival;
    public static bool wentDownAForm;
    public static int ratedGame;
    public static int maxWorld;
    public static bool firstPlaythrough = true;
    public static int coinBalance;
}
