/*
 * Builds a scene's objects whenever Application.LoadLevel calls the hook that Start installs,
 * setting script fields directly as the Inspector would. Every level gets the managers, the
 * ButtonManager and the popups it opens; MainMenu adds the menu UI, and any other level gets the
 * play objects. Popups and screens are templates kept out of the scene and filled with named
 * children, so GameObject.Find cannot see them until a script instantiates them. Art supplies
 * numbered, content-free objects wherever sprites, textures or clips are wanted.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The engine's part of loading a scene: builds the objects that the MainMenu and Gameplay scenes
/// hold, and the templates that the scripts instantiate, wired as the Inspector would. The art is
/// blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>The program's start: an empty scene, then MainMenu.</summary>
    public static void Start()
    {
        // Reset destroys kept objects too, so the Test object is built afresh below, and Invokes
        // left from an earlier run are dropped.
        Engine.Reset();
        // LoadLevel destroys the old root objects first and only then calls this hook, so Build
        // always starts from whatever was kept.
        Engine.loadScene = Build;
        Application.LoadLevel("MainMenu");
    }

    static void Build(string level)
    {
        // Kept across scenes once its first scene has started.
        if (!GameObject.Find("Test"))
        {
            // SteamManager is added first, so its Awake has already run when Test is added beside
            // it.
            var steam = Make<SteamManager>("Test").gameObject;
            // Leaderboards is set only after AddComponent returns, so anything Test does on being
            // added runs before it has these names.
            steam.AddComponent<Test>().Leaderboards = new[] { "Survival", "Coins" };
            Make<AdManager>("AdManager");
        }
        Make<AudioSource>("GameController").gameObject.AddComponent<GameController>();
        var sound = Make<AudioSource>("SoundManager").gameObject.AddComponent<SoundManager>();
        sound.buttonSnd = new AudioClip { name = "button" };
        sound.menuMusic = new AudioClip { name = "menuMusic" };
        Make<UpgradeManager>("UpgradeManager");
        Make<Text>("Notification").gameObject.AddComponent<Notification>();
        var loading = Make<LoadingScreen>("LoadingScreen");
        // Deactivated at once, so GameObject.Find cannot see it and its Update does not run until
        // a script activates it.
        loading.gameObject.SetActive(false);

        var buttons = Make<ButtonManager>("ButtonManager");
        buttons.loadingScreen = loading.transform;
        // Templates stay out of Engine.objects: Find cannot see them, and their behaviours get no
        // Awake until a copy is instantiated into the scene.
        buttons.modePopup = Engine.Template("ModeSelect").transform;
        buttons.ratePopup = Engine.Template("RatePopup").transform;
        buttons.downSizePopup = Engine.Template("DownSizePopup").AddComponent<DownSizePopup>().transform;
        var settings = Engine.Template("SettingsScreen");
        // Parenting to the template takes ConfirmResetPopup out of the scene with it; the copy
        // keeps this plain name, because Instantiate renames only the root.
        Make<ConfirmResetPopup>("ConfirmResetPopup", settings);
        buttons.settingsScreen = settings.transform;
        buttons.storePopup = Store();
        buttons.toDoList = ToDoList();
        buttons.comicScreen = ComicScreen();
        buttons.enemyInfoScreen = EnemyInfoScreen();

        if (level == "MainMenu")
        {
            Make<Text>("HighscoreText");
            Make<CheckDomain>("CheckDomain");
            // Built inactive, so that its fields are set before OnEnable, as the scene would load it.
            var menu = new GameObject("UIMainMenu");
            menu.SetActive(false);
            var ui = menu.AddComponent<UIMainMenu>();
            ui.menuButtons = Make<Transform>("MenuButtons", menu).gameObject;
            ui.serverPopupMenu = Make<Transform>("ServerPopup", menu).gameObject;
            menu.SetActive(true);
            // Created after the menu is active and under an active parent, so the behaviours added
            // to it get Awake and OnEnable at once.
            var play = Make<Animator>("PlayButton", ui.menuButtons).gameObject;
            play.AddComponent<ButtonAnimationContoller>();
            play.AddComponent<AnimatedUI>().alwaysAnimate = true;
            var logo = Make<AnimatedUI>("Y8Logo");
            logo.alwaysMoving = true;
            logo.gameObject.AddComponent<Y8LogoManager>().y8Button = logo.gameObject.AddComponent<EventTrigger>();
        }
        else
        {
            Make<Text>("ComboCounter");
            Make<SpriteRenderer>("Tongue");
            Make<Background>("Background").backgrounds = Art<Sprite>("background", 10);
            var bar = Make<EvolutionBar>("EvolutionBar");
            bar.toadOnBar = Make<RawImage>("ToadOnBar", bar.gameObject);
            bar.toadImages = Art<Texture>("toad", 10);
            Make<CanvasGroup>("TutorialUpgrade").gameObject.AddComponent<TutorialUpgrade>();
            // Built from the last screen back, so each nextScreen already exists when it is
            // assigned; only Tutorial1 is in the scene.
            var lastTutorial = Engine.Template("Tutorial3").AddComponent<TutorialScreen>();
            var secondTutorial = Engine.Template("Tutorial2").AddComponent<TutorialScreen>();
            secondTutorial.nextScreen = lastTutorial;
            Make<TutorialScreen>("Tutorial1").nextScreen = secondTutorial;

            var bullet = Make<SpriteRenderer>("Bullet").gameObject;
            bullet.AddComponent<AudioSource>();
            var eaten = bullet.AddComponent<Bullet>();
            eaten.mySprites = Art<Sprite>("bullet", 3);
            eaten.myDeathSprites = Art<Sprite>("bulletDeath", 3);
            eaten.myParticleSprites = Art<Sprite>("particle", 3);
            eaten.shootSnds = Art<AudioClip>("shoot", 3);
            eaten.mySounds = Art<AudioClip>("eat", 3);
            eaten.myVolumes = new[] { 0.5f, 0.5f, 0.5f };
            eaten.deathParticle = Engine.Template("DeathParticle").AddComponent<SpriteRenderer>().transform;

            var coinObject = Make<SpriteRenderer>("Coin").gameObject;
            coinObject.AddComponent<AudioSource>();
            coinObject.AddComponent<Rigidbody2D>();
            var coin = coinObject.AddComponent<Coin>();
            coin.myNormSprite = new Sprite { name = "coin" };
            coin.mySlowMoSprite = new Sprite { name = "coinSlowMo" };

            Make<Bomb>("Bomb").explosion = Engine.Template("Explosion").AddComponent<Explosion>().transform;
        }
    }

    static Transform Store()
    {
        var store = Engine.Template("Store");
        store.AddComponent<StoreScreen>();
        // One CoinPack button for each entry of coinAmounts, four with the current array, numbered
        // from 0 as the name CoinPack0 expects.
        for (int i = 0; i < StoreScreen.coinAmounts.Length; i++)
        {
            var pack = Make<AudioSource>("CoinPack" + i, store).gameObject;
            var button = pack.AddComponent<CoinPackButton>();
            button.myID = i;
            button.text1 = Make<Text>("Coins", pack);
            button.text2 = Make<Text>("Price", pack);
        }
        return store.transform;
    }

    static Transform ToDoList()
    {
        var list = Engine.Template("ToDoList");
        var toDoList = list.AddComponent<ToDoList>();
        // One icon for each achievement ID, so icon i and item i belong together.
        toDoList.achievementIcons = Art<Sprite>("achievement", Achievements.achievementIDs.Length);
        toDoList.lockIcon = new Sprite { name = "lock" };
        for (int i = 0; i < Achievements.achievementIDs.Length; i++)
        {
            var icon = Make<Image>("ToDoListItem" + i, list);
            var item = icon.gameObject.AddComponent<ToDoListItem>();
            item.myID = i;
            item.myToDoList = toDoList;
            item.myIconSprite = icon;
            item.myText = Make<Text>("Name", icon.gameObject).transform;
            item.myDescription = Make<Text>("Description", icon.gameObject).transform;
        }
        return list.transform;
    }

    static Transform ComicScreen()
    {
        var screen = Engine.Template("ComicScreen");
        var comic = screen.AddComponent<ComicScreen>();
        comic.comicSprites = Art<Texture>("comic", 20);
        comic.upgradeScreen = Engine.Template("UpgradeScreen");
        Make<Text>("ComicTitleText", screen);
        Make<Text>("LockedText", screen);
        Make<RawImage>("ComicSprite", screen).gameObject.AddComponent<ComicSprite>().comicScreen = comic;
        return screen.transform;
    }

    static Transform EnemyInfoScreen()
    {
        var screen = Engine.Template("EnemyInfoScreen");
        var info = screen.AddComponent<EnemyInfoScreen>();
        // Three textures: EnemyInfoSprite reads enemySprites[enemyDisplaying - 1], so
        // enemyDisplaying must stay between 1 and 3.
        info.enemySprites = Art<Texture>("enemy", 3);
        Make<RawImage>("EnemyInfoSprite", screen).gameObject.AddComponent<EnemyInfoSprite>().enemyInfoScreen = info;
        return screen.transform;
    }

    /// <summary>An object with one component, in the scene or under a parent (then in its template).</summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new()
    {
        var o = new GameObject(name);
        // The parent setter moves the new object into the parent's template or scene, so a
        // behaviour added after this to a template child gets no Awake yet.
        if (parent != null) o.transform.parent = parent.transform;
        // Every GameObject already has a Transform, so Make<Transform> returns that one instead of
        // adding a second.
        return o.GetComponent<T>() ?? o.AddComponent<T>();
    }

    /// <summary>
    /// Names count from 1: Art&lt;Sprite&gt;("bullet", 3) gives bullet1, bullet2 and bullet3.
    /// </summary>
    static T[] Art<T>(string name, int count) where T : Object, new() =>
        Enumerable.Range(1, count).Select(i => new T { name = name + i }).ToArray();
}
