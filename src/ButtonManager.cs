/*
 * Handles menu and gameplay buttons. Most buttons play the button sound and open a popup prefab at
 * the origin, while goGameplay chooses between resuming, showing a rate prompt or starting a run.
 * Starting a run goes through actuallyGoGameplay, which uses an assigned loading screen and
 * otherwise loads the Gameplay scene directly. Start also shows a pending downsize popup on the
 * main menu and clears the shared flag that asked for it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour
{
    public Transform modePopup;
    public Transform storePopup;
    public Transform settingsScreen;
    public Transform ratePopup;
    public Transform salesPopup;
    public Transform loadingScreen;
    public Transform enemyInfoScreen;
    public Transform downSizePopup;
    public Transform toDoList;
    public Transform comicScreen;

    public static bool justClickedLeaderboard;

    public static bool isOnlineLoggedInMode = false;
    // Use this for initialization
    void Start()
    {
   
        if (GameObject.Find("HighscoreText"))
        {
            GameObject.Find("HighscoreText").GetComponent<Text>().text = "Survival Highscore: " + GameStats.maxHeightSurvival + "m";
        }
        if (Application.loadedLevelName == "MainMenu")
        {

          
            // One-shot flag: cleared right after the popup is made, so the popup appears once each
            // time the flag is set.
            if (GameStats.wentDownAForm)
            {
                Instantiate(downSizePopup, new Vector3(0, 0, 0), Quaternion.identity);
                GameStats.wentDownAForm = false;

            }
        }

        // Reset every time a scene containing this component starts.
        isOnlineLoggedInMode = false;
    }

    public void goGameplay()
    {
        SoundManager.buttonSndPlay();
        // Integer Random.Range excludes the upper bound, so i is 0 to 9 and the rate prompt check
        // below has a 1 in 10 chance.
        int i = Random.Range(0, 10);
        print("GOING GAMEPLAY " + GameObject.Find("SettingsScreen(Clone)") + " && " + GameObject.Find("ResultsScreen(Clone)"));
        // With a settings screen open or an upgrade screen made, an existing results screen means
        // this press resumes the current run: the results screen is removed, the game is unpaused
        // and no new run starts.
        if (GameObject.Find("SettingsScreen(Clone)") || GameController.madeUpgradeScreen)
        {
            if (GameObject.Find("ResultsScreen(Clone)"))
            {
                Destroy(GameObject.Find("ResultsScreen(Clone)"));
                GameController.madeUpgradeScreen = false;
                GameController.paused = false;
                return;
            }
        }

        if (Application.loadedLevelName == "Gameplay")
        {
            // At or past the loss threshold, the rate prompt is skipped entirely.
            if (GameController.loseAmt >= GameController.salePopupShowsAtThisManyLoses)
            {
                actuallyGoGameplay();
            }
            else
            {
                if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
                {
                // Mobile only: on the 1 in 10 roll, and if the game is not marked as rated, the
                // rate popup is shown and no run is started from here.
                if (i < 1 && GameStats.ratedGame != 1)
                {


                    Instantiate(ratePopup, new Vector3(0, 0, 0), Quaternion.identity);
                }
                else
                {
                    actuallyGoGameplay();

                }


            }
            else
            {
                actuallyGoGameplay();
            }
            }
        }
        else
        {
            actuallyGoGameplay();
        }

    }
    public void actuallyGoGameplay()
    {
        print("starting to show loading screen");
        if (loadingScreen)
        {
        
            loadingScreen.gameObject.SetActive(true);
            // Activated before startTimer is called, so the timer starts on a visible loading
            // screen; no scene change is made in this branch.
            loadingScreen.GetComponent<LoadingScreen>().startTimer();
            loadingScreen.gameObject.SetActive(true);

        }
        else
        {
            Application.LoadLevel("Gameplay");

        }
    }

    public void goMainMenu()
    {
        SoundManager.buttonSndPlay();
        SoundManager.startMusicMenu();

        Application.LoadLevel("MainMenu");
    }
    public void bringUpModeSelect()
    {
        Instantiate(modePopup, new Vector3(0, 0, 0), Quaternion.identity);
    }

    public void quitGame()
    {
        Application.Quit();

    }

    public void goStore()
    {
        SoundManager.buttonSndPlay();
        Instantiate(storePopup, new Vector3(0, 0, 0), Quaternion.identity);
    }

    public void goToDoList()
    {
        SoundManager.buttonSndPlay();
        Instantiate(toDoList, new Vector3(0, 0, 0), Quaternion.identity);
    }

    public void goComicScreen()
    {
        SoundManager.buttonSndPlay();
        Instantiate(comicScreen, new Vector3(0, 0, 0), Quaternion.identity);
    }
    public void goSettings()
    {
        SoundManager.buttonSndPlay();
        Instantiate(settingsScreen, new Vector3(0, 0, 0), Quaternion.identity);
    }

    public void showEnemyInfoScreen()
    {
        SoundManager.buttonSndPlay();
        Instantiate(enemyInfoScreen, new Vector3(0, 0, 0), Quaternion.identity);
    }

    public void showLeaderboards()
    {
        Test.instance.OpenLeadeboard();
    }

    public void showAchievements()
    {
        Test.instance.OpenAchievement();
    }

    void OnPlayerConnected()
    {
      
        Debug.Log("Player Connected");
        if (justClickedLeaderboard)
        {
            showLeaderboards();
        }
    }

    void OnDisable()
    {
        // Forces a full garbage collection whenever this component is disabled, which includes its
        // scene being unloaded.
        System.GC.Collect();
    }
}
