// Builds the game's scenes in code, as the engine's scene files would: objects, their components and the
// values set on them. Art that isn't here is a blank texture named after its control.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the scenes in code; each builder makes its objects and sets their fields.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Maps each scene name and number to its builder; "game" uses MenuScene too, so it gets the
    /// same objects as "menu".
    /// </summary>
    public static void Register()
    {
        Host.AddScene("idnet", 0, IdnetScene);
        Host.AddScene("menu", 1, MenuScene);
        Host.AddScene("game", 2, MenuScene);
    }

    static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    static Texture2D Blank(string name, int size = 64)
    {
        return new Texture2D(size, size) { name = name };
    }

    /// <summary>
    /// The screen goes under the menu's object, and Control puts each control under its screen;
    /// MenuScreen finds its controls with GetComponentsInChildren, so this nesting is what ties
    /// them together.
    /// </summary>
    static Transform AddScreen<T>(string name, Menu menu) where T : MenuScreen, new()
    {
        return Make(name, menu.transform).AddComponent<T>().transform;
    }

    /// <summary>
    /// Every control is anchored MiddleCenter and placed by the given rect; a button gets one blank
    /// texture for both its normal and pressed look, so a press shows no change.
    /// </summary>
    static T Control<T>(string name, Transform screen, float x, float y, float width, float height) where T : MenuControl, new()
    {
        T control = Make(name, screen).AddComponent<T>();
        control.Alignment = MenuAlignment.MiddleCenter;
        control.Position = new Rect(x, y, width, height);
        // Other controls get no image here; the wheel and gas pedal get theirs through Texture
        // below.
        if (control is MenuButton button)
            button.Background = button.BackgroundTap = Blank(name);
        return control;
    }

    static void MenuScene()
    {
        Menu menu = Make("Menu").AddComponent<Menu>();
        // A new style holds only its field defaults, with font and images null until its Load
        // runs.
        menu.MenuStyle = ScriptableObject.CreateInstance<UGMenuEditorData>();
        MenuLoading loading = menu.gameObject.AddComponent<MenuLoading>();
        // The loading control is set to load "game", a name Register maps to this same builder.
        loading.SceneToLoad = "game";
        loading.Rect = new Rect(490, 340, 300, 40);
        loading.Style = new GUIStyle();

        Transform main = AddScreen<MenuScreen>("Main", menu);
        // "Levels" names the screen built below with AddScreen; screens go by their object names,
        // as OptionsScreen's BackMenu "Main" names the first one.
        Control<MainMenuChangeMenuScreenButton>("Play", main, 540, 230, 200, 60).MenuScreenName = "Levels";
        Control<MenuActivationButton>("Options", main, 540, 310, 200, 60).MenuName = "Options";
        Control<MenuActivationButton>("Exit", main, 540, 390, 200, 60).MenuName = "Exit";
        Control<MenuMoreGamesButton>("More Games", main, 540, 470, 200, 60);
        Control<MainMenuRateButton>("Rate", main, 1040, 620, 60, 60);
        Control<MainMenuFacebookButton>("Facebook", main, 1120, 620, 60, 60);
        Control<MainMenuTwitterButton>("Twitter", main, 1200, 620, 60, 60);
        Control<MoreGamesImageMenu>("More Games Image", main, 40, 200, 200, 200).gameObject.AddComponent<ImageChanger>()
            .textures = new[] { Blank("More Games 1", 200), Blank("More Games 2", 200) };
        Control<MenuLinkButtonAddToYourSite>("Add To Your Site", main, 20, 620, 220, 60);
        Control<MenuLinkButtonHowToPlay>("How To Play", main, 260, 620, 220, 60);
        Control<MenuLinkButtonLanmevia>("Lanmevia", main, 500, 620, 220, 60);
        Control<MenuLinkButtonPlayWithRewards>("Play With Rewards", main, 740, 620, 220, 60);
        // The cross-promo control exists only when CROSSPROMO_URL is set and not empty; otherwise
        // the main screen has no such control.
        string crossPromo = System.Environment.GetEnvironmentVariable("CROSSPROMO_URL");
        if (!string.IsNullOrEmpty(crossPromo))
            Control<JSON_CrossPromo>("Cross Promo", main, 1040, 200, 200, 200).apiURL = crossPromo;

        // The Options screen is an OptionsScreen, so its BackMenu defaults back to "Main".
        Control<MenuBackButton>("Back", AddScreen<OptionsScreen>("Options", menu), 540, 600, 200, 60);
        Transform exit = AddScreen<MenuScreen>("Exit", menu);
        Control<MenuExitButton>("Quit", exit, 540, 300, 200, 60);
        Control<MenuBackButton>("Back", exit, 540, 400, 200, 60);
        Transform levels = AddScreen<MenuScreen>("Levels", menu);
        // Six level buttons named 1 to 6, in three columns: i % 3 picks the column and i / 3 the
        // row, so i = 4 gives button 5 at x 550, y 350. P_Levels reads each button's number from
        // its name.
        for (int i = 0; i < 6; i++)
            Control<LevelGui>((i + 1).ToString(), levels, 320 + i % 3 * 230, 120 + i / 3 * 230, 180, 180);
        Control<MenuBackButton>("Back", levels, 20, 620, 200, 60);
        AddScreen<MenuScreen>("VehicleSelection", menu);
        Transform game = AddScreen<MenuScreen>("Game", menu);
        Control<LevelsButton>("Levels", game, 1140, 20, 120, 60);
        Control<MenuActivationButton>("Exit", game, 1140, 100, 120, 60).MenuName = "Exit";
        Control<SteeringWheelMenu>("Wheel", game, 20, 20, 256, 256).Texture = Blank("Wheel", 256);
        Control<PedalaGas>("Gas", game, 1060, 440, 200, 260).Texture = Blank("Gas", 200);
        Transform score = AddScreen<MenuScreen>("Score", menu);
        Control<MenuText>("Score", score, 540, 300, 200, 60).gameObject.AddComponent<ScoreScreen>();
        menu.DisabledOnMenuScene = new List<MenuScreen> { score.GetComponent<MenuScreen>() };

        GameObject managers = Make("Managers");
        managers.AddComponent<AnalyticsManager>().googleAnalytics = managers.AddComponent<GoogleAnalyticsV3>();
        managers.AddComponent<AdManager>();
        managers.AddComponent<Kiz10ApiManager>();
        SoundManager sound = managers.AddComponent<SoundManager>();
        // Menu button clicks call SoundManager.Instance.PlayClick, which plays ClickSound through
        // this Source.
        sound.Source = managers.AddComponent<AudioSource>();
        sound.ClickSound = new AudioClip { name = "click" };
        sound.DoorOpenSound = new AudioClip { name = "door open" };
        managers.AddComponent<LinkManager>();
        managers.AddComponent<GameFacebookManager>();
        managers.AddComponent<GameTwitterManager>();
        P_Levels levelList = managers.AddComponent<P_Levels>();
        // Levels 1 to 3 count as unlocked, by IsLevelUnlocked's range check.
        levelList.LevelUnlockedCnt = 3;
        // StartGame turns this camera on and the selection camera off.
        levelList.mainCamera = Make("Main Camera");
        levelList.vehicleSelectionCamera = Make("Vehicle Selection Camera");
        levelList.startingPosition = Make("Starting Position").transform;
        levelList.startingPosition.position = new Vector3(0, 0, 50);
        managers.AddComponent<GameManager>();
        managers.AddComponent<MinuteCounter>();
        managers.AddComponent<ReferenceManager>();
        managers.AddComponent<SteeringWheel>();
        managers.AddComponent<TextManager>();
        managers.AddComponent<LevelController>();
        managers.AddComponent<PushNotificationManager>();
        Make("BCManager").AddComponent<BCManager>();
        Make("Coin").AddComponent<RotateObject>();
        GameObject waypoint = Make("Waypoint");
        waypoint.AddComponent<s_Waypoints>();
        // s_Waypoints.StopCollider switches the Collider found on its own object, so the two must
        // share one object.
        waypoint.AddComponent<Collider>();
        Make("Waypoint Stopper", waypoint.transform).AddComponent<S_WaypointStopper>();

        // Builds three vehicles ten units apart on x, each with a camera position two up and five
        // back: i = 2 puts the Buggy at (20, 0, 0) and its camera at (20, 2, -5).
        VehicleSelection selection = Make("Vehicle Selection").AddComponent<VehicleSelection>();
        selection.vehicleSelectionCam = levelList.vehicleSelectionCamera;
        selection.camMoveSpeed = 0.45f;
        string[] vehicles = { "Car", "Truck", "Buggy" };
        selection.camPositions = new Transform[vehicles.Length];
        selection.PlayableVehicles = new GameObject[vehicles.Length];
        for (int i = 0; i < vehicles.Length; i++)
        {
            selection.camPositions[i] = Make("Camera Position " + i).transform;
            selection.camPositions[i].position = new Vector3(i * 10, 2, -5);
            selection.PlayableVehicles[i] = Make(vehicles[i]);
            selection.PlayableVehicles[i].transform.position = new Vector3(i * 10, 0, 0);
            // The position is set before Player is added, so a Player that wakes when added
            // records this spot as startingPos.
            selection.PlayableVehicles[i].AddComponent<Player>();
            // Each vehicle carries a ScoreSystem, which ReferenceManager.RefreshRefrences takes
            // from the selected one.
            selection.PlayableVehicles[i].AddComponent<ScoreSystem>();
        }
    }

    /// <summary>
    /// Builds the id.net sample scene: one object holding the window component, with its skin,
    /// font, images and styles set here, and an IdnetSample beside it.
    /// </summary>
    static void IdnetScene()
    {
        GameObject go = Make("Idnet");
        IdnetGui gui = go.AddComponent<IdnetGui>();
        gui.Skin = ScriptableObject.CreateInstance<GUISkin>();
        gui.Font = Resources.GetBuiltinResource<Font>("Arial.ttf");
        gui.CloseButtonTexture = Blank("Close", 25);
        gui.LoadingImage = Blank("Loading", 60);
        gui.ResponseImage = Blank("Response");
        gui.CompanyLogo = Blank("id.net", 140);
        gui.statusStyle = new GUIStyle();
        gui.loginButStyle = new GUIStyle();
        gui.linkStyle = new GUIStyle();
        gui.responseStyle = new GUIStyle();
        gui.leaderboardeStyle = new GUIStyle();
        go.AddComponent<IdnetSample>();
    }
}
