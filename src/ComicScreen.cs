/*
 * Browses 20 comic pages whose unlock flags are static, shared and saved to PlayerPrefs as comic0
 * to comic19. UnlockComic marks a page on its first unlock, records it in
 * GameController.newComicUnlocked, saves, and grants FindWholeStory once all 20 are set. While
 * that record is set, opening the screen jumps to the new page. Closing the screen then clears the
 * record, counts toward an interstitial ad and opens the upgrade screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComicScreen : MonoBehaviour {

    public Texture[] comicSprites;
    /// <summary>
    /// 1-based page number; the arrays are indexed with comicDisplaying - 1.
    /// </summary>
    public int comicDisplaying = 1;
    public static bool[] comicsUnlocked = new bool[20];

    public GameObject upgradeScreen;

    /// <summary>
    /// Thresholds quoted in ComicSprite's locked-page hints.
    /// </summary>
    public static int eatIn1StageAmount = 50;
    public static int comboAmount = 5;


    // Use this for initialization
    public void Start()
    {
        print("NewComicUnlock at Start of Comic Screen is " + GameController.newComicUnlocked);
        if (GameController.newComicUnlocked != -1)
        {

            // newComicUnlocked holds the unlocked index (see UnlockComic), so adding 1 gives the
            // 1-based page. Unlocking index 3 stores 3, which shows page 4.
            comicDisplaying = GameController.newComicUnlocked + 1;
        }
        updateDisplay();
    }

    public void goLeft()
    {
        // Wraps from page 1 to the last page; the range comes from comicSprites.Length, while the
        // title text always says /20.
        if (comicDisplaying > 1)
        {
            comicDisplaying--;
        }
        else
        {
            comicDisplaying = comicSprites.Length;
        }
        updateDisplay();
    }

    public void goRight()
    {
        if (comicDisplaying < comicSprites.Length)
        {
            comicDisplaying++;
        }
        else
        {
            comicDisplaying = 1;
        }
        updateDisplay();
    }
    public void destroyMenu()
    {
        SoundManager.buttonSndPlay();
        if (GameController.newComicUnlocked != -1)
        {
            EvolutionScreen.adCounter++;
            // Every second increment of the shared counter shows an interstitial and resets the
            // counter to 0.
            if (EvolutionScreen.adCounter == 2)
            {
                EvolutionScreen.adCounter = 0;
                AdManager.showInterAd();
            }
            SoundManager.buttonSndPlay();
            Instantiate(upgradeScreen, new Vector3(0, 0, 0), Quaternion.identity);
            GameController.newComicUnlocked = -1;
        }

        print("NewComicUnlocked? " + GameController.newComicUnlocked);
        Destroy(gameObject);
    }

    private void updateDisplay()
    {
        // Requires objects named ComicTitleText and ComicSprite in the scene.
        GameObject.Find("ComicTitleText").GetComponent<Text>().text = "Comic: Page " + comicDisplaying + "/20";
        GameObject.Find("ComicSprite").GetComponent<ComicSprite>().updateDisplay();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// i is a 0-based index and must be below 20. A repeat unlock of the same page does nothing, so
    /// there is no second notification or save.
    /// </summary>
    public static void UnlockComic(int i)
    {
        if (!comicsUnlocked[i])
        {
            // Stored as the index. Start adds 1 to get the 1-based page.
            GameController.newComicUnlocked = i;
            print("Comic unlocked " +  GameController.newComicUnlocked);
            GameObject.Find("Notification").GetComponent<Notification>().showNotification("Comic Page Unlocked!");
            comicsUnlocked[i] = true;
            saveComicData();
            bool allUnlocked = true;
            // Scans every flag, so a single locked page keeps allUnlocked false.
            for (int j = 0; j < comicsUnlocked.Length; j++)
            {
                if (!comicsUnlocked[j])
                {
                    allUnlocked = false;
                }
            }
       
            if (allUnlocked)
            {


                // A separate PlayerPrefs key makes sure the achievement is requested only once
                // across sessions.
                if (PlayerPrefs.GetInt("FindWholeStoryAchieved")==0)
                {
                    Achievements.UnlockAchievment("FindWholeStory");
                    PlayerPrefs.SetInt("FindWholeStoryAchieved", 1);
                }
                
            }
        }
    }

    
    public static void loadComicData()
    {

        // A missing key reads as 0, so pages that were never saved load as locked.
        for (int i = 0; i < comicsUnlocked.Length; i++)
        {

            if (PlayerPrefs.GetInt("comic" + i) == 0)
            {
                comicsUnlocked[i] = false;
            }
            else
            {
                comicsUnlocked[i] = true;
            }

        }
    }
    public static void saveComicData()
    {

        for (int i = 0; i < comicsUnlocked.Length; i++)
        {
            if (comicsUnlocked[i])
            {
                PlayerPrefs.SetInt("comic" + i, 1);
            }
            else
            {
                PlayerPrefs.SetInt("comic" + i, 0);
            }

        }

        PlayerPrefs.Save();
    }
}
