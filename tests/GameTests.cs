using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job driven as the host drives it: scenes from example/, frames, messages, triggers and dialog answers.
public class GameTests
{
    /// <summary>
    /// Static, so it outlives xUnit's new class instance per fact, and Scenes.Start runs once for
    /// the whole run.
    /// </summary>
    static bool _started;

    // Cleared PlayerPrefs and statics, unpaid billing, then the scene freshly loaded.
    static void Load(string scene, Action before = null)
    {
        if (!_started)
            Scenes.Start();
        _started = true;
        PlayerPrefs.DeleteAll();
        // Every public field goes back to its type's default: Activator.CreateInstance gives 0 or
        // false for value types, so _unlockedLevels starts at 0, and reference fields become null.
        foreach (var field in typeof(StaticVariables).GetFields())
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        LoadingGame.levelname = null;
        ClickEventManager.mIndex = 0;
        GoogleIAB.paid = false;
        MobileNativeDialog.open = null;
        // Runs after the resets but before the scene loads, so the PlayerPrefs and statics it sets
        // are what the scene reads.
        before?.Invoke();
        Engine.Load(scene);
    }

    static GameObject Find(string name) { return GameObject.Find(name); }
    static string Text(string name) { return Find(name).GetComponent<GUIText>().text; }
    static float X(string name) { return (float)Math.Round(Find(name).transform.position.x, 3); }
    static void Send(string name, string method) { Find(name).SendMessage(method); }

    static string Log(Action action)
    {
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Console.Out is restored in finally even if the action throws; the facts search the
        // captured text for lines such as the ad message.
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    [Fact]
    public void StartUpTypesDotsSpinsAndOpensTheMenuAfterThreeSeconds()
    {
        Load("Loading");
        Engine.Run(1);
        Assert.Equal("..", Text("LoadingText").Substring(0, 2));
        Assert.Equal("Loading..", Find("LoadingDots").GetComponent<TextMesh>().text);
        Assert.NotEqual(0, Find("LoadRotater").transform.eulerAngles.z);
        // At 1 + 1.9 = 2.9 s the scene is still Loading and at 3.1 s it is Menu, so the switch
        // falls near the three-second mark.
        Engine.Run(1.9f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingBarGrowsAndLoadsTheTargetAtFullPercent()
    {
        // Set in the before action because Load clears levelname to null first.
        Load("LoadingBar", () => LoadingGame.levelname = "GunSelection");
        Engine.Run(1);
        string group = Engine.Drawn.First(d => d.StartsWith("GUI group"));
        Assert.Contains(Engine.Drawn, d => d.StartsWith("GUI label \" 56%\""));
        Engine.Run(1);
        Assert.NotEqual(group, Engine.Drawn.First(d => d.StartsWith("GUI group")));
        Engine.Run(6);
        Assert.Equal("GunSelection", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingWaitLoadsTheLevelAfterTwoSeconds()
    {
        Load("Loading");
        GameObject shown = Find("LoadingGame");
        Send("Loader", "wait");
        Engine.Run(1.9f);
        Assert.True(shown != null);
        Engine.Run(0.2f);
        // Compared with == rather than Assert.Null, so the object's equality operator decides,
        // which in Unity counts a destroyed object as null.
        Assert.True(shown == null);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void MenuOpensHomeOrStoreWithCoinsLabelsAndAnAdUnlessNoAdsWasBought()
    {
        // After 1.1 s the opening tweens are done: the home page's PlayButton sits at x 0.5, the
        // store's CoinPacks is parked at x 2, and ScoreVal 500 shows as the coin label.
        string log = Log(() => { Load("Menu", () => PlayerPrefs.SetInt("ScoreVal", 500)); Engine.Run(1.1f); });
        Assert.Contains("Ad shows on MENU_page", log);
        Assert.Equal(0.5f, X("PlayButton"));
        Assert.Equal(2f, X("CoinPacks"));
        Assert.Equal("500", Text("CoinsMenu"));
        Assert.Equal("1\t\t\t\t\t\t\t15", Text("Theme3Level"));
        Assert.Equal(1280, Find("BG").guiTexture.pixelInset.width);

        // mIndex 2 opens the menu on the store, so the two positions swap, and NoAdsDone "true"
        // keeps the ad line out of the log.
        log = Log(() => { Load("Menu", () => { ClickEventManager.mIndex = 2; PlayerPrefs.SetString("NoAdsDone", "true"); }); Engine.Run(1.1f); });
        Assert.DoesNotContain("Ad shows", log);
        Assert.Equal(2f, X("PlayButton"));
        Assert.Equal(0.3f, X("CoinPacks"));
    }

    [Fact]
    public void MenuPagesChangeOnceASecondAndParticlesFollow()
    {
        Load("Menu", () => PlayerPrefs.SetInt("UnlockedLevels", 4));
        Engine.Run(1.1f);
        Send("Menu", "OnSettingsClick");
        // Sent in the same instant as the settings click, this one does nothing: a second later
        // settings is in (SoundButton 0.5) and the store is still out (CoinPacks 2).
        Send("Menu", "OnStoreClick");
        Engine.Run(1);
        Assert.Equal(0.5f, X("SoundButton"));
        Assert.Equal(2f, X("CoinPacks"));
        Assert.True(Find("SettingsParticle").GetComponent<ParticleSystem>().enableEmission);
        Send("Menu", "OnSettingsHome");
        // Holds the 4 saved in PlayerPrefs, although Load had reset the static to 0.
        Assert.Equal(4, StaticVariables._unlockedLevels);
        Engine.Run(1);
        Assert.Equal(2f, X("SoundButton"));
        Assert.Equal(0.5f, X("PlayButton"));
        Send("Menu", "OnStoreClick");
        Send("Menu", "OnStoreNext");
        Engine.Run(1);
        Assert.Equal(0.3f, X("CoinPacks"));
        Assert.True(Find("StoreParticle").GetComponent<ParticleSystem>().enableEmission);
        Assert.Equal(-0.95f, X("StoreStrip"));
        Assert.True(Find("StorePre").guiTexture.enabled);
        Send("Menu", "OnStorePre");
        Send("Menu", "ONStoreHomeClick");
        Engine.Run(1);
        Assert.Equal(0f, X("StoreStrip"));
        Assert.Equal(2f, X("CoinPacks"));
        Send("Menu", "OnStoreGunselection");
        Engine.Run(1);
        Assert.Equal(0.3f, X("CoinPacks"));
        Send("Menu", "OnPlayClick");
        Send("Menu", "OnThemeHomeClick");
        Engine.Run(1);
        Assert.Equal(2f, X("Theme1Picker"));
        Assert.Equal(0.5f, X("PlayButton"));
    }

    [Fact]
    public void LevelPickersMoveOnlyToUnlockedLevelsWithinOneToFifteen()
    {
        // Theme 1 uses the unsuffixed messages and _unlockedLevels, and themes 2 and 3 use the
        // suffixes 1 and 2.
        string[] unlocked = { "_unlockedLevels", "_unlockedLevels1", "_unlockedLevels2" };
        for (int theme = 0; theme < 3; theme++)
        {
            Load("Menu");
            Engine.Run(0.1f);
            string suffix = theme == 0 ? "" : theme.ToString(), label = "Theme" + (theme + 1) + "Level";
            // With nothing unlocked, Next stays at 1. After unlocking 15, Pre at 1 stays at 1 and
            // sixteen Nexts stop at 15, shown as level, seven tabs, total.
            Send("Menu", "NextButtonClick" + suffix);
            Assert.StartsWith("1\t", Text(label));
            typeof(StaticVariables).GetField(unlocked[theme]).SetValue(null, 15);
            Send("Menu", "PreButtonClick" + suffix);
            Assert.StartsWith("1\t", Text(label));
            for (int i = 0; i < 16; i++)
                Send("Menu", "NextButtonClick" + suffix);
            Assert.Equal("15\t\t\t\t\t\t\t15", Text(label));
            Send("Menu", "PreButtonClick" + suffix);
            Assert.StartsWith("14\t", Text(label));
        }
    }

    [Fact]
    public void StartMissionNamesTheThemeAndOpensGunSelection()
    {
        Load("Menu");
        Find("Menu").SendMessage("OnStartMission", 2);
        Engine.Run(0.1f);
        Assert.Equal("Theme2", StaticVariables.ThemeName);
        Assert.Equal("GunSelection", Application.loadedLevelName);
    }

    [Fact]
    public void EveryThirdPlayOffersAllLevelsAndUnpaidBillingGrantsNothing()
    {
        Load("Menu");
        Engine.Run(0.1f);
        // The third OnPlayClick opens the offer and the sixth opens it again, and
        // LevelSelectionIndex counts all six.
        Send("Menu", "OnPlayClick");
        Send("Menu", "OnPlayClick");
        Assert.Null(MobileNativeDialog.open);
        Send("Menu", "OnPlayClick");
        Assert.Equal("Unlock All LEVELS", MobileNativeDialog.open.title);
        // With GoogleIAB.paid false, YES ends in purchaseFailedEvent for product6 plus an
        // inventory query, and UnlockedLevels stays 0.
        string log = Log(() => MobileNativeDialog.open.Answer(MNDialogResult.YES));
        Assert.Contains("purchaseFailedEvent: unpaid: product6", log);
        Assert.Contains("queryInventorySucceededEvent", log);
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevels"));
        for (int i = 0; i < 3; i++)
            Send("Menu", "OnPlayClick");
        Assert.DoesNotContain("purchase", Log(() => MobileNativeDialog.open.Answer(MNDialogResult.NO)));
        Assert.Equal(6, PlayerPrefs.GetInt("LevelSelectionIndex"));
    }

    [Fact]
    public void GunSelectionShowsSavedUnlocksAndLocksTheRest()
    {
        // The saved 1_1_0_0_0 unlocks guns 1 and 2, so gun 3 shows the lock, price 10000 and
        // PlayButton moved away to x 2.
        Load("GunSelection", () => { PlayerPrefs.SetString("UnlockedGuns", "1_1_0_0_0"); PlayerPrefs.SetInt("ScoreVal", 7000); });
        Engine.Run(0.1f);
        Assert.Equal("7000", Text("Coins"));
        Assert.True(Find("Gun1") != null);
        Assert.Equal(Color.white, Find("GunName1").guiTexture.color);
        Send("MainCamera", "NextButtonGUN");
        Assert.True(Find("Gun2") != null && Find("Gun1") == null);
        Assert.False(Find("Lock").guiTexture.enabled);
        Send("MainCamera", "NextButtonGUN");
        Engine.Run(1);
        Assert.True(Find("Lock").guiTexture.enabled);
        Assert.Equal("GunCost3", Find("GunPrice").guiTexture.texture.name);
        Assert.Equal("$ 10000", Text("GunCostText"));
        Assert.Equal(2f, X("PlayButton"));
        Send("MainCamera", "PreButtonGUN");
        Send("MainCamera", "PreButtonGUN");
        Send("MainCamera", "PreButtonGUN");
        Assert.True(Find("Gun1") != null);
    }

    [Fact]
    public void BuyGunOpensItWithEnoughCoinsOnlyAndIsReadBack()
    {
        Load("GunSelection", () => PlayerPrefs.SetInt("ScoreVal", 12000));
        Engine.Run(0.1f);
        Assert.False(Find("Lock").guiTexture.enabled);
        Send("MainCamera", "NextButtonGUN");
        // Buying gun 2 costs 12000 - 7000 = 5000 coins and saves 1_1_0_0_0_.
        Send("MainCamera", "BUYGUN");
        Assert.Equal("1_1_0_0_0_", PlayerPrefs.GetString("UnlockedGuns"));
        Assert.Equal(7000, PlayerPrefs.GetInt("ScoreVal"));
        Assert.False(Find("Lock").guiTexture.enabled);
        Send("MainCamera", "NextButtonGUN");
        // Gun 3 costs 10000, more than the 7000 left, so nothing changes and the lock stays.
        Send("MainCamera", "BUYGUN");
        Assert.Equal("7000", Text("Coins"));
        Assert.True(Find("Lock").guiTexture.enabled);
        // Engine.Load keeps PlayerPrefs, so the reload reads the saved string and gun 2 stays
        // unlocked.
        Engine.Load("GunSelection");
        Engine.Run(0.1f);
        Send("MainCamera", "NextButtonGUN");
        Assert.False(Find("Lock").guiTexture.enabled);
    }

    [Fact]
    public void EveryThirdVisitOffersAllGunsAndTheBannerLeavesOnceBought()
    {
        Load("GunSelection");
        // Visits count across reloads: only the third opens the offer, and the UNLOCK_ALL_GUNS
        // banner at x 0.75 moves out to x 2 once the paid purchase is made.
        Engine.Run(1.5f);
        Assert.Null(MobileNativeDialog.open);
        Assert.Equal(0.75f, X("UNLOCK_ALL_GUNS"));
        Engine.Load("GunSelection");
        Engine.Run(0.1f);
        Assert.Null(MobileNativeDialog.open);
        Engine.Load("GunSelection");
        Engine.Run(0.1f);
        Assert.Equal("Unlock All GUNS", MobileNativeDialog.open.title);
        GoogleIAB.paid = true;
        MobileNativeDialog.open.Answer(MNDialogResult.YES);
        Send("MainCamera", "NextButtonGUN");
        Engine.Run(1);
        Assert.False(Find("Lock").guiTexture.enabled);
        Engine.Load("GunSelection");
        Engine.Run(1.5f);
        Assert.Equal(2f, X("UNLOCK_ALL_GUNS"));
    }

    [Fact]
    public void PaidPurchasesGrantEachProductAndUnpaidOnesNothing()
    {
        Load("Menu");
        Engine.Run(0.1f);
        // The unpaid buy of sku 1 grants nothing. Paid, skus 1 and 5 together give 780000 coins, 6
        // opens all 15 levels of the third theme, 7 opens all guns, and 0 removes ads.
        string[] skus = MTSInApps.Instance.allSkus;
        GoogleIAB.purchaseProduct(skus[1]);
        Assert.Equal(0, PlayerPrefs.GetInt("ScoreVal"));
        GoogleIAB.paid = true;
        GoogleIAB.purchaseProduct(skus[1]);
        GoogleIAB.purchaseProduct(skus[5]);
        Assert.Equal(780000, PlayerPrefs.GetInt("ScoreVal"));
        GoogleIAB.purchaseProduct(skus[6]);
        Assert.Equal(15, StaticVariables._unlockedLevels2);
        GoogleIAB.purchaseProduct(skus[7]);
        Assert.Equal("1_1_1_1_1_1", PlayerPrefs.GetString("UnlockedGuns"));
        GoogleIAB.purchaseProduct(skus[0]);
        Assert.DoesNotContain("Ad shows", Log(() => { Engine.Load("Menu"); Engine.Run(0.1f); }));
    }

    [Fact]
    public void LevelStartShowsTheChosenLevelsDescriptionAndTargets()
    {
        // Theme 2 reads its level from _levelNumber1, and level 3 is index 2 of _levels.
        Load("Game", () => { StaticVariables.ThemeName = "Theme2"; StaticVariables._levelNumber1 = 3; });
        Engine.Run(0.1f);
        Assert.True(Find("Theme2").GetComponent<LevelManager>()._levels[2].activeSelf);
        Assert.Equal("Theme 2 level 3\nDrive both targets into the lorries\n", Text("Description"));
        Assert.Equal("2", Text("TargetVal"));

        Load("Game", () => StaticVariables.ThemeName = "Theme1");
        // Changed after Load but before the first Run, and the description still shows it.
        Find("Theme1").GetComponent<LevelManager>()._levels[0].GetComponent<LevelTextandtarget>()._levelDescriptionText = "No dash";
        Engine.Run(0.1f);
        Assert.Equal("No dash\n", Text("Description"));
    }

    [Fact]
    public void KillsCountDownAndTheWinOpensTheNextLevelThreeSecondsAfterTheLast()
    {
        Load("Game", () => { StaticVariables.ThemeName = "Theme1"; StaticVariables._levelNumber = 1; });
        Engine.Run(0.1f);
        Scenes.Trigger("LorryTrigger1", "Enemy1");
        Scenes.Trigger("LorryTrigger1", "Enemy2");
        // After these two entries and 4 s, TargetVal reads 1, Lorry1 has driven past z 30 and
        // Lorry2 has not moved; one entry at LorryTrigger2 then brings it to 0 at once.
        Engine.Run(4);
        Assert.Equal("1", Text("TargetVal"));
        Assert.True(Find("Lorry1").transform.position.z > 30);
        Assert.Equal(0, Find("Lorry2").transform.position.z);
        Scenes.Trigger("LorryTrigger2", "Enemy2");
        Assert.Equal("0", Text("TargetVal"));
        Assert.Null(Find("Target"));
        // The next level loads 3 s after the win, raising UnlockedLevels to 2, and the Loading
        // scene's own 3 s timer then opens Menu.
        Engine.Run(2.9f);
        Assert.Equal("Game", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal(2, StaticVariables._unlockedLevels);
        Engine.Run(3.1f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelTenLorriesDriveFromTheStart()
    {
        Load("Game", () => { StaticVariables.ThemeName = "Theme1"; StaticVariables._levelNumber = 10; });
        Engine.Run(1);
        // At level 10 the lorries move without any trigger.
        Assert.True(Find("Lorry2").transform.position.z > 9);
    }

    [Fact]
    public void CarFollowsItsWaypointsOneLapUnlessLoopingWithGizmosDrawn()
    {
        for (int loop = 0; loop < 2; loop++)
        {
            Load("Game", () => StaticVariables.ThemeName = "Theme1");
            WayPointController car = Find("Car").GetComponent<WayPointController>();
            // Set between Load and the first Run. Without looping the car's component is disabled
            // by 15 s; with looping it stays enabled.
            car.loop = loop == 1;
            Engine.Run(3);
            Assert.Equal(270, car.transform.eulerAngles.y);
            Assert.NotEqual(0, Find("Wheel").transform.eulerAngles.z);
            Assert.Contains("Gizmos line (30, 0, 30) to (0, 0, 30) RGBA(1, 0, 0, 1)", Engine.Drawn);
            Engine.Run(12);
            Assert.Equal(loop == 1, car.enabled);
        }
    }

    [Fact]
    public void MenuLightParticleSwitchesByMessage()
    {
        Load("Menu");
        GameObject particle = Find("MenuLight").GetComponent<MenuLightParticle>()._particle;
        Send("MenuLight", "SetParticleOn");
        Assert.True(particle.activeSelf);
        Send("MenuLight", "SetParticleOff");
        Assert.False(particle.activeSelf);
    }
}
