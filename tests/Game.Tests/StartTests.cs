/*
 * Covers the boot flow, the back-key handling and the main panel's buttons, checking which panels
 * exist under Canvas. Kit.Boot takes an optional action whose PlayerPrefs changes take effect on
 * that boot. Prefabs for panels a test will open are registered with Scene.Prefab before the
 * click. Each click or key press is followed by EngineHost.Tick or Run so the engine processes it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Boot, back key and main panel.</summary>
public class StartTests
{
    /// <summary>
    /// A panel counts as open while an object of that name exists directly under Canvas.
    /// </summary>
    static bool IsOpen(string panel) => GameObject.Find("Canvas/" + panel) != null;

    // Boot
    [Fact]
    public void BootLoadsDataAndOpensStartThenMainAndPrivacy()
    {
        Kit.Reset();
        // Saved user info is seeded so the test can check that boot reads it back.
        PlayerPrefs.SetString(PlayerPrefsConst.USER_INFO_ENTITY, "{\"userId\":\"u42\",\"pointBalance\":7}");
        Scene.BootPrefabs();
        string log = ComponentTests.Log(() => Scene.Load());
        Assert.True(IsOpen("PanelStart"));
        Assert.False(IsOpen("PanelMain"));

        // After half a second the start panel has given way to the main panel, and the privacy
        // panel opens because no agreement is stored yet.
        EngineHost.Run(0.5f);

        Assert.False(IsOpen("PanelStart"));
        Assert.True(IsOpen("PanelMain"));
        Assert.True(IsOpen("PanelPrivacy"));
        Assert.Equal("official", Config.GetChannelId());
        Assert.Equal("找出与众不同的那一个", DataManager.Instance.GetLevel(1).question);
        Assert.NotEmpty(DataManager.Instance.GetAllGrades());
        Assert.Equal("u42", UserInfoEntity.GetInstance().userId);
        Assert.Empty(AdwSwitchListEntity.GetInstance().listSwitchEntity);
        Assert.True(log.Contains("Umeng start YOUR_UMENG_APP_KEY official")
            && EngineHost.AndroidCalls.Single(c => c.Method == "registerCallback").Args[0] is AndroidSDKListener);
    }

    /// <summary>
    /// Privacy opens when nothing is agreed (0) or when the stored version differs from the current
    /// one. With the same version, refusing (2) also keeps it closed.
    /// </summary>
    [Theory]
    [InlineData(0, null, true)]    // first run
    [InlineData(1, "1.0", false)]  // agreed with this version
    [InlineData(2, "1.0", false)]  // refused with this version
    [InlineData(1, "0.9", true)]   // agreed with an older version
    public void PrivacyOpensOnFirstRunOrNewVersion(int agree, string version, bool shown)
    {
        Kit.Boot(() =>
        {
            PlayerPrefs.SetInt("PRIVACY_AGREE", agree);
            if (version != null)
            {
                PlayerPrefs.SetString("VERSION_CODE", version);
            }
        });
        Assert.Equal(shown, IsOpen("PanelPrivacy"));
    }

    [Fact]
    public void AgreeingKeepsPrivacyClosedOnTheNextBootOfTheSameVersion()
    {
        Kit.Boot();
        // ClickAgree writes the agreement and the version; these values are copied into the second
        // boot's prefs.
        Kit.Open<UIPanelPrivacy>().ClickAgree();
        EngineHost.Tick();
        Assert.False(IsOpen("PanelPrivacy"));
        int agree = PlayerPrefs.GetInt("PRIVACY_AGREE");
        string version = PlayerPrefs.GetString("VERSION_CODE");

        Kit.Boot(() =>
        {
            PlayerPrefs.SetInt("PRIVACY_AGREE", agree);
            PlayerPrefs.SetString("VERSION_CODE", version);
        });
        Assert.True(IsOpen("PanelMain"));
        Assert.False(IsOpen("PanelPrivacy"));
    }

    // Back key
    [Fact]
    public void BackKeyOnMainOpensQuitDialogWhoseOkQuits()
    {
        Kit.Boot();
        // Boot opens the guide, so it is closed first to let the back key reach the main panel.
        Kit.Open<UIPanelGuide>().ClickClose();

        // The key press is handled on the next tick.
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Tick();

        UIMessage box = Kit.Open<UIMessage>();
        Assert.Equal("确定要退出游戏吗", box.textContent.text);
        box.ClickOK();
        Assert.True(EngineHost.QuitCalled);
    }

    [Fact]
    public void BackKeyClosesMessageBoxFirstThenTopPopupThenAsksAndCancelStays()
    {
        Kit.Boot();
        int result = -1;
        // The message box is opened on top of the guide that boot opened.
        UIMessage.Show("t", "c", r => result = r, true);

        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Tick();
        // Back on a message box cancels it and reports CANCEL to its callback.
        Assert.Equal(UIMessage.CANCEL, result);
        Assert.False(IsOpen("PanelMessage"));
        Assert.True(IsOpen("PanelGuide"));

        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Tick();
        Assert.False(IsOpen("PanelGuide"));
        Assert.False(IsOpen("PanelMessage"));
        Assert.True(IsOpen("PanelMain"));

        // With no popup left, back opens the quit dialog; its Cancel keeps the game running.
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Tick();
        Assert.True(IsOpen("PanelMessage"));
        Kit.Open<UIMessage>().ClickCancel();
        Assert.False(EngineHost.QuitCalled);
        Assert.True(IsOpen("PanelMain"));
    }

    // A second tap during the flight is ignored.
    [Fact]
    public void StartGameSpendsEnergyFliesIconThenLoadsCurrentLevel()
    {
        Kit.Boot();
        Scene.Prefab<UIPanelGame>("UI/PanelGame");
        Game16 prefab = Scene.Prefab<Game16>("Level/Game16");
        // The level prefab's two target objects get DropCom components before it is instantiated.
        prefab.objOK1.AddComponent<DropCom>();
        prefab.objOK2.AddComponent<DropCom>();
        // Level 3 is the level expected to load; its question text is checked after the flight.
        PlayerPrefs.SetInt("USER_LEVEL", 3);
        UIPanelMain main = Kit.Open<UIPanelMain>();

        main.ClickStartGame();
        EngineHost.Run(0.2f);
        main.ClickStartGame();

        // Only one unit of energy was spent. During the flight, two flying energy icons sit under
        // the main panel, not counting the energy button, and the game panel is not open yet.
        Assert.Equal(1, UserData.GetEnergy());
        Assert.Equal(2, main.transform.Cast<Transform>().Count(t => t.name.StartsWith("objEnergy") && !t.name.StartsWith("objEnergyBtn")));
        Assert.False(IsOpen("PanelGame"));

        EngineHost.Run(0.5f);

        UIPanelGame game = Kit.Open<UIPanelGame>();
        Assert.Equal("No.3", game.textLevel.text);
        Game16 level = game.transGameContent.GetComponentInChildren<Game16>();
        Assert.Equal("把图片拼完整", level.textQuestion.text);
        // After the flight, one such child remains.
        Assert.Equal(1, main.transform.Cast<Transform>().Count(t => t.name.StartsWith("objEnergy") && !t.name.StartsWith("objEnergyBtn")));
    }

    [Fact]
    public void StartGameWithoutEnergyOpensEnergyEmpty()
    {
        Kit.Boot();
        Scene.Prefab<UIPanelGame>("UI/PanelGame");
        Scene.Prefab<UIPanelEnergyEmpty>("UI/PanelEnergyEmpty");
        // With no energy, Start opens the energy-empty panel, does not load the game and does not
        // change energy.
        PlayerPrefs.SetInt("ENERGY", 0);

        Kit.Open<UIPanelMain>().ClickStartGame();
        EngineHost.Run(1f);

        Assert.True(IsOpen("PanelEnergyEmpty"));
        Assert.False(IsOpen("PanelGame"));
        Assert.Equal(0, UserData.GetEnergy());
    }

    [Fact]
    public void MainButtonsOpenTheirPanels()
    {
        Kit.Boot();
        Scene.Prefab<UIPanelDuiHuan>("UI/PanelDuiHuan");
        Scene.Prefab<UIPanelTiXian>("UI/PanelTiXian");
        Scene.Prefab<UIPanelSettings>("UI/PanelSettings");
        Scene.Prefab<UIPanelGrade>("UI/PanelGrade");
        Scene.Prefab<UIPanelSign>("UI/PanelSign");
        Scene.Prefab<UIPanelTask>("UI/PanelTask");
        Scene.Prefab<UIPanelShop>("UI/PanelShop");
        Scene.Prefab<UIPanelLevelSelect>("UI/PanelLevelSelect");
        UIPanelMain main = Kit.Open<UIPanelMain>();
        // Boot opens the guide, which is also one of the buttons under test, so it is closed first
        // so its check starts from closed.
        Kit.Open<UIPanelGuide>().ClickClose();
        var buttons = new (Action click, string panel)[]
        {
            (main.ClickDuiHuan, "PanelDuiHuan"), (main.ClickTiXian, "PanelTiXian"),
            (main.ClickSettings, "PanelSettings"), (main.ClickGrade, "PanelGrade"),
            (main.ClickGuide, "PanelGuide"), (main.ClickSign, "PanelSign"), (main.ClickTask, "PanelTask"),
            (main.ClickShop, "PanelShop"), (main.ClickPlay, "PanelLevelSelect"),
        };

        foreach (var (click, panel) in buttons)
        {
            Assert.False(IsOpen(panel), panel);
            click();
            EngineHost.Tick();
            Assert.True(IsOpen(panel), panel);
            // Each panel is closed again so the next button's check starts from a clean Canvas.
            UIManager.CloseUI(GameObject.Find("Canvas/" + panel));
        }
    }

    [Fact]
    public void DailyChestOpensTheWeightedPageInTheWebview()
    {
        Kit.Boot();
        // A weight result of 1 is a valid entry and opens a web view through
        // UtilSystem.startWebView.
        EngineHost.RegisterAndroid("com.config.WeightConfig", "getTypeByWeight", args => 1);

        Kit.Open<UIPanelMain>().ClickTodayBaoXiang();

        AndroidCall call = EngineHost.AndroidCalls.Single(c => c.Method == "startWebView");
        Assert.Equal("com.pelviza.utils.UtilSystem", call.ClassName);
        Assert.StartsWith("https://engine.lvehaisen.com/", (string)call.Args[0]);
    }

    [Fact]
    public void DailyChestWithoutAWeightedEntryShowsTheFailureHint()
    {
        Kit.Boot();
        // A weight result of 9 has no entry, so a failure hint is shown and no web view starts.
        EngineHost.RegisterAndroid("com.config.WeightConfig", "getTypeByWeight", args => 9);

        Kit.Open<UIPanelMain>().ClickTodayBaoXiang();

        Assert.Equal("获取宝箱失败，请稍后再试", Kit.Open<UIHintMessage>().textHint.text);
        Assert.DoesNotContain(EngineHost.AndroidCalls, c => c.Method == "startWebView");
    }

    [Fact]
    public void GameCenterButtonsCallJava()
    {
        Kit.Boot();
        UIPanelMain main = Kit.Open<UIPanelMain>();

        main.ClickStartCMGame();
        main.ClickStartLetoGame();

        Assert.Equal(new[] { "startCMGameActivity", "startLetoGameCenter" },
            EngineHost.AndroidCalls.Where(c => c.ClassName == "com.pelviza.utils.UtilSystem").Select(c => c.Method));
    }
}
