/*
 * Checks the enemy info, store, reset, tutorial and evolution-bar screens, using the same static
 * game state that Session resets before each test. Screens are opened through ButtonManager or
 * found in the loaded Gameplay scene, then driven through their own public methods. The store test
 * switches the billing paid flag and restores it in a finally block, so no later test starts with
 * it set.
 */
using Billing;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : Session
{
    [Fact]
    public void EnemyInfoPagesBothWaysAndClosingUnpausesUnlessTheGameIsLost()
    {
        // Paging wraps both ways: left from enemy 1 goes to enemy 3, and two steps right go to 1
        // and then 2.
        EnemyInfoScreen.enemyDisplaying = 1;
        Buttons.showEnemyInfoScreen();
        Frames(1);
        var sprite = Find<RawImage>("EnemyInfoSprite");
        Assert.Equal("enemy1", sprite.texture.name);
        var screen = Find<EnemyInfoScreen>("EnemyInfoScreen(Clone)");
        screen.goLeft();
        Assert.Equal("enemy3", sprite.texture.name);
        screen.goRight();
        screen.goRight();
        Assert.Equal("enemy2", sprite.texture.name);

        // Closing the screen while the game is lost must leave it paused; when not lost, closing
        // unpauses.
        GameController.paused = GameController.lost = true;
        screen.destroyMenu();
        Assert.True(GameController.paused);
        GameController.lost = false;
        Buttons.showEnemyInfoScreen();
        Find<EnemyInfoScreen>("EnemyInfoScreen(Clone)").destroyMenu();
        Assert.False(GameController.paused);
        Assert.Null(GameObject.Find("EnemyInfoScreen(Clone)"));
    }

    [Fact]
    public void CoinPacksShowTheirCoinsAndPriceAndAddCoinsOnlyWhenPaid()
    {
        // The multiplier is 2 only while the store builds, so the shown "1000 coins!" uses 2. The
        // paid purchase later adds 500 at multiplier 1.
        StoreScreen.saleMultiplier = 2;
        Buttons.goStore();
        Frames(1);
        StoreScreen.saleMultiplier = 1;
        var pack = Find<CoinPackButton>("CoinPack1");
        Assert.Equal("1000 coins!", pack.text1.text);
        Assert.Equal("$3.99", pack.text2.text);

        // An unpaid press plays the sound but adds no coins.
        pack.BuyButtonPressed();
        Assert.Equal(0, GameStats.coinBalance);
        Assert.True(pack.GetComponent<AudioSource>().isPlaying);
        BillingService.paid = true;
        try { pack.BuyButtonPressed(); }
        finally { BillingService.paid = false; }
        Assert.Equal(500, GameStats.coinBalance);
    }

    [Fact]
    public void EraseDataEmptiesThePrefsAndBringsTheSessionBackToAFreshStartAndCancelKeepsIt()
    {
        Achievements.UnlockAchievment("ReachStage1");
        ComicScreen.UnlockComic(2);
        GameStats.coinBalance = 50;
        GameStats.firstPlaythrough = false;
        Buttons.goSettings();
        // Cancel closes the popup and leaves coins and the saved comic page as they were.
        Find<ConfirmResetPopup>("ConfirmResetPopup").cancelReset();
        Assert.Null(GameObject.Find("ConfirmResetPopup"));
        Assert.Equal(50, GameStats.coinBalance);
        Assert.Equal(1, PlayerPrefs.GetInt("comic2"));

        Buttons.goSettings();
        // Erasing clears the prefs and returns the coins, first-playthrough flag and unlock arrays
        // to a fresh start.
        Find<ConfirmResetPopup>("ConfirmResetPopup").eraseData();
        Assert.Equal(0, PlayerPrefs.GetInt("comic2"));
        Assert.Equal(0, PlayerPrefs.GetInt("ReachStage1"));
        Assert.Equal(0, GameStats.coinBalance);
        Assert.True(GameStats.firstPlaythrough);
        Assert.DoesNotContain(true, Achievements.achievementsUnlocked);
        Assert.DoesNotContain(true, ComicScreen.comicsUnlocked);
    }

    [Fact]
    public void TutorialScreensFollowOneAnotherAndTheUpgradeTutorialShowsFromTenCoinsOnTheFirstPlaythrough()
    {
        Load("Gameplay");
        GameController.paused = true;
        // Tutorials 1 and 2 keep the game paused; finishing tutorial 3 unpauses it and removes it.
        Find<TutorialScreen>("Tutorial1").goNext();
        Frames(1);
        Find<TutorialScreen>("Tutorial2(Clone)").goNext();
        Assert.True(GameController.paused);
        Find<TutorialScreen>("Tutorial3(Clone)").goNext();
        Assert.False(GameController.paused);
        Assert.Null(GameObject.Find("Tutorial3(Clone)"));

        var upgrade = Find<CanvasGroup>("TutorialUpgrade");
        Assert.Equal(0, upgrade.alpha);
        // Reaching 10 coins shows the upgrade tutorial and pauses within one frame; before that
        // its alpha is 0.
        GameStats.coinBalance = 10;
        Frames(1);
        Assert.True(GameController.paused);
        Assert.Equal(1, upgrade.alpha);

        // Off the first playthrough, the upgrade tutorial is not in the loaded scene at all.
        GameStats.firstPlaythrough = false;
        Load("Gameplay");
        Assert.Null(GameObject.Find("TutorialUpgrade"));
    }

    [Fact]
    public void TheEvolutionBarShowsTheWorldsToadBlackAtOrPastMaxWorld()
    {
        // World 3 shows "toad4" in white because it is below maxWorld 5. World 12 shows "toad10"
        // in black because it is past maxWorld.
        GameStats.maxWorld = 5;
        GameController.world = 3;
        Load("Gameplay");
        var toad = Find<RawImage>("ToadOnBar");
        Assert.Equal("toad4", toad.texture.name);
        Assert.Equal(Color.white, toad.color);

        GameController.world = 12;
        Find<EvolutionBar>("EvolutionBar").UpdateToadIcon();
        Assert.Equal("toad10", toad.texture.name);
        Assert.Equal(Color.black, toad.color);
    }
}
