/*
 * Checks the Steam logging, leaderboard, player-count and overlay behaviour by capturing console
 * output with Logged around frames and calls. Frames stand for elapsed time at 0.1 s each, which
 * is how the tests check the delayed leaderboard search and the replies that arrive a frame after
 * a request. Static Steam and button state changed by a test is restored within it.
 */
using System;
using Steamworks;
using UnityEngine;
using Xunit;

public class SteamTests : Session
{
    [Fact]
    public void StartLogsTheUserAndFriendsAndSpaceAsksForTheNumberOfPlayers()
    {
        // The friend added here is removed in finally, so it cannot reach later tests.
        SteamFriends.friends.Add("Ann");
        string started;
        // Start is run again inside Logged so its log lines are captured.
        try { started = Logged(() => { Scenes.Start(); Frames(1); }); }
        finally { SteamFriends.friends.Clear(); }
        Assert.Contains(Environment.UserName, started);
        Assert.Contains("Listing 1 Friends.", started);
        Assert.Contains("Ann is k_EPersonaStateOnline", started);
        Assert.Contains("Steam ID: 76561197960265729", started);

        // The frame after Space only sends the request; the reply with the player count is logged
        // on the following frame.
        Engine.Press(KeyCode.Space);
        var asked = Logged(() => Frames(1));
        Assert.Contains("Called GetNumberOfCurrentPlayers()", asked);
        Assert.DoesNotContain("The number of players", asked);
        Assert.Contains("The number of players playing your game: 1", Logged(() => Frames(1)));
    }

    [Fact]
    public void LeaderboardsAreFoundAfterASecondThenScoresUploadKeepingTheBest()
    {
        // Uploading before the search has finished logs nothing.
        Assert.Equal("", Logged(() => Test.instance.UploadScore("Coins", 5)));
        var found = Logged(() => Frames(15));
        // Splitting on the marker and subtracting one counts its matches: two leaderboards are
        // found within 15 frames.
        Assert.Equal(2, found.Split("OnFindLeaderboard").Length - 1);

        // 300 uploads with a changed best (1 - 1); a later 200 keeps the best (1 - 0).
        Test.instance.UploadScore("Coins", 300);
        Assert.Contains("OnScoreUploaded 1 - 1", Logged(() => Frames(1)));
        Test.instance.UploadScore("Coins", 200);
        Assert.Contains("OnScoreUploaded 1 - 0", Logged(() => Frames(1)));
        Assert.Contains("Error: UploadScore could not find leaderboard named: Weekly", Logged(() => Test.instance.UploadScore("Weekly", 1)));
    }

    [Fact]
    public void AnEmptyLeaderboardListEndsTheSearchWithAWarning()
    {
        // With no leaderboard names the search ends in a warning, and any upload then fails to
        // find its board.
        Test.instance.Leaderboards = new string[0];
        Assert.Contains("Warning: SteamLeaderboards Script Internal Error", Logged(() => Frames(15)));
        Assert.Contains("Error: UploadScore could not find", Logged(() => Test.instance.UploadScore("Coins", 1)));
    }

    [Fact]
    public void ButtonsOpenTheOverlayAndAConnectedPlayerReopensTheLeaderboardOnlyAfterAClick()
    {
        var buttons = Buttons;
        buttons.showAchievements();
        Assert.Equal("Achievements", SteamFriends.overlay);
        // The overlay-activated log line appears only after a frame runs.
        Assert.Contains("Steam Overlay has been activated", Logged(() => Frames(1)));
        buttons.showLeaderboards();
        Assert.Contains("/leaderboards", SteamFriends.overlay);

        SteamFriends.overlay = null;
        ButtonManager.justClickedLeaderboard = false;
        buttons.gameObject.SendMessage("OnPlayerConnected");
        Assert.Null(SteamFriends.overlay);
        // A connected player reopens the leaderboard overlay only when justClickedLeaderboard is
        // set. The flag is then cleared, because Session does not reset it.
        ButtonManager.justClickedLeaderboard = true;
        buttons.gameObject.SendMessage("OnPlayerConnected");
        ButtonManager.justClickedLeaderboard = false;
        Assert.Contains("/leaderboards", SteamFriends.overlay);
    }
}
