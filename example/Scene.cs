// The host's part: the scene, prefabs and assets that the Unity editor would hold, built in code,
// and the battle as UFE starts and ends it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene holds the shared materials and registers the assets, prefabs and the MainMenu scene. It
/// also starts and ends battles, creating every object they use.
/// </summary>
public static class Scene
{
    /// <summary>
    /// These four materials are shared by reference with the menus built below, so a texture a menu
    /// script assigns is what Show reports.
    /// </summary>
    public static readonly Material bg = new Material { name = "bg" };
    public static readonly Material ground = new Material { name = "ground" };
    public static readonly Material sky = new Material { name = "sky" };
    public static readonly Material belt = new Material { name = "belt" };
    /// <summary>
    /// These are the root names that MainMenuScene creates. Fight destroys every root whose name is
    /// not in this list.
    /// </summary>
    private static readonly string[] sceneObjects = { "MainCamera", "Header", "UI", "UFEBridgeScript", "BackgroundMusicController" };

    /// <summary>Adds the assets, prefabs and the scene MainMenu, and makes UFE's config anew.</summary>
    public static void Build()
    {
        // There are 19 characters, indices 0 to 18, and Fight indexes into this array directly.
        UFE.config = new UFEConfig { characters = new UFECharacter[19] };
        for (int i = 0; i < 19; i++)
            UFE.config.characters[i] = new UFECharacter { characterName = "Fighter " + i, maxGaugePoints = 100 };
        foreach (string texture in new[] { "1", "g1", "sky1", "sky2" })
            Resources.Add("Textures/" + texture, new Texture2D(1, 1));
        for (int i = 1; i <= 6; i++)
        {
            // This makes textures Belt01 to Belt06 and prefabs Players/1 to Players/6, each player
            // prefab with an Animator.
            Resources.Add("Textures/Belt/Belt0" + i, new Texture2D(1, 1));
            Resources.AddPrefab("Players/" + i, player => player.AddComponent<Animator>());
        }
        Resources.Add("Players/Karatte", new RuntimeAnimatorController());
        Resources.AddPrefab("Menus/MainMenu", MainMenu);
        Resources.AddPrefab("Menus/MapMenu", MapMenu);
        Resources.AddPrefab("Menus/PlayerProfileMenu", PlayerProfileMenu);
        Resources.AddPrefab("SubMenus/VersusMenu", VersusMenu);
        // These prefabs have empty builders, so loading these paths finds an object with nothing
        // on it.
        foreach (string placeholder in new[] { "Menus/SuddenDeathTournament", "SubMenus/SettingsMenu", "SubMenus/5StarRatingDialog", "SubMenus/KnockoutEndSummary" })
            Resources.AddPrefab(placeholder, menu => { });
        SceneManager.AddScene("MainMenu", MainMenuScene);
    }

    /// <summary>Loads the scene MainMenu and runs it to its first Update.</summary>
    public static void Open()
    {
        SceneManager.LoadScene("MainMenu");
        // LoadPending runs at the end of Frame. So the first frame builds MainMenu, and the second
        // sends Start and then the first FixedUpdate and Update.
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Makes an object, fills it while inactive, then activates it.</summary>
    public static GameObject Make(string name, Action<GameObject> build, string tag = "Untagged")
    {
        // The object stays inactive while build adds components and sets their fields, so those
        // fields are already in place when SetActive(true) activates it.
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.SetActive(false);
        build(gameObject);
        gameObject.SetActive(true);
        return gameObject;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        // Children are active from creation and take their place by parenting; they get no build
        // step.
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    private static void MainMenuScene()
    {
        // The camera must exist before UFEBridgeScript, whose Awake finds it by the MainCamera tag
        // and records this position and rotation as its starting pose.
        Make("MainCamera", camera => camera.transform.position = new Vector3(0, 5, -15), "MainCamera");
        GameObject header = Make("Header", gameObject =>
        {
            HeaderMenuListener listener = gameObject.AddComponent<HeaderMenuListener>();
            listener.coinsLabel = Child(gameObject, "CoinsLabel").AddComponent<Text>();
            listener.playerName = Child(gameObject, "PlayerName").AddComponent<Text>();
        }, "Header");
        Make("UI", ui =>
        {
            ui.AddComponent<AdManager>();
            ui.AddComponent<AdController>();
        }, "UI");
        Make("UFEBridgeScript", bridge => bridge.AddComponent<UFEBridgeScript>().HeaderMenu = header);
        Make("BackgroundMusicController", gameObject =>
        {
            BackgroundMusicController controller = gameObject.AddComponent<BackgroundMusicController>();
            // The controller receives the prefabs loaded from Resources, not instances of them.
            controller.MapMenus = (GameObject)Resources.Load("Menus/MapMenu");
            controller.PlayerProfileMenu = (GameObject)Resources.Load("Menus/PlayerProfileMenu");
        });
        UnityEngine.Object.Instantiate(Resources.Load("Menus/MainMenu"));
    }

    private static void MainMenu(GameObject root)
    {
        MainMenuListener menu = root.AddComponent<MainMenuListener>();
        menu.PlayerPostion = Child(root, "PlayerPostion");
        menu.musicToggle = Child(root, "MusicToggle").AddComponent<Toggle>();
        menu.bg = bg;
        menu.ground = ground;
        menu.sky = sky;
    }

    private static void MapMenu(GameObject root)
    {
        root.AddComponent<BridgeMapListener>().playerBelt = belt;
        // The map menu gets six empty children, one per colour name.
        foreach (string colour in new[] { "White", "Green", "Blue", "Orange", "Red", "Black" })
            Child(root, colour);
    }

    private static void PlayerProfileMenu(GameObject root)
    {
        NinjaUserProfileData profile = root.AddComponent<NinjaUserProfileData>();
        profile.nameLabel = Child(root, "NameField").AddComponent<Text>();
        profile.ageLabel = Child(root, "AgeLabel").AddComponent<Text>();
        profile.status = Child(root, "Status").AddComponent<Text>();
        profile.itemCost = Child(root, "ItemCost").AddComponent<Text>();
        profile.okButton = Child(root, "OkButton");
        profile.buyButton = Child(root, "BuyButton");
        // Lock1 to Lock6 give one lock per fighter prefab; the children named "1" to "6" are made
        // separately below.
        profile.locks = Enumerable.Range(1, 6).Select(i => Child(root, "Lock" + i)).ToArray();
        for (int i = 1; i <= 6; i++)
            Child(root, "" + i);
        profile.PlayerPostion = Child(root, "PlayerPostion");
        profile.bg = bg;
        profile.ground = ground;
        profile.sky = sky;
    }

    private static void VersusMenu(GameObject root)
    {
        DefaultVersusModeScreen screen = root.AddComponent<DefaultVersusModeScreen>();
        Child(root, "FightOption");
        screen.music = new AudioClip { name = "VersusMusic" };
        screen.onLoadSound = new AudioClip { name = "VersusLoadSound" };
        screen.cancelSound = new AudioClip { name = "CancelSound" };
        // Delay with 0 stamps the timer with the current frame, and Frame fires only timers from
        // earlier frames. So OnShow runs in the next frame's timer pass, after that frame's Start
        // and Update.
        Engine.Delay(screen.OnShow, 0);
    }

    /// <summary>Closes what is open besides the scene's own objects, and starts a battle.</summary>
    public static void Fight(int player1, int player2)
    {
        // This destroys every root not listed in sceneObjects, including the menus and any
        // previous battle's objects. Destroy waits for the end of a frame, so this Frame clears
        // them before new Player1 and Player2 are made and found by name.
        foreach (GameObject open in Engine.Roots.Where(o => !sceneObjects.Contains(o.name)))
            UnityEngine.Object.Destroy(open);
        Engine.Frame();
        UFE.config.player1Character = UFE.config.characters[player1];
        UFE.config.player2Character = UFE.config.characters[player2];
        // Player 1's gauge starts at 0 and the round at 1, with the timer running.
        UFE.config.player1Character.currentGaugePoints = 0;
        UFE.config.currentRound = 1;
        UFE.PlayTimer();
        Make("GameController", gameObject =>
        {
            TouchController controller = gameObject.AddComponent<TouchController>();
            // The controller gets 17 zones, indices 0 to 16, and one stick; all start enabled and
            // shown.
            controller.touchZones = Enumerable.Range(0, 17).Select(i => new TouchZone()).ToArray();
            controller.sticks = new[] { new TouchStick() };
        }, "GameController");
        Make("HUD", hud => { }, "HUD");
        Make("Player1", player => player.AddComponent<ControlsScript>());
        Make("Player2", player => player.AddComponent<ControlsScript>());
        Make("BattleGUI", gameObject =>
        {
            DefaultBattleGUI gui = gameObject.AddComponent<DefaultBattleGUI>();
            gui.player1GUI.gaugeMeter = Child(gameObject, "GaugeMeter");
            gui.player1GUI.gaugeMeter.AddComponent<Animator>();
            gui.player2GUI.lifeBar = Child(gameObject, "LifeBar");
            gui.player2GUI.lifeBar.AddComponent<Animator>();
            gui.TutorialMsg = Child(gameObject, "TutorialMsg").AddComponent<Text>();
            gui.PointsArrow = Child(gameObject, "PointsArrow");
            gui.StaminaArrow = Child(gameObject, "StaminaArrow");
            // The arrows start inactive, so Show lists them only once a script activates them.
            gui.PointsArrow.SetActive(false);
            gui.StaminaArrow.SetActive(false);
        });
        Make("TutorialManager", gameObject =>
        {
            TutorialManager tutorial = gameObject.AddComponent<TutorialManager>();
            tutorial.StaminaMsgBg = Child(gameObject, "StaminaMsgBg");
            tutorial.CheckArrowNumber = new int[4];
        });
        Make("ComboManager", gameObject => gameObject.AddComponent<ComboManager>().ComboSlider = Child(gameObject, "ComboSlider").AddComponent<Slider>());
    }

    /// <summary>Player 2 is stunned for that many frames.</summary>
    public static void Stun(int frames)
    {
        // A running fight is required; without Player2, Find gives nothing to read ControlsScript
        // from.
        ControlsScript player2 = GameObject.Find("Player2").GetComponent<ControlsScript>();
        player2.currentSubState = SubStates.Stunned;
        for (int i = 0; i < frames; i++)
            Engine.Frame();
        // The state is set back to Resting whatever it was before the stun, and "stun 0" runs no
        // frames at all.
        player2.currentSubState = SubStates.Resting;
    }

    /// <summary>The battle ends in that round, and UFE shows its after-battle screen.</summary>
    public static DefaultVersusModeAfterBattleScreen End(int winner, int round)
    {
        // Player 1 wins only when winner is 1; any other number makes player 2 the winner.
        UFECharacter player1 = UFE.config.player1Character, player2 = UFE.config.player2Character;
        UFE.config.currentRound = round;
        // currentRound is set first, so the OnGameEnds handlers raised inside EndGame already see
        // this round.
        UFE.EndGame(winner == 1 ? player1 : player2, winner == 1 ? player2 : player1);
        // Make runs build at once, so screen is assigned before OnShow below is called.
        DefaultVersusModeAfterBattleScreen screen = null;
        Make("AfterBattle", root =>
        {
            screen = root.AddComponent<DefaultVersusModeAfterBattleScreen>();
            screen.music = new AudioClip { name = "AfterBattleMusic" };
            screen.onLoadSound = new AudioClip { name = "AfterBattleLoadSound" };
            screen.cancelSound = new AudioClip { name = "CancelSound" };
            screen.instruction = Child(root, "Instruction").AddComponent<Text>();
            screen.coinLabel = Child(root, "CoinLabel").AddComponent<Text>();
            screen.SliderBar = Child(root, "SliderBar").AddComponent<Slider>();
            screen.replayButton = Child(root, "ReplayButton");
            screen.MainButtons = Child(root, "MainButtons");
            screen.nextBattleButton = Child(screen.MainButtons, "NextBattleButton");
            screen.repeatBattleButton = Child(screen.MainButtons, "RepeatBattleButton");
            screen.mainMenuButton = Child(screen.MainButtons, "MainMenuButton");
        });
        // This calls OnShow directly, unlike the versus menu, so it runs within this command,
        // before the frame that follows it.
        screen.OnShow();
        return screen;
    }
}
