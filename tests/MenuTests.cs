/*
 * Checks main-menu behaviour: one-time popups on start, the domain check, and the ButtonManager
 * actions that open screens, resume or load gameplay, play sounds and quit. Most tests act on the
 * MainMenu that Session has already built. Scene changes are observed through
 * Application.loadedLevelName, and objects spawned from templates through their "(Clone)" names.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Session
{
    [Fact]
    public void MenuStartShowsHighscoreAndTheDownsizePopupOnceAfterAFormWasLost()
    {
        // The highscore and the lost-form flag are set before loading, so the menu reads them on
        // start.
        GameStats.maxHeightSurvival = 42;
        GameStats.wentDownAForm = true;
        Load("MainMenu");
        Assert.Equal("Survival Highscore: 42m", Find<Text>("HighscoreText").text);
        Find<DownSizePopup>("DownSizePopup(Clone)").closePopup();
        Assert.Null(GameObject.Find("DownSizePopup(Clone)"));

        // A second load must not show the downsize popup again.
        Load("MainMenu");
        Assert.Null(GameObject.Find("DownSizePopup(Clone)"));
    }

    [Fact]
    public void DomainCheckShowsTheServerPopupOnAListedDomainOnTheFirstEnableOnly()
    {
        // The default session (empty URL, local server) is expected to show the menu buttons, no
        // server popup and "AllowIdNet" 0.
        Assert.NotNull(GameObject.Find("MenuButtons"));
        Assert.Null(GameObject.Find("ServerPopup"));
        Assert.Equal(0, PlayerPrefs.GetInt("AllowIdNet"));

        // doneOnce is cleared so the domain check can run on this load.
        UIMainMenu.doneOnce = false;
        Application.absoluteURL = "https://www.y8.com/games/toad";
        Load("MainMenu");
        // A listed domain saves "AllowIdNet" as 1, clears localServer and replaces the menu
        // buttons with the server popup.
        Assert.Equal(1, PlayerPrefs.GetInt("AllowIdNet"));
        Assert.False(CheckDomain.localServer);
        Assert.Null(GameObject.Find("MenuButtons"));
        Assert.NotNull(GameObject.Find("ServerPopup"));

        Load("MainMenu");
        Assert.Null(GameObject.Find("ServerPopup"));
    }

    [Fact]
    public void PopupButtonsOpenACopyOfTheirTemplateWithTheButtonSoundWhenSfxIsOn()
    {
        var sound = Find<AudioSource>("SoundManager");
        // With sfx off no button sound plays; once it is on, the next button plays it.
        GameStats.sfxOn = false;
        Buttons.goStore();
        Assert.False(sound.isPlaying);
        GameStats.sfxOn = true;
        Buttons.goToDoList();
        Assert.True(sound.isPlaying);
        Buttons.bringUpModeSelect();
        Buttons.goComicScreen();
        Buttons.goSettings();
        Buttons.showEnemyInfoScreen();
        foreach (var name in new[] { "Store", "ToDoList", "ModeSelect", "ComicScreen", "SettingsScreen", "EnemyInfoScreen" })
            Assert.NotNull(GameObject.Find(name + "(Clone)"));
    }

    [Fact]
    public void GoGameplayResumesFromSettingsOrTheUpgradeScreenElseLoadsThroughTheLoadingScreen()
    {
        // The results-screen template is taken so a copy can be spawned for each resume case.
        var results = Engine.Template("ResultsScreen");
        Buttons.goSettings();
        Object.Instantiate(results, Vector3.zero, Quaternion.identity);
        GameController.paused = true;
        // With the settings screen open, goGameplay resumes in place: it removes the results
        // screen and unpauses without leaving MainMenu.
        Buttons.goGameplay();
        Assert.Null(GameObject.Find("ResultsScreen(Clone)"));
        Assert.False(GameController.paused);
        Assert.Equal("MainMenu", Application.loadedLevelName);

        Object.Destroy(GameObject.Find("SettingsScreen(Clone)"));
        Object.Instantiate(results, Vector3.zero, Quaternion.identity);
        // With madeUpgradeScreen set, goGameplay resumes as well and clears the flag.
        GameController.madeUpgradeScreen = true;
        Buttons.goGameplay();
        Assert.Null(GameObject.Find("ResultsScreen(Clone)"));
        Assert.False(GameController.madeUpgradeScreen);

        // With neither case, goGameplay shows the loading screen and the level changes only after
        // 12 frames (1.2 s).
        Buttons.goGameplay();
        Assert.NotNull(GameObject.Find("LoadingScreen"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Frames(12);
        Assert.Equal("Gameplay", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Bullet"));

        var bullet = GameObject.Find("Bullet");
        // With no loading screen, goGameplay reloads Gameplay at once. The old bullet counts as
        // destroyed (Unity's bool check), and a new one exists.
        Buttons.loadingScreen = null;
        Buttons.goGameplay();
        Assert.False(bullet);
        Assert.NotNull(GameObject.Find("Bullet"));
    }

    [Fact]
    public void GoMainMenuStartsTheMenuMusicAndQuitGameQuits()
    {
        Load("Gameplay");
        var sound = Find<AudioSource>("SoundManager");
        Buttons.goMainMenu();
        // Returning to the menu switches the music to "menuMusic" and starts it playing.
        Assert.Equal("menuMusic", sound.clip.name);
        Assert.True(sound.isPlaying);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("HighscoreText"));

        Buttons.quitGame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ButtonsAnimateOnPressAndUiBobsPulsesAndShrinksBack()
    {
        var play = GameObject.Find("PlayButton");
        play.GetComponent<ButtonAnimationContoller>().OnButtonPressed();
        Assert.Equal("Pressed", play.GetComponent<Animator>().lastTrigger);
        play.GetComponent<ButtonAnimationContoller>().OnButtonRelease();
        Assert.Equal("Release", play.GetComponent<Animator>().lastTrigger);

        var logo = GameObject.Find("Y8Logo").transform;
        float lowest = 0, highest = 0, smallest = 1, biggest = 1;
        // 200 frames (20 s) collect the extremes: the logo bobs about ±0.05 in y and the play
        // button pulses between about 0.9 and 1.1 in scale.
        for (int i = 0; i < 200; i++)
        {
            Frames(1);
            lowest = System.Math.Min(lowest, logo.position.y);
            highest = System.Math.Max(highest, logo.position.y);
            smallest = System.Math.Min(smallest, play.transform.localScale.x);
            biggest = System.Math.Max(biggest, play.transform.localScale.x);
        }
        Assert.InRange(lowest, -0.052f, -0.049f);
        Assert.InRange(highest, 0.049f, 0.052f);
        Assert.InRange(smallest, 0.89f, 0.91f);
        Assert.InRange(biggest, 1.09f, 1.11f);

        var animated = play.GetComponent<AnimatedUI>();
        // With the constant pulse off, getBig jumps the scale to 1.2 and returns it to 1 within 15
        // frames (1.5 s).
        animated.alwaysAnimate = false;
        animated.getBig();
        Assert.Equal(1.2f, play.transform.localScale.x);
        Frames(15);
        Assert.Equal(new Vector3(1, 1, 1), play.transform.localScale);
    }
}
