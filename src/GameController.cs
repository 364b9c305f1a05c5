using UnityEngine;

/// <summary>
/// Holds the state of a play session in statics. instance is set when the object wakes.
/// </summary>
public class GameController : MonoBehaviour {

    public static GameController instance;

    public bool demoMode;
    /// <summary>
    /// Pitch of the eat sounds while slow motion is on.
    /// </summary>
    public float slowSoundAmount = 0.6f;

    public static bool paused;
    public static bool lost;
    public static bool slowMoActive;
    public static bool madeUpgradeScreen;
    public static int comboAmount;
    public static int world;
    public static int loseAmt;
    public static int salePopupShowsAtThisManyLoses = 3;
    public static Sprite particleSprite;
    /// <summary>
    /// -1 means no new comic page. See ComicScreen.UnlockComic.
    /// </summary>
    public static int newComicUnlocked = -1;

    void Awake () {
        instance = this;
    }

    /// <summary>
    /// Adds the coin to the balance and takes it out of play, so it is counted once.
    /// </summary>
    public static void collectCoin(GameObject coin)
    {
        GameStats.coinBalance++;
        Destroy(coin);
    }
}
