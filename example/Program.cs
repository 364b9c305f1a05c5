/*
 * Plays through one short session from the outside. Scenes.Start loads MainMenu, and each later
 * step calls what a button or a game event would call. Where scripts need Start, Update or a level
 * load, it runs Engine.Frame steps of 0.1 seconds, then prints a labelled reading. Every reading
 * comes from objects looked up by name through GameObject.Find, which sees only active objects in
 * the scene, so each lookup depends on the screens opened by the calls before it. Screens copied
 * from templates are found as "Name(Clone)" and their children by their plain names.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part for one short session, sending the frames and clicks that a
/// player would, and prints what each step shows.
/// </summary>
public static class Program
{
    static void Main()
    {
        Scenes.Start();
        // Start methods run only inside a frame, so the menu's scripts have not started until this
        // first frame.
        Frames(1);
        Show("Menu", TextOf("HighscoreText"));
        var buttons = Find<ButtonManager>("ButtonManager");

        buttons.goComicScreen();
        Frames(1);
        Show("Comic screen", TextOf("ComicTitleText") + " / " + TextOf("LockedText"));
        Find<ComicScreen>("ComicScreen(Clone)").goLeft();
        Show("Comic screen, paged left", TextOf("ComicTitleText") + " / " + TextOf("LockedText"));
        Find<ComicScreen>("ComicScreen(Clone)").destroyMenu();

        buttons.goToDoList();
        Frames(1);
        Show("To-do list", TextOf("Name") + ": " + TextOf("Description") + " (" + Find<Image>("ToDoListItem0").sprite + ")");
        Find<ToDoList>("ToDoList(Clone)").HideToDoList();

        buttons.goStore();
        Frames(1);
        Show("Store", TextOf("Coins") + " for " + TextOf("Price"));
        Find<CoinPackButton>("CoinPack0").BuyButtonPressed();
        Show("Pack bought, billing unpaid", "coin balance " + GameStats.coinBalance);

        buttons.showEnemyInfoScreen();
        Frames(1);
        Find<EnemyInfoScreen>("EnemyInfoScreen(Clone)").goRight();
        Show("Enemy info, paged right", Find<RawImage>("EnemyInfoSprite").texture.ToString());
        Find<EnemyInfoScreen>("EnemyInfoScreen(Clone)").destroyMenu();

        buttons.goGameplay();
        while (Application.loadedLevelName != "Gameplay") Frames(1);
        // Objects built during a frame's Updates are not in that frame's list of behaviours, so
        // one more frame is needed to run their Start.
        Frames(1);
        Show("Gameplay", "toad icon " + Find<RawImage>("ToadOnBar").texture);

        Find<Bullet>("Bullet").die();
        Frames(35);
        Show("Thing eaten", Engine.objects.FindAll(o => o.name == "DeathParticle(Clone)").Count + " particles, eaten "
            + PlayerPrefs.GetInt("eatenAmounts40") + ", tongue shown: " + Find<SpriteRenderer>("Tongue").enabled);

        GameObject.Find("Coin").SendMessage("OnMouseOver");
        Show("Coin collected", "coin balance " + GameStats.coinBalance);

        Find<Bomb>("Bomb").blowUp();
        Show("Bomb blown up", "explosion at " + GameObject.Find("Explosion(Clone)").transform.position);

        ComicScreen.UnlockComic(1);
        Show("Comic page unlocked", TextOf("Notification"));
        Achievements.UnlockAchievment("Eat100");
        Show("Achievement unlocked", TextOf("Notification"));

        Test.instance.UploadScore("Survival", 120);
        Frames(1);

        // The ButtonManager found at the start was destroyed with the menu scene, and Gameplay
        // builds its own, so it is looked up again.
        buttons = Find<ButtonManager>("ButtonManager");
        buttons.goSettings();
        Frames(1);
        Find<ConfirmResetPopup>("ConfirmResetPopup").eraseData();
        Show("Data erased", "Eat100 unlocked: " + Achievements.achievementsUnlocked[16] + ", comic page 2 unlocked: "
            + ComicScreen.comicsUnlocked[1] + ", coin balance " + GameStats.coinBalance);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame(0.1f);
    }

    /// <summary>
    /// When no active scene object has the name, GameObject.Find gives null and this throws
    /// NullReferenceException.
    /// </summary>
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static string TextOf(string name) => Find<Text>(name).text;

    static void Show(string step, string shows) => Console.WriteLine("== " + step + ": " + shows);
}
