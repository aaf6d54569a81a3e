/*
 * Exercises the game's progress features: the privacy panel and login result, energy gains and
 * limits, the score panel after a correct answer in each edition, the grade and level-select
 * screens, and the seven-day sign-in task. Each test boots through Kit.Boot with an optional setup
 * callback that registers prefabs, seeds PlayerPrefs, picks an identifier or creates a user on
 * Kit.Server(). It then clicks panel buttons and advances time with EngineHost.Tick, Run or
 * RunUntil. Finally it asserts on PlayerPrefs keys, text fields and which panels are open. Child
 * and SetRelease let a test add wired components under a prefab and change the release flag after
 * boot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Privacy, energy, correct panel, editions, grades, level select, seven-day task.</summary>
public class ProgressTests
{
    /// <summary>
    /// Identifiers passed to EngineHost.SetIdentifier to pick an edition; the tests show each one
    /// opening different privacy pages, and ShenTong playing no video in release.
    /// </summary>
    const string ZhuangYuan = "com.pelviza.idiom.zhuangyuan";
    const string ShenTong = "com.pelviza.idiom.xiaoshentong";
    const string Crazy = "com.pelviza.idiom.crazy";

    /// <summary>
    /// Passes the optional setup action to Kit.Boot, then returns the open UIPanelMain so tests can
    /// press its buttons.
    /// </summary>
    static UIPanelMain Boot(Action before = null)
    {
        Kit.Boot(before);
        return Kit.Open<UIPanelMain>();
    }

    // The build's "release" flag, set in Config's loaded dictionary (src/Resources/Config.json has false).
    internal static void SetRelease(bool release)
    {
        // Reads Config's private static configDict by reflection and casts it to
        // Dictionary<string, object>. Tests call this after Boot, so the assigned value replaces
        // the one loaded from Config.json.
        var dict = (Dictionary<string, object>)typeof(Config).GetField("configDict", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        dict["release"] = release;
    }

    static T Child<T>(Component parent, string name) where T : Component
    {
        // The new object is parented with worldPositionStays false, so it keeps local coordinates
        // under the prefab. It is wired through Scene.Wire like the prefab's own components, so
        // tests can inject KeyAmount, LevelHeroComponent, grid items and sign items.
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        T com = go.AddComponent<T>();
        Scene.Wire(com, 1);
        return com;
    }

    /// <summary>
    /// Defaults to -1 so an unset ENERGY key can be told apart from zero energy.
    /// </summary>
    static int Energy => PlayerPrefs.GetInt("ENERGY", -1);

    // ---- privacy ----

    [Fact]
    public void Privacy_WxLoginResult_LogsInAgreesOpensCashRewardOnceAndQueriesBalance()
    {
        User user = null;
        Boot(() =>
        {
            // The cash reward prefab is registered so the login flow can open it; the final
            // assertion counts its instances under Canvas.
            EngineHost.RegisterPrefab("UI/PanelCashReward", new GameObject("PanelCashReward"));
            user = Kit.Server().Login("wx-code");
            user.cashBalance = 188;
            user.pointBalance = 1160;
        });
        SetRelease(true);
        Assert.NotNull(Kit.Open<UIPanelPrivacy>());

        // A success result whose code matches the one the server user logged in with.
        MessageDispatcher.SendMessageData(Events.EVENT_WX_LOGIN, "{\"errCode\":0,\"code\":\"wx-code\"}");
        // RunUntil polls until the agreement is stored, and the extra 0.2 seconds let the panel
        // close and the hint appear before the checks.
        Assert.True(EngineHost.RunUntil(() => PlayerPrefs.GetInt("PRIVACY_AGREE", 0) == 1));
        EngineHost.Run(0.2f);

        Assert.Null(Kit.Open<UIPanelPrivacy>());
        Assert.Equal("1.0", PlayerPrefs.GetString("VERSION_CODE"));
        Assert.Equal(user.userId, PlayerPrefs.GetString("USER_ID"));
        Assert.Equal("登录成功", Kit.Open<UIHintMessage>().textHint.text);
        Assert.Equal(1, PlayerPrefs.GetInt("FIRST_LOGIN"));
        // The balances arrive later than the agreement; the null-conditional covers the time
        // before UserInfoEntity has an instance.
        Assert.True(EngineHost.RunUntil(() => UserInfoEntity.GetInstance()?.pointBalance == 1160));
        Assert.Equal(188, UserInfoEntity.GetInstance().cashBalance);

        // A second login result (privacy asked again) does not open the cash reward again.
        UIManager.OpenUIPrefab("PanelPrivacy", true);
        EngineHost.Run(0.1f);
        MessageDispatcher.SendMessageData(Events.EVENT_WX_LOGIN, "{\"errCode\":0,\"code\":\"wx-code\"}");
        Assert.True(EngineHost.RunUntil(() => Kit.Open<UIPanelPrivacy>() == null));
        var canvas = GameObject.Find("Canvas").transform;
        // Exactly one child whose name starts with PanelCashReward shows that the second login
        // opened no second copy.
        Assert.Equal(1, Enumerable.Range(0, canvas.childCount).Count(i => canvas.GetChild(i).name.StartsWith("PanelCashReward")));
    }

    [Fact]
    public void Privacy_WxLoginFailure_KeepsPanelOpen()
    {
        Boot();
        // errCode -2 is a failed result: the panel stays, PRIVACY_AGREE is never written and the
        // server creates no user.
        MessageDispatcher.SendMessageData(Events.EVENT_WX_LOGIN, "{\"errCode\":-2}");
        EngineHost.Run(0.5f);
        Assert.NotNull(Kit.Open<UIPanelPrivacy>());
        Assert.False(PlayerPrefs.HasKey("PRIVACY_AGREE"));
        Assert.Empty(Kit.Server().users);
    }

    /// <summary>
    /// Agree stores 1 and disagree stores 2; both close the panel and record version "1.0".
    /// </summary>
    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 2)]
    public void Privacy_AgreeOrDisagree_StoresChoiceWithVersion(bool agree, int stored)
    {
        Boot();
        var privacy = Kit.Open<UIPanelPrivacy>();
        if (agree) privacy.ClickAgree(); else privacy.ClickDisAgree();
        EngineHost.Tick();

        Assert.Null(Kit.Open<UIPanelPrivacy>());
        Assert.Equal(stored, PlayerPrefs.GetInt("PRIVACY_AGREE"));
        Assert.Equal("1.0", PlayerPrefs.GetString("VERSION_CODE"));
    }

    // The privacy and agreement buttons open the edition's page through Java.
    [Theory]
    [InlineData(ZhuangYuan, "http://static.idiom-cdn.example/cyxzy/privacy_cyxzy.html", "http://static.idiom-cdn.example/cyxzy/agreement_cyxzy.html")]
    [InlineData(Crazy, "https://www.idiom-docs.example/doc/privacy_crazy.html", "https://www.idiom-docs.example/doc/agreement_crazy.html")]
    [InlineData(ShenTong, "https://www.idiom-docs.example/doc/privacy.html", "https://www.idiom-docs.example/doc/agreement.html")]
    public void Privacy_PageButtons_OpenTheEditionsPages(string identifier, string privacyUrl, string agreementUrl)
    {
        Boot(() => EngineHost.SetIdentifier(identifier));
        var privacy = Kit.Open<UIPanelPrivacy>();
        // Cleared so only the calls made by the two clicks below are checked.
        EngineHost.AndroidCalls.Clear();

        privacy.ClickPrivacy();
        privacy.ClickAgreement();

        // Keeps only startWebView calls on UtilSystem and takes their first argument. The expected
        // order, privacy then agreement, follows the click order.
        var pages = EngineHost.AndroidCalls.Where(c => c.ClassName == "com.pelviza.utils.UtilSystem" && c.Method == "startWebView")
            .Select(c => (string)c.Args[0]).ToArray();
        Assert.Equal(new[] { privacyUrl, agreementUrl }, pages);
    }

    // ---- energy ----

    [Fact]
    public void EnergyEmpty_Video_AddsTwoAfterTheScaleAnimation_KeyAmountFollows()
    {
        // Starting with zero energy makes ClickStartGame open the empty-energy panel instead of a
        // level.
        var main = Boot(() =>
        {
            PlayerPrefs.SetInt("ENERGY", 0);
            Child<KeyAmount>(Scene.Prefab<UIPanelMain>("UI/PanelMain"), "KeyAmount");
            Scene.Prefab<UIPanelEnergyEmpty>("UI/PanelEnergyEmpty");
        });
        var shownKey = main.GetComponentInChildren<KeyAmount>();
        Assert.Equal("0", shownKey.textKeyAmount.text);

        main.ClickStartGame();
        var empty = Kit.Open<UIPanelEnergyEmpty>();
        EngineHost.Tick();
        Assert.Equal("+2", empty.textEnergyCount.text);

        empty.ClickGetEnergy();
        // Timeline: at 0.2 s the icon is still scaled above 1.5 and energy is still 0, so the
        // reward waits for the animation. By 0.6 s energy is 2 and the panel is closed. The
        // KeyAmount label only reads "2" after another 0.6 s.
        EngineHost.Run(0.2f);
        Assert.Equal(0, Energy);
        Assert.True(empty.objEnergy.transform.localScale.x > 1.5f);
        EngineHost.Run(0.4f);
        Assert.Equal(2, Energy);
        Assert.Null(Kit.Open<UIPanelEnergyEmpty>());
        EngineHost.Run(0.6f);
        Assert.Equal("2", shownKey.textKeyAmount.text);
    }

    [Fact]
    public void Shop_Video_AddsTheHintCount()
    {
        // With zero energy, pressing hint in level 1 opens the shop offering "+ 1". Its video adds
        // one energy and closes the shop within one tick.
        Boot(() =>
        {
            PlayerPrefs.SetInt("ENERGY", 0);
            Scene.Prefab<UIPanelGame>("UI/PanelGame");
            Scene.Prefab<Game5>("Level/Game5");
            Scene.Prefab<UIPanelShop>("UI/PanelShop");
        });
        GameManager.Instance.LoadLevel(1);
        EngineHost.Tick();

        Kit.Open<UIPanelGame>().ClickHint();
        var shop = Kit.Open<UIPanelShop>();
        Assert.Equal("+ 1", shop.textAmount.text);
        shop.ClickWatchVideo();
        EngineHost.Tick();

        Assert.Equal(1, Energy);
        Assert.Null(Kit.Open<UIPanelShop>());
    }

    [Fact]
    public void Energy_DefaultsToTwo_ClampsTo0And99_CapClearsRestoreTime()
    {
        // After Reset no ENERGY key exists, so GetEnergy returns the default 2.
        Kit.Reset();
        Assert.Equal(2, UserData.GetEnergy());
        UserData.SetLastRestoreTime(1000f);

        // 2 + 96 = 98 is below the cap, so the restore time set above is kept.
        UserData.AddEnergy(96);
        Assert.Equal(98, Energy);
        Assert.True(PlayerPrefs.HasKey("LAST_ENERGY_TIME"));
        // 98 + 5 = 103 is clamped to 99, and reaching the cap deletes LAST_ENERGY_TIME.
        UserData.AddEnergy(5);
        Assert.Equal(99, Energy);
        Assert.False(PlayerPrefs.HasKey("LAST_ENERGY_TIME"));
        Assert.True(UserData.IsFullEnergy());

        // 99 - 150 clamps to 0, and adding -3 at 0 also stays 0.
        UserData.RemoveEnergy(150);
        Assert.Equal(0, Energy);
        UserData.AddEnergy(-3);
        Assert.Equal(0, Energy);
    }

    // ---- correct panel, editions ----

    static UIPanelCorrect OpenCorrect()
    {
        // Opens the panel by name and ticks one frame so it exists before being looked up.
        UIManager.OpenUI("PanelCorrect");
        EngineHost.Tick();
        return Kit.Open<UIPanelCorrect>();
    }

    /// <summary>
    /// Both prefabs are needed because Continue and Double open the add-animation panel.
    /// </summary>
    static void CorrectPrefabs()
    {
        Scene.Prefab<UIPanelCorrect>("UI/PanelCorrect");
        Scene.Prefab<UIPanelAddAnimation>("UI/PanelAddAnimation");
    }

    [Fact]
    public void Correct_Continue_AddsTheRandomScore_AddAnimationCountsItUp()
    {
        Boot(() => { CorrectPrefabs(); PlayerPrefs.SetInt("TOTAL_SCORE", 100); });
        var correct = OpenCorrect();
        int score = int.Parse(correct.scoreText.text);
        // The offered score is random; the assertion only fixes it between 200 and 799.
        Assert.InRange(score, 200, 799);

        correct.ClickContiune();
        var anim = Kit.Open<UIPanelAddAnimation>();
        Assert.Null(Kit.Open<UIPanelCorrect>());
        // Continue adds the score to TOTAL_SCORE and also records it as LEVEL_SCORE_1. Without a
        // logged-in user the cash text is "0.00".
        Assert.Equal(100 + score, PlayerPrefs.GetInt("TOTAL_SCORE"));
        Assert.Equal(score, PlayerPrefs.GetInt("LEVEL_SCORE_1"));
        Assert.Equal("0.00", anim.textCash.text);
        EngineHost.Run(0.5f);
        // Halfway through, the counter sits strictly between the old and new totals. For example,
        // a score of 300 gives a value from 101 to 399.
        Assert.InRange(int.Parse(anim.textScore.text), 101, 99 + score);

        // At 1.1 s in total the counter shows the final total (400 in the example) and the panel
        // has closed.
        EngineHost.Run(0.6f);
        Assert.Equal((100 + score).ToString(), anim.textScore.text);
        Assert.Null(Kit.Open<UIPanelAddAnimation>());
    }

    // Debug build: reward at once; release: the ByteDance video (MyByteCode) plays to completion
    // first; ShenTong shows no ads even in release.
    [Theory]
    [InlineData(false, "com.example.game", false)]
    [InlineData(true, "com.example.game", true)]
    [InlineData(true, ShenTong, false)]
    public void Correct_DoubleByVideo_AddsTheScoreTwice(bool release, string identifier, bool videoPlayed)
    {
        Boot(() => { CorrectPrefabs(); EngineHost.SetIdentifier(identifier); });
        SetRelease(release);
        // Stubs the Android weight lookup to return ADManager.TYPE_CSJ, the ad type whose
        // completion event is observed below.
        EngineHost.RegisterAndroid("com.config.WeightConfig", "getGGKADTYPEByWeight", _ => ADManager.TYPE_CSJ);
        int scoreWhenVideoDone = -1;
        // Snapshots TOTAL_SCORE when the video completes; -1 means it never completed. In a
        // release build with a video, the snapshot of 0 proves the score is added only after the
        // video.
        MyByteCode.GetInstance().OnAdCompleted += (s, e) => scoreWhenVideoDone = PlayerPrefs.GetInt("TOTAL_SCORE", 0);
        var correct = OpenCorrect();
        int score = int.Parse(correct.scoreText.text);

        correct.ClickDouble();
        EngineHost.Run(1.1f);

        Assert.Equal(videoPlayed ? 0 : -1, scoreWhenVideoDone);
        // TOTAL_SCORE starts empty here, so doubling a score of 350 leaves 700 in both the total
        // and the level score.
        Assert.Equal(2 * score, PlayerPrefs.GetInt("TOTAL_SCORE"));
        Assert.Equal(2 * score, PlayerPrefs.GetInt("LEVEL_SCORE_1"));
        // Passing true includes inactive children, so the animation panel is still found after it
        // has hidden itself.
        Assert.Equal((2 * score).ToString(), GameObject.Find("Canvas").GetComponentsInChildren<UIPanelAddAnimation>(true)[0].textScore.text);
    }

    [Fact]
    public void ZhuangYuan_KeepsScoreCashAndLevelOnTheServer()
    {
        User user = null;
        Boot(() =>
        {
            CorrectPrefabs();
            Scene.Prefab<UIPanelWin>("UI/PanelWin");
            EngineHost.SetIdentifier(ZhuangYuan);
            user = Kit.Server().Login("zy-code");
            user.cashBalance = 188;
            user.pointBalance = 1000;
        });
        // Logs in through HttpConst so UserInfoEntity holds the server user. Its 188 cash then
        // shows as "1.88" in the animation panel.
        HttpConst.Login("zy-code", null);
        Assert.True(EngineHost.RunUntil(() => UserInfoEntity.GetInstance().userId == user.userId));

        var correct = OpenCorrect();
        int score = int.Parse(correct.scoreText.text);
        correct.ClickContiune();
        var anim = Kit.Open<UIPanelAddAnimation>();
        Assert.Equal("1.88", anim.textCash.text);
        Assert.True(EngineHost.RunUntil(() => PlayerPrefs.GetInt("TOTAL_SCORE", 0) == 1000 + score));
        // In this edition the points also land on the server user: 1000 plus the random score.
        Assert.Equal(1000 + score, user.pointBalance);

        // Reverting level 1's score brings the server balance back to 1000, and removing 400 then
        // leaves 600.
        UserData.CheckNeedRevertTotalScore(1);
        Assert.True(EngineHost.RunUntil(() => user.pointBalance == 1000));
        UserData.RemoveTotalScore(400);
        Assert.True(EngineHost.RunUntil(() => UserData.GetTotalScore() == 600));

        // Winning level 1 sets the server remark.rank to 2. Writing USER_LEVEL 7 locally does not
        // change GetCurrentLevel, which stays 2.
        UIPanelWin.Show(DataManager.Instance.GetLevel(1), 1);
        Assert.True(EngineHost.RunUntil(() => user.remark.rank == 2));
        Assert.Equal(2, UserData.GetCurrentLevel());
        PlayerPrefs.SetInt("USER_LEVEL", 7);
        Assert.Equal(2, UserData.GetCurrentLevel());
    }

    // ---- grades ----

    [Fact]
    public void Grade_ListsGradesWithLocksFromTheCurrentLevel()
    {
        var main = Boot(() =>
        {
            // At level 10 the first three grades unlock and the third is the current one.
            PlayerPrefs.SetInt("USER_LEVEL", 10);
            var grade = Scene.Prefab<UIPanelGrade>("UI/PanelGrade");
            // The template row gets a wired LevelGradeGridItem and is deactivated, so only rows
            // built from it are active and counted below.
            Scene.Wire(grade.objGridItem.AddComponent<LevelGradeGridItem>(), 1);
            grade.objGridItem.SetActive(false);
        });
        main.ClickGrade();
        EngineHost.Tick();

        var rows = Kit.Open<UIPanelGrade>().rootTransContent.GetComponentsInChildren<LevelGradeGridItem>();
        Assert.Equal(5, rows.Length);
        // Five rows: three unlocked and two locked, matching the level-10 setup.
        Assert.Equal(new[] { true, true, true, false, false }, rows.Select(r => r.objUnlock.activeSelf));
        Assert.Equal(new[] { false, false, false, true, true }, rows.Select(r => r.objLock.activeSelf));
        Assert.Equal("Lv.3", rows[2].textLevel.text);
        Assert.Equal("举人", rows[2].textTitle.text);
        // Only the current grade's row shows the position marker and leaves the minimum text
        // empty. Passed rows show their completion level, and locked rows show what unlocks them.
        Assert.True(rows[2].objCurrentPosition.activeSelf);
        Assert.Equal("", rows[2].textLevelMin.text);
        Assert.False(rows[1].objCurrentPosition.activeSelf);
        Assert.Equal("完成<b>No.4</b>", rows[1].textLevelMin.text);
        Assert.Equal("完成<b>NO.12</b>解锁", rows[3].textLevelMinLock.text);
        Assert.NotNull(rows[3].imageHeroLock.sprite);
    }

    [Fact]
    public void LevelHero_ShowsTheGrade_RefreshesOnLevelChanged()
    {
        var main = Boot(() =>
        {
            // Level 4 still belongs to the first grade.
            PlayerPrefs.SetInt("USER_LEVEL", 4);
            Child<LevelHeroComponent>(Scene.Prefab<UIPanelMain>("UI/PanelMain"), "LevelHero");
            Scene.Prefab<UIPanelWin>("UI/PanelWin");
        });
        var hero = main.GetComponentInChildren<LevelHeroComponent>();
        Assert.Equal("Lv.1 书童", hero.textTitle.text);
        Assert.NotNull(hero.imageHero.sprite);

        // Winning level 4 moves the title to the next grade with no tick, so the hero refreshes as
        // soon as the level changes.
        UIPanelWin.Show(DataManager.Instance.GetLevel(4), 4);
        Assert.Equal("Lv.2 秀才", hero.textTitle.text);
    }

    // ---- level select ----

    [Fact]
    public void LevelSelect_GridShowsStates_PlaysUnlocked_RefusesLocked()
    {
        var main = Boot(() =>
        {
            // At level 2, level 1 is passed, level 2 is ready and level 3 is locked.
            PlayerPrefs.SetInt("USER_LEVEL", 2);
            var select = Scene.Prefab<UIPanelLevelSelect>("UI/PanelLevelSelect");
            for (int level = 1; level <= 3; level++)
                Child<UIPanelLevelSelectGridItem>(select, "Item" + level).level = level;
            Scene.Prefab<UIPanelGame>("UI/PanelGame");
            Scene.Prefab<Game5>("Level/Game5");
        });
        main.ClickPlay();
        EngineHost.Tick();
        var items = Kit.Open<UIPanelLevelSelect>().GetComponentsInChildren<UIPanelLevelSelectGridItem>();
        Assert.Equal(new[] { "1", "2", "3" }, items.Select(i => i.textLevel.text));
        Assert.Equal(new[] { true, false, false }, items.Select(i => i.objStatePassed.activeSelf));
        Assert.Equal(new[] { false, true, false }, items.Select(i => i.objStateReady.activeSelf));
        Assert.Equal(new[] { false, false, true }, items.Select(i => i.objStateLock.activeSelf));

        // A locked level shows a message and opens no game panel.
        items[2].ClickPlay();
        Assert.Equal("您还未解锁前面关卡", Kit.Open<UIMessage>().textContent.text);
        Assert.Null(Kit.Open<UIPanelGame>());

        // An unlocked level opens the game panel, showing "No.1" with a Game5 instance under
        // transGameContent.
        items[0].ClickPlay();
        EngineHost.Tick();
        var game = Kit.Open<UIPanelGame>();
        Assert.Equal("No.1", game.textLevel.text);
        Assert.NotNull(game.transGameContent.GetComponentInChildren<Game5>());

        // Changing the current level updates the existing items at once, without a tick.
        UserData.SetCurrentLevel(3);
        Assert.True(items[2].objStateReady.activeSelf);
        Assert.True(items[1].objStatePassed.activeSelf);
    }

    // ---- seven-day task ----

    static UIPanelTask OpenTask(UIPanelMain main)
    {
        main.ClickTask();
        EngineHost.Tick();
        return Kit.Open<UIPanelTask>();
    }

    static UIPanelMain BootTask(int signNum, int daysAgo)
    {
        return Boot(() =>
        {
            var task = Scene.Prefab<UIPanelTask>("UI/PanelTask");
            // Seven wired sign items, one per day, assigned to itemArraySevenDays.
            task.itemArraySevenDays = Enumerable.Range(1, 7).Select(d => Child<UIPanelTaskSignItem>(task, "Day" + d)).ToArray();
            PlayerPrefs.SetInt("signNum", signNum);
            // The last sign date is stored as DateTime.ToString of now minus daysAgo; 0 means
            // signed today and 1 means yesterday.
            PlayerPrefs.SetString("signData", DateTime.Now.AddDays(-daysAgo).ToString());
        });
    }

    /// <summary>
    /// Counts the days whose OK image is active.
    /// </summary>
    static int DaysDone(UIPanelTask task) => task.itemArraySevenDays.Count(d => d.imageOK.gameObject.activeSelf);

    [Theory]
    [InlineData(0, 1)]
    [InlineData(3, 2)]
    public void Task_Video_GivesTheDaysEnergy_HidesTheButtonUntilTomorrow(int signNum, int reward)
    {
        // Energy starts at the default 2. Day one (signNum 0) gives 1, for 3 in total, and day
        // four (signNum 3) gives 2, for 4.
        var task = OpenTask(BootTask(signNum, 1));
        Assert.True(task.btnSign.gameObject.activeSelf);
        Assert.Equal(signNum, DaysDone(task));

        task.ClickGetRewordOnce();

        Assert.Equal(2 + reward, Energy);
        Assert.Equal(signNum + 1, PlayerPrefs.GetInt("signNum"));
        Assert.False(task.btnSign.gameObject.activeSelf);
        Assert.Equal(signNum + 1, DaysDone(task));

        // Reopening the same day still hides the sign button.
        task.ClickClose();
        Assert.False(OpenTask(Kit.Open<UIPanelMain>()).btnSign.gameObject.activeSelf);
    }

    // The seventh day's reward keeps the week done until tomorrow, when it starts again.
    [Fact]
    public void Task_SeventhDay_GivesThree_ThenTheWeekStartsAgainTomorrow()
    {
        // Day seven gives 3, so energy goes from 2 to 5. All seven days show done and signNum
        // stays 7.
        var task = OpenTask(BootTask(6, 1));
        task.ClickGetRewordOnce();

        Assert.Equal(2 + 3, Energy);
        Assert.Equal(7, DaysDone(task));
        Assert.False(task.btnSign.gameObject.activeSelf);
        Assert.Equal(7, PlayerPrefs.GetInt("signNum"));
    }

    // Signed today: hidden; yesterday: kept; a missed day or a full week: back to day one.
    [Theory]
    [InlineData(3, 0, 3, false)]
    [InlineData(6, 1, 6, true)]
    [InlineData(3, 2, 0, true)]
    [InlineData(7, 1, 0, true)]
    public void Task_ResetsAfterSevenOrAMissedDay(int signNum, int daysAgo, int daysDone, bool canSign)
    {
        // Cases: (3,0) signed today keeps 3 days and hides the button. (6,1) signed yesterday
        // keeps 6 and allows signing. (3,2) missed a day and (7,1) finished a week both return to
        // 0, and the last assertion shows that this reset deletes the signNum key.
        var task = OpenTask(BootTask(signNum, daysAgo));
        Assert.Equal(daysDone, DaysDone(task));
        Assert.Equal(canSign, task.btnSign.gameObject.activeSelf);
        Assert.Equal(daysDone == 0, !PlayerPrefs.HasKey("signNum"));
    }
}
