using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh: empty prefs, the session's statics as at a new start, then
/// MainMenu built by the example's Scenes and its first frame run.
/// </summary>
public abstract class Session
{
    protected Session()
    {
        PlayerPrefs.DeleteAll();
        GameController.paused = GameController.lost = GameController.slowMoActive = GameController.madeUpgradeScreen = false;
        GameController.world = GameController.comboAmount = 0;
        GameController.newComicUnlocked = -1;
        UIMainMenu.doneOnce = false;
        CheckDomain.localServer = true;
        Application.absoluteURL = "";
        Scenes.Start();
        Find<UpgradeManager>("UpgradeManager").resetStats();
        Frames(1);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame(0.1f);
    }

    protected static void Load(string level)
    {
        Application.LoadLevel(level);
        Frames(1);
    }

    protected static ButtonManager Buttons => Find<ButtonManager>("ButtonManager");

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static string Logged(Action action)
    {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(console); }
        return log.ToString();
    }
}
