/*
 * Drives the game's secondary panels through their public click handlers and checks what they
 * show, store and send. Each test boots the game with Kit.Boot, or resets it with Kit.Reset, and
 * registers the prefabs it needs with Scene.Prefab. It then opens panels through the main panel or
 * UIManager and reaches the open instance with Kit.Open. EngineHost.Tick and EngineHost.Run
 * advance frames and time so deferred work such as fading hints, countdowns and delayed level
 * starts takes effect. EngineHost.AndroidCalls records the native calls the panels make, and the
 * Android helper filters those calls by method name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Withdraw, address, settings, guide, official account, red-bag hints, webview.</summary>
public class ScreenTests
{
    /// <summary>
    /// Tint expected on the unselected payment icon; Assert.Equal compares it by value, so all four
    /// components must match what the panel sets.
    /// </summary>
    static readonly Color Grey = new Color(0.4f, 0.4f, 0.4f, 1);

    // n children with component T under parent (what the prefab's designer adds)
    static T[] Children<T>(Component parent, int n) where T : Component
    {
        // Returns the T components in creation order, so index i of the array is the child named
        // parent.name + i and is also child i of the parent.
        return Enumerable.Range(0, n).Select(i =>
        {
            var go = new GameObject(parent.name + i);
            // worldPositionStays false keeps the child at the parent's local origin instead of
            // converting its world position.
            go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }).ToArray();
    }

    static List<string> Android(string method)
    {
        // Keeps only the calls to one method, in call order, and joins each call's arguments with
        // '|'; a SendEvent call with "EVENT_WX_LOGIN_INFO" and "{}" becomes
        // "EVENT_WX_LOGIN_INFO|{}".
        return EngineHost.AndroidCalls.Where(c => c.Method == method).Select(c => string.Join("|", c.Args)).ToList();
    }

    // Withdraw
    [Fact]
    public void Withdraw_ShowsMoney_SelectsAmountAndPayment_Explains()
    {
        Kit.Boot();
        var prefab = Scene.Prefab<UIPanelTiXian>("UI/PanelTiXian");
        // Three amount images plus two distinct sprites let the test read the selection by sprite
        // identity.
        prefab.imageMoneyArray = Children<Image>(prefab, 3);
        prefab.spriteSelected = new Sprite();
        prefab.spriteUnSelected = new Sprite();
        // 188 stored units are expected to show as "1.88", so the panel prints the total divided
        // by 100 with two decimals.
        UserData.AddTotalCash(188);

        UIPanelMain.Instance.ClickTiXian();
        // One frame lets the panel opened by ClickTiXian run its start-up before its texts are
        // read.
        EngineHost.Tick();
        var panel = Kit.Open<UIPanelTiXian>();
        Assert.Equal("1.88", panel.textMoney.text);
        // Opening selects the first amount by default.
        Assert.Equal(new[] { true, false, false }, panel.imageMoneyArray.Select(i => i.sprite == panel.spriteSelected));

        panel.ClickMoney(2);
        Assert.Equal(new[] { false, false, true }, panel.imageMoneyArray.Select(i => i.sprite == panel.spriteSelected));
        panel.ClickWeChat();
        // Choosing a payment method whitens its icon and greys the other one; the second method's
        // label fades to alpha 160/255, about 0.627, until that method is chosen.
        Assert.Equal((Color.white, Grey), (panel.imageWeChatIcon.color, panel.imageAliPayIcon.color));
        Assert.Equal(160f / 255f, panel.textAliPay.color.a);
        panel.ClickAliPay();
        Assert.Equal((Color.white, Grey), (panel.imageAliPayIcon.color, panel.imageWeChatIcon.color));
        Assert.Equal(Color.black, panel.textAliPay.color);

        // The explanation opens as a message with its cancel button hidden, so OK is its only
        // exit.
        panel.ClickTiXianShuoMing();
        var msg = Kit.Open<UIMessage>();
        Assert.Equal("提现说明", msg.textTitle.text);
        Assert.StartsWith("1.小额提现实时到账", msg.textContent.text);
        Assert.False(msg.objCancel.activeSelf);
        msg.ClickOK();

        // At this balance the withdraw request does not go through; a hint message is shown
        // instead.
        panel.ClickTiXianMoney();
        Assert.Equal("赶快去答题赚现金", Kit.Open<UIHintMessage>().textHint.text);

        panel.ClickBack();
        Assert.False(panel.gameObject.activeSelf);
        // Reopening resets the selection to the first amount, even though index 2 was chosen
        // before closing.
        UIPanelMain.Instance.ClickTiXian();
        Assert.Equal(panel.spriteSelected, panel.imageMoneyArray[0].sprite);
    }

    // Address
    [Fact]
    public void Address_EditedFromShopDetail_PassesItsAddressCheck()
    {
        Kit.Boot();
        Scene.Prefab<UIPanelDuiHuanDetail>("UI/PanelDuiHuanDetail");
        Scene.Prefab<UIPanelAddress>("UI/PanelAddress");
        var detail = UIManager.OpenUI("PanelDuiHuanDetail").GetComponent<UIPanelDuiHuanDetail>();
        detail.SetShopItem(new ShopItem { id = 1, name = "杯子", price = 0, coverUrlBig = "http://api.torrarix.com/dratevel/img/1_big.png" });
        EngineHost.Tick();

        // With no saved address, the exchange stops at the address hint and opens no confirm
        // dialog.
        detail.ClickDuiHuan();
        Assert.Equal("请完善地址信息", Kit.Open<UIHintMessage>().textHint.text);
        Assert.Null(Kit.Open<UIMessage>());

        detail.ClickEditAddress();
        var address = Kit.Open<UIPanelAddress>();
        // The address fields start empty when nothing has been saved.
        Assert.Equal("", address.inputName.text);
        address.inputName.text = "张三";
        address.inputPhone.text = "13800000000";
        address.inputAddress.text = "北京市1号";
        address.ClickSave();
        // A frame passes so the save can close its panel and refresh the detail's order text.
        EngineHost.Tick();

        Assert.False(address.gameObject.activeSelf);
        // The order info joins receiver, phone and address on three lines separated by '\n'.
        Assert.Equal("收货人:张三\n手机号码:13800000000\n邮寄地址:北京市1号", detail.textOrderInfo.text);
        detail.ClickDuiHuan();
        Assert.Equal("确认提交", Kit.Open<UIMessage>().textContent.text);
        // Reopening the editor fills it from the saved values.
        detail.ClickEditAddress();
        Assert.Equal(("张三", "13800000000", "北京市1号"), (address.inputName.text, address.inputPhone.text, address.inputAddress.text));
    }

    // Settings
    [Fact]
    public void Settings_TogglesAreSavedShownAndAppliedToThePlayers()
    {
        Kit.Boot();
        Scene.Prefab<UIPanelSettings>("UI/PanelSettings");
        UIPanelMain.Instance.ClickSettings();
        EngineHost.Tick();
        var panel = Kit.Open<UIPanelSettings>();
        // All three switches start in the on state after boot.
        Assert.True(panel.objSoundOn.activeSelf && panel.objMusicOn.activeSelf && panel.objShockOn.activeSelf);
        AudioSource sound = SoundBase.Instance.GetComponent<AudioSource>(), music = SoundBG.Instance.GetComponent<AudioSource>();
        // Both players are started first so that switching them off can be seen to stop playback.
        SoundBase.Instance.PlaySound(new AudioClip());
        SoundBG.Instance.PlaySound(new AudioClip());
        Assert.True(sound.isPlaying && music.isPlaying);

        panel.ClickSound(false);
        panel.ClickMusic(false);
        panel.ClickShock(false);
        // Each switch is stored as 0 or 1 under its own PlayerPrefs key.
        Assert.Equal((0, 0, 0), (PlayerPrefs.GetInt("SOUND_SWITCH"), PlayerPrefs.GetInt("MUSIC_SWITCH"), PlayerPrefs.GetInt("SHOCK")));
        Assert.True(panel.objSoundOff.activeSelf && panel.objMusicOff.activeSelf && panel.objShockOff.activeSelf);
        Assert.False(panel.objSoundOn.activeSelf || panel.objMusicOn.activeSelf || panel.objShockOn.activeSelf);
        Assert.False(sound.isPlaying || music.isPlaying);
        // With sound off, a new effect is not started at all.
        SoundBase.Instance.PlaySound(new AudioClip());
        Assert.False(sound.isPlaying);

        // Turning music back on restarts the background player and stores 1; sound stays off.
        panel.ClickMusic(true);
        Assert.True(music.isPlaying && panel.objMusicOn.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("MUSIC_SWITCH"));
    }

    [Fact]
    public void Settings_TermsPrivacyShareRateFeedback()
    {
        Kit.Boot();
        Scene.Prefab<UIPanelSettings>("UI/PanelSettings");
        UIPanelMain.Instance.ClickSettings();
        EngineHost.Tick();
        var panel = Kit.Open<UIPanelSettings>();
        // Calls recorded during boot are dropped so only these clicks are compared.
        EngineHost.AndroidCalls.Clear();

        panel.ClickTerms();
        panel.ClickPrivacy();
        panel.ClickShare();
        // Terms and privacy each open a web view, in click order; share sends its text through a
        // separate share call.
        Assert.Equal(new[] { "https://www.idiom-docs.example/doc/agreement.html", "https://www.idiom-docs.example/doc/privacy.html" }, Android("startWebView"));
        Assert.Equal(new[] { "快来一起玩" }, Android("share"));
        panel.ClickRate();
        Assert.Equal("敬请期待", Kit.Open<UIHintMessage>().textHint.text);
        // After 2.1 seconds the hint has gone, so a second hint can be told apart from the first.
        EngineHost.Run(2.1f);
        Assert.Null(Kit.Open<UIHintMessage>());
        panel.ClickFanKui();
        Assert.Equal("敬请期待", Kit.Open<UIHintMessage>().textHint.text);
    }

    [Fact]
    public void Settings_WeChatLoginInfoFillsAndSavesTheUser()
    {
        Kit.Boot();
        Scene.Prefab<UIPanelSettings>("UI/PanelSettings");
        UIPanelMain.Instance.ClickSettings();
        EngineHost.Tick();
        EngineHost.AndroidCalls.Clear();

        Kit.Open<UIPanelSettings>().ClickLoginWeiXin();
        // The login request is an event with an empty JSON object; its answer arrives later
        // through the message dispatcher.
        Assert.Equal(new[] { "EVENT_WX_LOGIN_INFO|{}" }, Android("SendEvent"));
        // Java answers with the WeChat user
        MessageDispatcher.SendMessageData(Events.EVENT_WX_LOGIN_INFO, "{\"openid\":\"o42\",\"nickname\":\"小明\",\"headimgurl\":\"http://x.example/h.png\"}");

        var user = UserInfoEntity.GetInstance();
        // The openid fills both openId and userId.
        Assert.Equal(("o42", "o42", "小明", "http://x.example/h.png"), (user.openId, user.userId, user.nickName, user.headUrl));
        Assert.Equal("o42", PlayerPrefs.GetString("USER_ID"));
        // Reading back from local storage proves the user was persisted, not only held in memory.
        UserInfoEntity.LoadFromLocal();
        Assert.Equal("小明", UserInfoEntity.GetInstance().nickName);
    }

    // Guide
    [Fact]
    public void Guide_FourPagesWrapAround_ClosingMarksItSeen_ShownOnce()
    {
        // The prefab is registered inside the boot callback so it exists before the main panel's
        // first state check, which is what opens the guide.
        Kit.Boot(() =>
        {
            var prefab = Scene.Prefab<UIPanelGuide>("UI/PanelGuide");
            // Four pages: question tips, answer tips and dots each get four children, indexed by
            // page.
            Children<Image>(prefab.rootQuestionTips, 4);
            Children<Image>(prefab.rootAnswerTips, 4);
            Children<Image>(prefab.rootDot, 4);
        });

        // PanelMain's CheckState opened it on the first run
        var guide = Kit.Open<UIPanelGuide>();
        // Active flags of the four question tips, in page order.
        bool[] Shown() => Enumerable.Range(0, 4).Select(i => guide.rootQuestionTips.GetChild(i).gameObject.activeSelf).ToArray();
        Assert.Equal(new[] { true, false, false, false }, Shown());
        Assert.True(guide.rootAnswerTips.GetChild(0).gameObject.activeSelf);
        // The current page's dot takes the highlight colour and the other dots take the grey one.
        Assert.Equal(ColorUtil.HexToColor("F8A77BFF"), guide.rootDot.GetChild(0).GetComponent<Image>().color);
        Assert.Equal(ColorUtil.HexToColor("D9D9D9FF"), guide.rootDot.GetChild(1).GetComponent<Image>().color);

        // Left from page 0 wraps to page 3 and hides page 0's answer tip.
        guide.ClickLeft();
        Assert.Equal(new[] { false, false, false, true }, Shown());
        Assert.False(guide.rootAnswerTips.GetChild(0).gameObject.activeSelf);
        // Two steps right go from 3 to 0 and then to 1.
        guide.ClickRight();
        guide.ClickRight();
        Assert.Equal(new[] { false, true, false, false }, Shown());

        // Closing stores GUIDE_SHOW = 1, after which CheckState no longer opens the guide;
        // ClickGuide still opens it, starting at page 0.
        guide.ClickClose();
        Assert.False(guide.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("GUIDE_SHOW"));
        UIPanelMain.Instance.CheckState();
        Assert.Null(Kit.Open<UIPanelGuide>());
        UIPanelMain.Instance.ClickGuide();
        Assert.Equal(new[] { true, false, false, false }, Shown());
    }

    [Fact]
    public void Guide_NotOfferedWithoutItsPrefab()
    {
        // After a reset without boot the guide prefab is not registered, and the check reports
        // false.
        Kit.Reset();
        Assert.False(UIPanelGuide.CheckShowGuide());
    }

    // Official account
    [Fact]
    public void OfficialAccount_AttentionCopiesOpensWeChatAndIsRemembered()
    {
        Kit.Boot();
        // The text set on the prefab is what the copy button sends.
        Scene.Prefab<UIPanelGongZhongHao>("UI/PanelGongZhongHao").textContent.text = "公众号：脑洞";
        var panel = UIManager.OpenUI("PanelGongZhongHao").GetComponent<UIPanelGongZhongHao>();
        EngineHost.AndroidCalls.Clear();

        panel.ClickCopy();
        Assert.Equal(new[] { "公众号：脑洞" }, Android("copyText"));
        EngineHost.AndroidCalls.Clear();
        panel.ClickAttention();
        // Attention copies the text first, then sends the open-app event, stores the flag and
        // closes the panel.
        Assert.Equal(new[] { "copyText", "SendEvent" }, EngineHost.AndroidCalls.Select(c => c.Method));
        Assert.Equal(new[] { "EVENT_WX_APP_OPEN|{}" }, Android("SendEvent"));
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsConst.ATTENTION_GZH));
        Assert.False(panel.gameObject.activeSelf);
    }

    // Red-bag hints
    [Theory]
    [InlineData(23, "<color=yellow>现金</color> 3/10", 0.3f, "还有7关可领取现金", "再玩<color=yellow>7关</color>奖励现金红包")]
    [InlineData(30, "<color=yellow>现金</color> 0/10", 0f, "<color=yellow>玩完这关奖励现金红包</color>", "<color=yellow>玩完这关奖励现金红包</color>")]
    public void RedBag_HintTextsFollowTheTenLevelCycle(int level, string hint, float fill, string panelText, string bannerText)
    {
        // Level 23 is 3 levels into its cycle of 10, so the cycle reads 3/10 with fill 0.3 and 10
        // - 3 = 7 levels remain; level 30 reads 0/10 with fill 0, and both texts switch to the
        // finish-this-level wording.
        Kit.Boot();
        var redbag = Scene.Prefab<UIPanelRedbag>("UI/PanelRedbag");
        // The red-bag hint and the banner are placed as children of the panels that host them.
        Scene.Wire(Children<RedBagHint>(redbag, 1)[0], 1);
        Scene.Wire(Children<UIBannerRedbagHint>(Scene.Prefab<UIPanelEnergyEmpty>("UI/PanelEnergyEmpty"), 1)[0], 1);
        UserData.SetCurrentLevel(level);
        ProgressTests.SetRelease(true); // the banner shows (and updates) only outside debug

        UIManager.OpenUI("PanelRedbag");
        UIManager.OpenUI("PanelEnergyEmpty");
        // One frame lets both panels build their texts from the current level.
        EngineHost.Tick();

        var bag = Kit.Open<RedBagHint>();
        Assert.Equal((hint, fill), (bag.hintText.text, bag.imageCycle.fillAmount));
        Assert.Equal(panelText, Kit.Open<UIPanelRedbag>().textHint.text);
        Assert.Equal(bannerText, Kit.Open<UIBannerRedbagHint>().textHint.text);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void RedBagBanner_CountsDownTenSecondsThenCloses(bool release)
    {
        Kit.Boot();
        // The banner lives inside the energy-empty panel, which is where the countdown runs.
        Scene.Wire(Children<UIBannerRedbagHint>(Scene.Prefab<UIPanelEnergyEmpty>("UI/PanelEnergyEmpty"), 1)[0], 1);
        ProgressTests.SetRelease(release);
        // Boot leaves 2 energy (the level-start tests below read 2 before the deduction), so
        // removing 2 makes starting a game open the energy-empty panel.
        UserData.RemoveEnergy(2);

        UIPanelMain.Instance.ClickStartGame();
        var banner = Kit.Open<UIPanelEnergyEmpty>().GetComponentInChildren<UIBannerRedbagHint>(true);
        // The banner is visible only in release mode.
        Assert.Equal(release, banner.gameObject.activeSelf);
        // Timeline: 0.5 s shows 10, 6.5 s shows 4, and 10.1 s shows 0 with the banner hidden in
        // both modes; this matches 10 minus the whole seconds elapsed.
        EngineHost.Run(0.5f);
        Assert.Equal("10秒", banner.textTimeSeconds.text);
        EngineHost.Run(6f);
        Assert.Equal("4秒", banner.textTimeSeconds.text);
        Assert.Equal(release, banner.gameObject.activeSelf);
        EngineHost.Run(3.6f);
        Assert.Equal("0秒", banner.textTimeSeconds.text);
        Assert.False(banner.gameObject.activeSelf);
    }

    /// <summary>
    /// Prefabs needed to start a level and to open the withdraw and energy-empty panels.
    /// </summary>
    static void GamePrefabs()
    {
        Scene.Prefab<UIPanelGame>("UI/PanelGame");
        Scene.Prefab<Game5>("Level/Game5");
        Scene.Prefab<UIPanelTiXian>("UI/PanelTiXian");
        Scene.Prefab<UIPanelEnergyEmpty>("UI/PanelEnergyEmpty");
    }

    [Fact]
    public void Redbag_WithdrawOpensPanel_StartGameClosesAndStartsTheLevel()
    {
        Kit.Boot();
        GamePrefabs();
        Scene.Prefab<UIPanelRedbag>("UI/PanelRedbag");
        var panel = UIManager.OpenUI("PanelRedbag").GetComponent<UIPanelRedbag>();

        panel.ClickTiXian();
        Assert.NotNull(Kit.Open<UIPanelTiXian>());
        // Start game closes the panel at once but takes energy later: still 2 right after the
        // click, 1 by 0.25 s, and the level panel shows level 1 by 0.85 s.
        panel.ClickStartGame();
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal(2, UserData.GetEnergy());
        EngineHost.Run(0.25f);
        Assert.Equal(1, UserData.GetEnergy());
        EngineHost.Run(0.6f);
        Assert.Equal("No.1", Kit.Open<UIPanelGame>().textLevel.text);
        Assert.NotNull(Kit.Open<Game5>());
    }

    [Fact]
    public void HintUpgrade_StartGameOpensTheGame_OrEnergyEmptyWithoutEnergy()
    {
        Kit.Boot();
        GamePrefabs();
        Scene.Prefab<UIPanelHintUpgrade>("UI/PanelHintUpgrade");
        var panel = UIManager.OpenUI("PanelHintUpgrade").GetComponent<UIPanelHintUpgrade>();

        // The game panel opens immediately and the energy is taken within 1.1 s.
        panel.ClickStartGame();
        Assert.NotNull(Kit.Open<UIPanelGame>());
        Assert.Equal(2, UserData.GetEnergy());
        EngineHost.Run(1.1f);
        Assert.Equal(1, UserData.GetEnergy());
        Assert.Equal("No.1", Kit.Open<UIPanelGame>().textLevel.text);

        // With the last energy removed, start game opens the energy-empty panel instead of the
        // game.
        UserData.RemoveEnergy(1);
        panel = UIManager.OpenUI("PanelHintUpgrade").GetComponent<UIPanelHintUpgrade>();
        panel.ClickStartGame();
        Assert.NotNull(Kit.Open<UIPanelEnergyEmpty>());
        panel.ClickClose();
        Assert.False(panel.gameObject.activeSelf);
    }

    // Webview
    [Fact]
    public void Webview_OpenUIStartsTheJavaWebView()
    {
        Kit.Reset();
        // With no boot, openUI returns null and asks the native side to open the URL, which is the
        // only call recorded since the reset.
        Assert.Null(UIPanelWebview.openUI("https://h5.example/box", "每日宝箱"));
        Assert.Equal("com.pelviza.utils.UtilSystem", EngineHost.AndroidCalls.Single().ClassName);
        Assert.Equal(new[] { "https://h5.example/box" }, Android("startWebView"));
    }

    [Fact]
    public void Webview_PanelLoadsAndShowsItsPage_CloseDestroysIt()
    {
        Kit.Boot();
        Scene.Prefab<UIPanelWebview>("UI/PanelWebview");
        var panel = UIManager.OpenUI("PanelWebview").GetComponent<UIPanelWebview>();
        panel.url = "https://h5.example/page";
        // The URL is set after opening, so a frame must pass before the page is loaded and shown.
        EngineHost.Tick();

        UniWebView web = panel.mUniWebView;
        Assert.Equal(("https://h5.example/page", true), (web.Url, web.IsShown));
        panel.ClickClose();
        // Unity's overloaded == makes destroyed objects compare equal to null, which is how the
        // destroyed panel and web view are detected.
        Assert.True(panel == null && web == null);
        Assert.Null(Kit.Open<UIPanelWebview>());
    }
}
