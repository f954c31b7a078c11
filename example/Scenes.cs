// The host's part of Unity: it builds the game's scenes as plain data (no art) from the scripts in src/.
using System.Linq;
using UnityEngine;

/// <summary>
/// Engine.Load destroys the previous scene's root objects and then runs the builder, so every
/// object made here lasts only until the next load.
/// </summary>
public static class Scenes
{
    // Makes the persistent in-app and ad objects once, registers the scenes and loads the first one.
    public static void Start()
    {
        GameObject inApps = new GameObject("InApps");
        MTSInApps skus = inApps.AddComponent<MTSInApps>();
        // This makes nine ids, product0 to product8.
        skus.allSkus = Enumerable.Range(0, 9).Select(i => "product" + i).ToArray();
        skus.key = "stand-in-key";
        inApps.AddComponent<MTSInAppManager>();
        // Marking these two roots to persist makes Engine.Load skip them, so the shop and ad
        // scripts survive every scene change.
        Object.DontDestroyOnLoad(inApps);
        Object.DontDestroyOnLoad(new GameObject("Ads").AddComponent<gameConfigs>());

        // Names must be registered before the first Load. Loading a name that is not registered is
        // only logged and changes nothing.
        Engine.Scenes["Loading"] = Loading;
        Engine.Scenes["LoadingBar"] = LoadingBar;
        Engine.Scenes["Menu"] = Menu;
        Engine.Scenes["GunSelection"] = GunSelection;
        Engine.Scenes["Game"] = Game;
        Engine.Load("Loading");
    }

    // Physics: OnTriggerEnter on the object with the other's collider, if the object's collider is enabled.
    public static void Trigger(string objectName, string otherName)
    {
        // Find returns null for a missing or inactive object, which surfaces as a
        // NullReferenceException for Program to report. The message carries the other object's
        // Collider, not its GameObject.
        GameObject trigger = GameObject.Find(objectName);
        if (trigger.collider.enabled)
            trigger.SendMessage("OnTriggerEnter", GameObject.Find(otherName).collider);
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent; z is always
    /// 0.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent == null ? null : parent.transform;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>
    /// Each call makes a fresh object, so every component lives on its own named object unless
    /// another is added to it afterwards.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0, GameObject parent = null) where T : Component, new()
    {
        return Make(name, x, y, parent).AddComponent<T>();
    }

    /// <summary>
    /// The texture takes the object's name. A width of 0 leaves pixelInset empty, and Show then
    /// omits it.
    /// </summary>
    static GUITexture Picture(string name, float x, float y, float width = 0, float height = 0)
    {
        GUITexture picture = Add<GUITexture>(name, x, y);
        picture.texture = Art(name);
        picture.pixelInset = new Rect(0, 0, width, height);
        return picture;
    }

    static Texture Art(string name)
    {
        return new Texture { name = name };
    }

    static Texture[] Arts(string name)
    {
        // Five textures are suffixed 1 to 5, e.g. Arts("GunCost") gives GunCost1 to GunCost5.
        return Enumerable.Range(1, 5).Select(i => Art(name + i)).ToArray();
    }

    static void Loading()
    {
        Add<LoadingGame>("LoadingGame", 0.5f, 0.2f)._loadingText = Add<GUIText>("LoadingText", 0.5f, 0.2f);
        loadRotater rotater = Add<loadRotater>("LoadRotater", 0.5f, 0.5f);
        rotater.bg = Picture("LoadingBG", 0, 0, 1280, 800).gameObject;
        rotater.loadingTxt = Add<TextMesh>("LoadingDots", 0.5f, 0.4f);
        Add<Loading>("Loader");
    }

    static void LoadingBar()
    {
        LoadingHandler handler = Add<LoadingHandler>("LoadingBar");
        handler.LoadingBG = Picture("LoadingBarBG", 0, 0, 1280, 800);
        handler.fontStyle = new GUIStyle();
        handler.LoadingBar = new[] { Art("BarFrame"), Art("BarBack"), Art("BarFill") };
    }

    static ButtonAnims Page(string name, float onScreenX, params string[] buttons)
    {
        ButtonAnims page = Add<ButtonAnims>(name);
        page._buttons = buttons.Select((button, i) =>
        {
            // Buttons start at x 2, the default _offScreenX, and stack downward 0.2 apart: the
            // first at y 0.7, the third at 0.3.
            MoveUIBase move = Picture(button, 2, 0.7f - 0.2f * i).gameObject.AddComponent<MoveUIBase>();
            move._onScreenX = onScreenX;
            return move;
        }).ToArray();
        return page;
    }

    static void Menu()
    {
        MenuManager menu = Add<MenuManager>("Menu");
        menu.homePage = Page("HomePage", 0.5f, "PlayButton", "SettingsButton", "StoreButton");
        menu.settingsPage = Page("SettingsPage", 0.5f, "SoundButton", "SettingsHomeButton");
        menu.storePage = Page("StorePage", 0.3f, "CoinPacks", "NoAds", "StoreHomeButton");
        menu.themePage = Page("ThemePage", 0.5f, "Theme1Picker", "Theme2Picker", "Theme3Picker");
        menu._levlNumber = Add<GUIText>("Theme1Level", 0.6f, 0.7f);
        menu._levlNumber1 = Add<GUIText>("Theme2Level", 0.6f, 0.5f);
        menu._levlNumber2 = Add<GUIText>("Theme3Level", 0.6f, 0.3f);
        menu._totalCoinsMenu = Add<GUIText>("CoinsMenu", 0.9f, 0.95f);
        menu._totalCoinsSettings = Add<GUIText>("CoinsSettings", 0.9f, 0.9f);
        menu._totalCoinsStore = Add<GUIText>("CoinsStore", 0.9f, 0.85f);
        menu._totalCoinsTheme = Add<GUIText>("CoinsTheme", 0.9f, 0.8f);
        menu._next = Picture("StoreNext", 0.95f, 0.5f);
        menu._pre = Picture("StorePre", 0.05f, 0.5f);
        menu._storeParent = Make("StoreStrip");
        menu._settingsParticle = Add<ParticleSystem>("SettingsParticle");
        menu._storeParticle = Add<ParticleSystem>("StoreParticle");
        menu._playParticel = Add<ParticleSystem>("PlayParticle");
        Picture("BG", 0, 0, 1280, 800).gameObject.AddComponent<NewMenuScript>();
        MenuLightParticle light = Add<MenuLightParticle>("MenuLight");
        light._particle = Add<ParticleSystem>("LightParticle").gameObject;
        // The light particle is deactivated during the build, so it stays inactive and out of Find
        // and Show until a script calls SetActive(true) on it.
        light._particle.SetActive(false);
    }

    static void GunSelection()
    {
        GameObject camera = Make("MainCamera");
        // The tag lets Camera.main find this object.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        GunSelection guns = camera.AddComponent<GunSelection>();
        // Five name pictures sit down the left side at y 0.85, 0.7, 0.55, 0.4 and 0.25.
        guns._gunNames = Enumerable.Range(1, 5).Select(i => Picture("GunName" + i, 0.1f, 1 - 0.15f * i)).ToArray();
        guns._gunProperties = Arts("GunProperties");
        guns._gunCost = Arts("GunCost");
        guns._gunName = Arts("GunTitle");
        guns._gunPropertieTarget = Picture("GunProperties", 0.7f, 0.5f);
        guns._gunBuyTargetTexture = Picture("GunPrice", 0.7f, 0.3f);
        guns._gunNameTexture = Picture("GunTitle", 0.5f, 0.9f);
        guns._lock = Picture("Lock", 0.5f, 0.5f);
        // Each gun is a child of its own holder, so the holder's (0.5, 0.5) becomes its position.
        // Deactivating the guns keeps them out of Find and Show until one is switched on.
        guns._guns = Enumerable.Range(1, 5).Select(i => Make("Gun" + i, 0, 0, Make("GunHolder" + i, 0.5f, 0.5f))).ToArray();
        foreach (GameObject gun in guns._guns)
            gun.SetActive(false);
        guns._scoreText = Add<GUIText>("Coins", 0.9f, 0.95f);
        guns._gunCostText = Add<GUIText>("GunCostText", 0.7f, 0.25f);
        guns._playButton = Picture("PlayButton", 2, 0.1f).gameObject.AddComponent<MoveUIBase>();
        guns._playButton._onScreenX = 0.85f;
        // There is one price per gun, in order, and the first gun is free.
        guns._guncosts = new[] { 0, 5000, 10000, 20000, 40000 };
        Picture("UNLOCK_ALL_GUNS", 1.2f, 0.1f);
    }

    static void Game()
    {
        GameManager manager = Add<GameManager>("GameManager");
        manager._description = Add<GUIText>("Description", 0.1f, 0.9f);
        manager._description1 = Add<GUIText>("Description1", 0.1f, 0.8f);
        manager._targetVal = Add<GUIText>("TargetVal", 0.9f, 0.9f);
        // The theme objects are named Theme1 to Theme3, the same values GameManager.Start looks up
        // through StaticVariables.ThemeName.
        for (int theme = 1; theme <= 3; theme++)
        {
            LevelManager levels = Add<LevelManager>("Theme" + theme);
            // Each theme has fifteen levels, made as children of the theme object. They are
            // inactive, so Find cannot reach them, and GameManager.Start picks one by a zero-based
            // index.
            levels._levels = Enumerable.Range(1, 15).Select(i =>
            {
                LevelTextandtarget level = Add<LevelTextandtarget>("Level" + i, 0, 0, levels.gameObject);
                // ToArray runs the lambda at once, so it reads the current value of theme, not the
                // value left after the loop.
                level._levelDescriptionText = "Theme " + theme + " level " + i + "-Drive both targets into the lorries";
                level._levelTargetCount = 2;
                level.gameObject.SetActive(false);
                return level.gameObject;
            }).ToArray();
        }
        for (int i = 1; i <= 2; i++)
        {
            // There are two targets, at x 10 and 20, each with a lorry trigger above it at y 20
            // and its lorry at y 25. The Target object holds EnemyScript, while its child holds
            // the collider.
            GameObject enemy = Add<EnemyScript>("Target", 10 * i, 0).gameObject;
            // The child collider carries the Enemy tag, so "trigger LorryTrigger1 Enemy1" hands
            // this collider to the trigger's OnTriggerEnter.
            Add<Collider>("Enemy" + i, 0, 0, enemy).tag = "Enemy";
            LowrryTrigger trigger = Add<LowrryTrigger>("LorryTrigger" + i, 10 * i, 20);
            trigger.gameObject.AddComponent<Collider>();
            trigger._lowrry = Make("Lorry" + i, 10 * i, 25);
        }
        WayPointController car = Add<WayPointController>("Car");
        car.speed = 10;
        // The car loops a 30-unit square in the x-z plane through WayPoint1 to WayPoint4, ending
        // at the origin.
        car.waypoints = new[] { new Vector3(30, 0, 0), new Vector3(30, 0, 30), new Vector3(0, 0, 30), Vector3.zero }.Select((at, i) =>
        {
            Transform point = Make("WayPoint" + (i + 1)).transform;
            point.position = at;
            return point;
        }).ToArray();
        // There is one rotation per waypoint, in the same order, each 90 degrees less around y
        // than the one before.
        car.CarRotation = new[] { new Vector3(0, 270, 0), new Vector3(0, 180, 0), new Vector3(0, 90, 0), Vector3.zero };
        Add<TyreRotation>("Wheel", 1, 0, car.gameObject).Z_axsis = 10;
    }
}
