/*
 * Checks how achievements and comic pages unlock, persist and show up, through the same static
 * arrays, PlayerPrefs keys and notification text the game reads. Each test starts from the fresh
 * session built by Session. The tests either drive the unlock methods directly or open screens
 * through the ButtonManager and run a frame so they build. Restart behaviour is checked by
 * clearing the in-memory arrays and starting again, so that only the saved prefs can bring the
 * flags back.
 */
using System;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : Session
{
    /// <summary>
    /// Looked up anew on every access, so it stays valid after a screen or scene is rebuilt.
    /// </summary>
    Text Notification => Find<Text>("Notification");

    /// <summary>
    /// Reads the achievement flag from SteamUserStats, the flag that the demo-mode check decides
    /// whether to set.
    /// </summary>
    static bool OnSteam(string name)
    {
        SteamUserStats.GetAchievement(name, out bool achieved);
        return achieved;
    }

    [Fact]
    public void AnAchievementUnlocksOnceAndItsSteamAchievementIsSetOutsideDemoMode()
    {
        // One unlock is expected to do four things: set flag index 16, show the notice, save pref
        // "Eat100" as 1 and set the Steam achievement "EAT_100".
        Achievements.UnlockAchievment("Eat100");
        Assert.True(Achievements.achievementsUnlocked[16]);
        Assert.Equal("Achievement Unlocked!", Notification.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Eat100"));
        Assert.True(OnSteam("EAT_100"));

        // Blanking the notice first lets the next calls prove that no new notice appears.
        Notification.text = "";
        Achievements.UnlockAchievment("Eat100");
        Achievements.UnlockAchievment("Eat300");
        Assert.Equal("", Notification.text);
        // Exactly one true flag remains, so neither the repeat unlock nor "Eat300" may set
        // anything.
        Assert.Single(Achievements.achievementsUnlocked, true);

        // In demo mode the local flag (index 17) is still set, but Steam must stay untouched.
        GameController.instance.demoMode = true;
        Achievements.UnlockAchievment("Eat200");
        Assert.True(Achievements.achievementsUnlocked[17]);
        Assert.False(OnSteam("EAT_200"));
    }

    [Fact]
    public void SavedAchievementsAndComicPagesComeBackAtTheNextStart()
    {
        Achievements.UnlockAchievment("Eat5Dogs");
        ComicScreen.UnlockComic(7);
        // Wiping the arrays simulates a restart in which only PlayerPrefs survive.
        Array.Clear(Achievements.achievementsUnlocked);
        Array.Clear(ComicScreen.comicsUnlocked);
        // Start runs again, and one frame lets the saved values load back into the arrays.
        Scenes.Start();
        Frames(1);
        Assert.True(Achievements.achievementsUnlocked[21]);
        Assert.True(ComicScreen.comicsUnlocked[7]);
        // Only page 7 may come back; no other comic flag is restored.
        Assert.Single(ComicScreen.comicsUnlocked, true);
    }

    [Fact]
    public void TheToDoListShowsEachAchievementWithItsIconOrTheLock()
    {
        // Only "ReachStage2" is unlocked, so item 1 gets its icon while item 0 keeps the lock.
        Achievements.UnlockAchievment("ReachStage2");
        Buttons.goToDoList();
        Frames(1);
        var list = Find<ToDoList>("ToDoList(Clone)");
        var second = GameObject.Find("ToDoListItem1").GetComponent<ToDoListItem>();
        Assert.Equal("Toad, Evolve!", second.myText.GetComponent<Text>().text);
        Assert.Equal("Reach Stage 2.", second.myDescription.GetComponent<Text>().text);
        Assert.Same(list.achievementIcons[1], second.myIconSprite.sprite);
        Assert.Same(list.lockIcon, Find<Image>("ToDoListItem0").sprite);

        list.HideToDoList();
        Assert.Null(GameObject.Find("ToDoList(Clone)"));
    }

    [Fact]
    public void AnUnlockedComicPageIsSavedAndShownNextAndAllPagesFindTheWholeStoryOnce()
    {
        // Page indices are zero-based: index 3 is saved as "comic3" and shown as "Page 4/20" with
        // texture "comic4".
        ComicScreen.UnlockComic(3);
        Assert.Equal("Comic Page Unlocked!", Notification.text);
        Assert.Equal(1, PlayerPrefs.GetInt("comic3"));
        Buttons.goComicScreen();
        Frames(1);
        Assert.Equal("Comic: Page 4/20", Find<Text>("ComicTitleText").text);
        Assert.Equal("comic4", Find<RawImage>("ComicSprite").texture.name);

        // Unlocking indices 0 to 18 is 19 of the 20 pages, so the whole-story flag (index 19) must
        // still be false; index 19 completes the set.
        for (int i = 0; i < 19; i++) ComicScreen.UnlockComic(i);
        Assert.False(Achievements.achievementsUnlocked[19]);
        ComicScreen.UnlockComic(19);
        Assert.True(Achievements.achievementsUnlocked[19]);
        Assert.Equal(1, PlayerPrefs.GetInt("FindWholeStoryAchieved"));
    }

    [Fact]
    public void TheComicScreenWrapsShowsLockedHintsAndCountsAdsWhenClosedAfterANewPage()
    {
        var buttons = Buttons;
        buttons.goComicScreen();
        Frames(1);
        var comic = Find<ComicScreen>("ComicScreen(Clone)");
        // Going left from the first page wraps to page 20, which is locked and so shows its hint
        // with a black sprite.
        comic.goLeft();
        Assert.Equal("Comic: Page 20/20", Find<Text>("ComicTitleText").text);
        Assert.Equal("Get a combo of 5 in stage 10 to unlock this page!", Find<Text>("LockedText").text);
        Assert.Equal(Color.black, Find<RawImage>("ComicSprite").color);
        // Two steps right from page 20 go to page 1 and then page 2; one step back shows page 1's
        // hint with its progress count.
        comic.goRight();
        comic.goRight();
        Assert.Equal("Comic: Page 2/20", Find<Text>("ComicTitleText").text);
        comic.goLeft();
        Assert.Equal("Eat 50 things in stage 1 to unlock this page! Currently at: 0", Find<Text>("LockedText").text);

        // Closing with no new page must neither open the upgrade screen nor count an ad.
        EvolutionScreen.adCounter = 0;
        comic.destroyMenu();
        Assert.Null(GameObject.Find("UpgradeScreen(Clone)"));
        Assert.Equal(0, EvolutionScreen.adCounter);
        // After each new page the screen opens on that page. Closing it clears newComicUnlocked to
        // -1 and moves adCounter, which is expected to be 1 after the first page and 0 after the
        // second.
        for (int page = 0; page <= 1; page++)
        {
            ComicScreen.UnlockComic(page);
            buttons.goComicScreen();
            Frames(1);
            Assert.Equal("Comic: Page " + (page + 1) + "/20", Find<Text>("ComicTitleText").text);
            Find<ComicScreen>("ComicScreen(Clone)").destroyMenu();
            Assert.Equal((page + 1) % 2, EvolutionScreen.adCounter);
            Assert.Equal(-1, GameController.newComicUnlocked);
        }
        Assert.NotNull(GameObject.Find("UpgradeScreen(Clone)"));
    }
}
