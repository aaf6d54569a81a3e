/*
 * Exercises sign-in, the ZhuangYuan withdraw panel, both goods shops and the HttpConst server API
 * end to end against the server model returned by Kit.Server(), whose users, orders and products
 * the tests seed and read directly. Login boots the game and logs in through HttpConst, and Wait
 * and Until turn the callback-based calls and panel refreshes into blocking steps by running
 * frames until a condition holds. Panel tests register prefabs and list-item templates, open
 * panels through the main panel, and compare the built UI with the server's records. The Api tests
 * call HttpConst directly and check the returned entities, stored PlayerPrefs and server state.
 */
using System;
using System.Linq;
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Sign-in, withdraw on ZhuangYuan, both goods shops and the server API against the game-server stand-in.</summary>
public class ServerTests
{
    // Boots the game and logs in through the server, as the WeChat login does; returns the user id.
    static string Login(string identifier = null)
    {
        // The identifier, when given, is set after boot and before the login request, so the login
        // and every later panel see it.
        Kit.Boot();
        if (identifier != null)
        {
            EngineHost.SetIdentifier(identifier);
        }
        // The login code is fixed, so repeated logins in one test return the same user.
        return Wait<UserInfoEntity>(done => HttpConst.Login("wx-code", done)).userId;
    }

    // Runs an HttpConst call and frames until its callback brings the answer.
    static T Wait<T>(Action<Action<string, T>> call) where T : class
    {
        // The class constraint lets null mean no answer yet; the callback's first argument is
        // ignored, and if RunUntil reports false the assertion fails instead of the test hanging.
        T got = null;
        call((ret, data) => got = data);
        Assert.True(EngineHost.RunUntil(() => got != null));
        return got;
    }

    static void Until(Func<bool> done) => Assert.True(EngineHost.RunUntil(done));

    /// <summary>
    /// Returns null when no hint is open, so Until can wait for a specific hint text.
    /// </summary>
    static string Hint() => Kit.Open<UIHintMessage>()?.textHint.text;

    // A list-item template that a panel clones: the component on the wired slot, kept inactive.
    static T Item<T>(GameObject slot) where T : MonoBehaviour
    {
        // The Image and Button make each clone a clickable list entry; the template is deactivated
        // so the default GetComponentsInChildren calls used for counting skip it.
        slot.AddComponent<Image>();
        slot.AddComponent<Button>();
        T com = slot.AddComponent<T>();
        Scene.Wire(com, 1);
        slot.SetActive(false);
        return com;
    }

    static UIPanelSign SignPrefab()
    {
        UIPanelSign sign = Scene.Prefab<UIPanelSign>("UI/PanelSign");
        // The panel writes the button label into a child Text, which the tests read back with
        // GetComponentInChildren<Text>.
        new GameObject("Text").AddComponent<Text>().transform.SetParent(sign.btnSign.transform, false);
        return sign;
    }

    // The panel queries the sign state; signing adds the reward, refreshes the balance and
    // sends EVENT_SIGN_TODAY; a second tap only shows the hint.
    [Fact]
    public void SignIn_SignsOnceAndUpdatesBalance()
    {
        string id = Login();
        SignPrefab();
        int events = 0;
        // Counts EVENT_SIGN_TODAY messages so the test can check it is sent once.
        MessageDispatcher.AddListener(Events.EVENT_SIGN_TODAY, m => events++);

        UIPanelMain.Instance.ClickSign();
        UIPanelSign sign = Kit.Open<UIPanelSign>();
        // The button turns interactable once the sign-state query has answered.
        Until(() => sign.btnSign.interactable);
        Assert.Equal("0", sign.textSignDay.text);
        Assert.Equal("立刻签到", sign.btnSign.GetComponentInChildren<Text>().text);
        Assert.False(sign.objHasSign.activeSelf);

        sign.ClickSign();
        // A sign pays 1000 points; waiting on the balance also waits for the refresh.
        Until(() => UserInfoEntity.GetInstance().pointBalance == 1000);
        Assert.Equal(1, events);
        Assert.Equal("1", sign.textSignDay.text);
        Assert.Equal("已签到", sign.btnSign.GetComponentInChildren<Text>().text);
        Assert.True(sign.objHasSign.activeSelf);
        Assert.Equal(1, Kit.Server().users[id].signSerialDay);

        // The second tap is refused with a hint; after 0.5 s neither the server's serial day nor
        // the event count has moved.
        sign.ClickSign();
        Assert.Equal("今日已签到，明日再来。", Hint());
        EngineHost.Run(0.5f);
        Assert.Equal(1, Kit.Server().users[id].signSerialDay);
        Assert.Equal(1, events);
    }

    static UIPanelTiXianZhuangYuan WithdrawPrefab()
    {
        // Registered under the same path as the plain withdraw panel, so the main panel's withdraw
        // button opens this variant here.
        UIPanelTiXianZhuangYuan prefab = Scene.Prefab<UIPanelTiXianZhuangYuan>("UI/PanelTiXian");
        UIPanelTiXianZhuangYuanBtn btn = Item<UIPanelTiXianZhuangYuanBtn>(prefab.prefabButton);
        // A real 1x1 sprite makes selection testable: an unset sprite would be null and equal to
        // every unselected image.
        btn.spriteSelect = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        return prefab;
    }

    static bool Selected(UIPanelTiXianZhuangYuanBtn btn) => btn.GetComponent<Image>().sprite == btn.spriteSelect;

    static string[] Amounts(Transform content) =>
        content.GetComponentsInChildren<UIPanelTiXianZhuangYuanBtn>().Select(b => b.textMoney.text).ToArray();

    // The sections come from the withdraw data (plus the new-user entry); a chosen amount
    // is withdrawn through AddCashTrans and the panel is built again from fresh data.
    [Fact]
    public void WithdrawZhuangYuan_BuildsSectionsAndWithdrawsChosenAmount()
    {
        string id = Login();
        // 500 cash units show as "5.00", divided by 100.
        Kit.Server().users[id].cashBalance = 500;
        WithdrawPrefab();

        UIPanelMain.Instance.ClickTiXian();
        UIPanelTiXianZhuangYuan tx = Kit.Open<UIPanelTiXianZhuangYuan>();
        // Five buttons in list order: index 0 is the new-user 0.30, indexes 1 and 2 are the quick
        // 0.50 and 1.00, then the two normal amounts.
        Until(() => tx.listBtn.Count == 5);
        Assert.Equal("5.00", tx.textMoney.text);
        Assert.True(tx.rootNewWithDraw.activeSelf);
        Assert.Equal(new[] { "0.30" }, Amounts(tx.rootNewWithDrawContent));
        Assert.Equal(new[] { "0.50", "1.00" }, Amounts(tx.rootQuickWithDrawContent));
        Assert.Equal(new[] { "20.00", "50.00" }, Amounts(tx.rootNormalWithDrawContent));

        Assert.True(Selected(tx.listBtn[0]));
        // Choosing index 2 (1.00) moves the highlight off the default first button.
        tx.listBtn[2].ClickBtn();
        Assert.Equal(new[] { false, false, true }, tx.listBtn.Take(3).Select(Selected));
        tx.ClickTiXianMoney();
        // Withdrawing 1.00 takes 100 units: 500 - 100 = 400, shown as "4.00".
        Until(() => tx.textMoney.text == "4.00");
        Assert.Equal(400, Kit.Server().users[id].cashBalance);
        // After a withdrawal the new-user section is hidden; a frame passes before counting so the
        // rebuilt lists are what is read.
        Assert.False(tx.rootNewWithDraw.activeSelf);
        EngineHost.Tick();
        Assert.Empty(Amounts(tx.rootNewWithDrawContent));
        Assert.Equal(new[] { "0.50", "1.00" }, Amounts(tx.rootQuickWithDrawContent));
    }

    // The sign button opens the sign panel; signing there makes the open withdraw panel
    // ask for its data again.
    [Fact]
    public void WithdrawZhuangYuan_SignButtonSignsAndRefreshes()
    {
        string id = Login();
        WithdrawPrefab();
        SignPrefab();
        UIPanelMain.Instance.ClickTiXian();
        UIPanelTiXianZhuangYuan tx = Kit.Open<UIPanelTiXianZhuangYuan>();
        // Waits for the first data load before signing.
        Until(() => tx.textMoney.text == "0.00");

        tx.ClickSign();
        UIPanelSign sign = Kit.Open<UIPanelSign>();
        Until(() => sign.btnSign.interactable);
        // The server cash is changed before signing, so seeing "2.50" proves the withdraw panel
        // queried again after the sign.
        Kit.Server().users[id].cashBalance = 250;
        sign.ClickSign();
        Until(() => tx.textMoney.text == "2.50");
        Assert.Equal(1, Kit.Server().users[id].signSerialDay);
    }

    // Go-to-game opens the main panel and starts the current level, or the energy-empty
    // panel when no energy is left.
    [Theory]
    [InlineData(2, 1, true)]
    [InlineData(0, 0, false)]
    public void WithdrawZhuangYuan_GoToGame(int energy, int energyAfter, bool started)
    {
        Login();
        WithdrawPrefab();
        Scene.Prefab<UIPanelGame>("UI/PanelGame");
        Scene.Prefab<Game5>("Level/Game5");
        Scene.Prefab<UIPanelEnergyEmpty>("UI/PanelEnergyEmpty");
        // Energy is set straight in PlayerPrefs: with 2 the level starts and 1 is left; with 0 the
        // energy-empty panel opens and the withdraw panel stays open.
        PlayerPrefs.SetInt("ENERGY", energy);
        UIPanelMain.Instance.ClickTiXian();

        Kit.Open<UIPanelTiXianZhuangYuan>().ClickGoToGame();
        // 1.5 s covers the delayed energy deduction and level start.
        EngineHost.Run(1.5f);
        Assert.Equal(energyAfter, UserData.GetEnergy());
        Assert.Equal(started, Kit.Open<UIPanelGame>()?.textLevel.text == "No.1");
        Assert.Equal(!started, Kit.Open<UIPanelEnergyEmpty>() != null);
        Assert.Equal(!started, Kit.Open<UIPanelTiXianZhuangYuan>() != null);
    }

    const string ZhuangYuan = "com.pelviza.idiom.zhuangyuan";

    /// <summary>
    /// Saves a delivery address so exchanges pass the address check.
    /// </summary>
    static void Address()
    {
        UserData.SetName("张三");
        UserData.SetPhone("13800000000");
        UserData.SetAddress("北京市1号");
    }

    static UIPanelDuiHuan ShopPrefabs()
    {
        UIPanelDuiHuan shop = Scene.Prefab<UIPanelDuiHuan>("UI/PanelDuiHuan");
        Item<ShopItemCom>(shop.objShopItem);
        Scene.Prefab<UIPanelDuiHuanDetail>("UI/PanelDuiHuanDetail");
        return shop;
    }

    // The shop lists the dratevel goods; the detail allows the exchange by score; the
    // confirmed order is submitted and its price taken from the score.
    [Fact]
    public void GoodsShop_ListsGoodsAndSubmitsOrder()
    {
        Kit.Boot();
        ShopPrefabs();
        // 2500 score against a 2000 price leaves 500 after the exchange.
        PlayerPrefs.SetInt("TOTAL_SCORE", 2500);
        Address();

        UIPanelMain.Instance.ClickDuiHuan();
        UIPanelDuiHuan shop = Kit.Open<UIPanelDuiHuan>();
        ShopItemCom[] items = null;
        // The list is filled from the server's six goods.
        Until(() => (items = shop.rootTransContent.GetComponentsInChildren<ShopItemCom>()).Length == 6);
        Assert.Equal(new[] { "礼品2", "礼品简介2", "2000" }, new[] { items[1].textName.text, items[1].textDetail.text, items[1].textPrice.text });
        // Icons load after the texts, so the test waits for the sprite separately.
        Until(() => items[1].imageIcon.sprite != null);
        Assert.Equal("2500", shop.textScore.text);

        items[1].ClickItem();
        UIPanelDuiHuanDetail detail = Kit.Open<UIPanelDuiHuanDetail>();
        Assert.Equal("礼品详情2", detail.textDetail.text);
        Assert.True(detail.gameObjectBtnDuiHuan.activeSelf);
        detail.ClickDuiHuan();
        // Confirming the dialog submits the order; the score drops by the price once the server
        // answers.
        Kit.Open<UIMessage>().ClickOK();
        Until(() => UserData.GetTotalScore() == 500);
        Assert.StartsWith("恭喜提交成功", Kit.Open<UIMessage>().textContent.text);
        Assert.True(detail.gameObjectBtnCantDuiHuan.activeSelf);
        Assert.False(detail.gameObjectBtnDuiHuan.activeSelf);
        // Exactly one order is recorded, under the current user.
        Assert.Equal(UserData.GetUserID(), Kit.Server().orders.Single().userId);
    }

    // The records panel lists the user's orders; a record opens its detail.
    [Fact]
    public void GoodsShop_RecordsAndRecordDetail()
    {
        Kit.Boot();
        ShopPrefabs();
        Item<ExchangeGoodRecordItemCom>(Scene.Prefab<UIPanelDuiHuanResult>("UI/PanelDuiHuanResult").objShopItem);
        Scene.Prefab<UIPanelExchangeDetail>("UI/PanelExchangeDetail");
        // One order for this user (product 3, delivered) and one for another user; the list is
        // expected to show only the first.
        Kit.Server().orders.Add((UserData.GetUserID(), new { product = Kit.Server().products[2], createdTime = "2024-05-06 07:08:09", status = "DELIVERED" }));
        Kit.Server().orders.Add(("someone-else", new { product = Kit.Server().products[0], createdTime = "2024-05-06 07:08:09" }));

        UIPanelMain.Instance.ClickDuiHuan();
        Kit.Open<UIPanelDuiHuan>().ClickGoodExchange();
        UIPanelDuiHuanResult records = Kit.Open<UIPanelDuiHuanResult>();
        ExchangeGoodRecordItemCom[] items = null;
        Until(() => (items = records.rootTransContent.GetComponentsInChildren<ExchangeGoodRecordItemCom>()).Length > 0);
        Assert.Single(items);
        Assert.Equal(new[] { "礼品3", "3000", "2024-05-06 07:08:09" }, new[] { items[0].textName.text, items[0].textPrice.text, items[0].textTime.text });

        items[0].ClickShowDetail();
        UIPanelExchangeDetail detail = Kit.Open<UIPanelExchangeDetail>();
        // The DELIVERED status shows as the shipped text, and the delivery fee shows as 0.
        Assert.Equal(new[] { "礼品3", "礼品简介3", "3000", "运费0元", "已发货" },
            new[] { detail.textTitle.text, detail.textDetail.text, detail.textPrice.text, detail.textExpressPrice.text, detail.textExpressInfo.text });
    }

    static UIPanelDuiHuanOnline OnlineShopPrefabs()
    {
        UIPanelDuiHuanOnline shop = Scene.Prefab<UIPanelDuiHuanOnline>("UI/PanelDuiHuan");
        Item<ShopItemCom>(shop.objShopItemPrefab);
        // Deactivated like the item template, so the default GetComponentsInChildren skips it when
        // More counts.
        shop.objItemMorePrefab.SetActive(false);
        Scene.Prefab<UIPanelDuiHuanDetail>("UI/PanelDuiHuanDetail");
        return shop;
    }

    static ShopItemCom[] Goods(UIPanelDuiHuanOnline shop) => shop.rootTransContent.GetComponentsInChildren<ShopItemCom>();

    static int More(UIPanelDuiHuanOnline shop) =>
        shop.rootTransContent.GetComponentsInChildren<Transform>().Count(t => t.parent == shop.rootTransContent && t.GetComponent<ShopItemCom>() == null);

    // The online shop shows the first page with a "more" entry; more appends the next page;
    // past the last page it says there is no more.
    [Fact]
    public void GoodsShopOnline_PagesWithMore()
    {
        Login(ZhuangYuan);
        OnlineShopPrefabs();

        UIPanelMain.Instance.ClickDuiHuan();
        UIPanelDuiHuanOnline shop = Kit.Open<UIPanelDuiHuanOnline>();
        // The first page holds 10 goods and ends with one "more" entry.
        Until(() => Goods(shop).Length == 10);
        Assert.Equal(new[] { "商品1", "商品简介1", "500" }, new[] { Goods(shop)[0].textName.text, Goods(shop)[0].textDetail.text, Goods(shop)[0].textPrice.text });
        Assert.Equal(1, More(shop));

        shop.ClickViewMore();
        // The second page appends the remaining 2, giving 12, and keeps one "more" entry.
        Until(() => Goods(shop).Length == 12);
        Assert.Equal("商品12", Goods(shop)[11].textName.text);
        Assert.Equal(1, More(shop));

        // Past the last page the shop shows a hint and, after a frame, removes the "more" entry
        // without adding goods.
        shop.ClickViewMore();
        Assert.Equal("没有更多了", Hint());
        EngineHost.Tick();
        Assert.Equal(0, More(shop));
        Assert.Equal(12, Goods(shop).Length);
    }

    // The detail's exchange posts TransGood; the balance is queried again and the button
    // follows it.
    [Fact]
    public void GoodsShopOnline_SubmitTakesBalance()
    {
        string id = Login(ZhuangYuan);
        // Funds exactly 1500 points through task 6010, the price of the third item, so after the
        // exchange both local and server balances are 0.
        Wait<AddBalanceEntity>(done => HttpConst.AddBalance("6010", 1500, 0, done));
        OnlineShopPrefabs();
        Address();
        UIPanelMain.Instance.ClickDuiHuan();
        UIPanelDuiHuanOnline shop = Kit.Open<UIPanelDuiHuanOnline>();
        Until(() => Goods(shop).Length == 10);

        Goods(shop)[2].ClickItemOnline();
        UIPanelDuiHuanDetail detail = Kit.Open<UIPanelDuiHuanDetail>();
        Assert.Equal(new[] { "商品3", "商品详情3", "1500", "运费0元" },
            new[] { detail.textName.text, detail.textDetail.text, detail.textPrice.text, detail.textPriceExpress.text });
        Assert.True(detail.gameObjectBtnDuiHuan.activeSelf);
        detail.ClickDuiHuanOnline();
        Kit.Open<UIMessage>().ClickOK();
        // The button switches to the disabled state once the balance has been queried again.
        Until(() => detail.gameObjectBtnCantDuiHuan.activeSelf);
        Assert.Equal(0, UserData.GetTotalScore());
        Assert.Equal(0, Kit.Server().users[id].pointBalance);
        Assert.StartsWith("恭喜提交成功", Kit.Open<UIMessage>().textContent.text);
        Assert.Single(Kit.Server().users[id].goodTrans);
    }

    static UIPanelDuiHuanResultOnline OnlineRecordPrefabs()
    {
        OnlineShopPrefabs();
        UIPanelDuiHuanResultOnline records = Scene.Prefab<UIPanelDuiHuanResultOnline>("UI/PanelDuiHuanResult");
        Item<TransGoodItemCom>(records.objShopItem);
        Scene.Prefab<UIPanelExchangeDetailOnline>("UI/PanelExchangeDetail");
        return records;
    }

    // The records panel lists the user's good transactions; a record opens its detail.
    [Fact]
    public void GoodsShopOnline_RecordsAndRecordDetail()
    {
        Login(ZhuangYuan);
        Wait<AddBalanceEntity>(done => HttpConst.AddBalance("6010", 1000, 0, done));
        // Buys product 2 through the API before the records panel opens, so one record exists.
        Wait<GoodTransEntity>(done => HttpConst.TransGood("2", "张三", "13800000000", 1, "北京市1号", done));
        OnlineRecordPrefabs();

        UIPanelMain.Instance.ClickDuiHuan();
        Kit.Open<UIPanelDuiHuanOnline>().ClickGoodExchange();
        UIPanelDuiHuanResultOnline records = Kit.Open<UIPanelDuiHuanResultOnline>();
        TransGoodItemCom item = null;
        Until(() => (item = records.rootTransContent.GetComponentInChildren<TransGoodItemCom>()) != null);
        Assert.Equal(new[] { "商品2", "1000" }, new[] { item.textName.text, item.textPrice.text });
        // The empty hint stays hidden when records exist.
        Assert.False(records.textHint.gameObject.activeSelf);

        item.ClickShowDetail();
        UIPanelExchangeDetailOnline detail = Kit.Open<UIPanelExchangeDetailOnline>();
        // The detail's exchange time matches the time shown in the list.
        Assert.Equal(new[] { "商品2", "商品详情2", "1000", "未发货", item.textTime.text },
            new[] { detail.textTitle.text, detail.textDetail.text, detail.textPrice.text, detail.textExpressInfo.text, detail.textExchangeTime.text });
    }

    // A record whose detail panel can't be opened does nothing.
    [Fact]
    public void RecordItems_WithoutTheDetailPanel_DoNothing()
    {
        Kit.Boot();
        // Bare components with no detail prefab registered: the click must not create the detail
        // panel.
        new GameObject("record").AddComponent<TransGoodItemCom>().ClickShowDetail();
        new GameObject("record").AddComponent<ExchangeGoodRecordItemCom>().ClickShowDetail();
        Assert.False(UIManager.HasUIPanel("PanelExchangeDetail"));
    }

    // With no records the panel shows its empty hint.
    [Fact]
    public void GoodsShopOnline_NoRecordsShowsHint()
    {
        Login(ZhuangYuan);
        // The hint is deactivated on the prefab so its activation proves the panel turned it on
        // for an empty list.
        OnlineRecordPrefabs().textHint.gameObject.SetActive(false);
        UIPanelMain.Instance.ClickDuiHuan();
        Kit.Open<UIPanelDuiHuanOnline>().ClickGoodExchange();
        UIPanelDuiHuanResultOnline records = Kit.Open<UIPanelDuiHuanResultOnline>();
        Until(() => Hint() == "暂无兑换记录");
        Assert.True(records.textHint.gameObject.activeSelf);
    }

    // Login creates the server user and stores it; update_user changes it; the debug
    // login stores its fixed user after logging in.
    [Fact]
    public void Api_LoginUpdateUserAndDebugLogin()
    {
        string id = Login();
        // Login stores the user id and the server's token in PlayerPrefs.
        Assert.Equal(id, PlayerPrefs.GetString("USER_ID"));
        Assert.Equal(Kit.Server().users[id].token, PlayerPrefs.GetString("TOKEN"));
        // A second login with the same code returns the same user instead of creating a new one.
        Assert.Equal(id, Wait<UserInfoEntity>(done => HttpConst.Login("wx-code", done)).userId);

        // The sex string "2" comes back as the number 2, and the extra JSON's rank is read back by
        // GetLevel as 7, both on the answer and on the shared instance.
        UserInfoEntity user = Wait<UserInfoEntity>(done => HttpConst.UpdateUserInfo("2", "广东", "深圳", "南山", "ali", "13900000000", "{\"rank\":7}", done));
        Assert.Equal(new object[] { 2, "深圳", "13900000000", 7 }, new object[] { user.sex, user.city, user.phoneNum, user.GetLevel() });
        Assert.Equal("深圳", Kit.Server().users[id].city);
        Assert.Equal(7, UserInfoEntity.GetInstance().GetLevel());

        // The debug login stores its fixed user id and that user's point balance.
        Wait<UserInfoEntity>(done => HttpConst.LoginDebug(done));
        Assert.Equal("74", PlayerPrefs.GetString("USER_ID"));
        Assert.Equal(1160, UserInfoEntity.GetInstance().pointBalance);
    }

    // add_balance changes the balances and marks the task done; balance and award queries.
    [Fact]
    public void Api_BalanceTaskAndAward()
    {
        string id = Login();
        Assert.False(Wait<TaskInfoEntity>(done => HttpConst.QueryUserTask("6010", done)).isDone);

        // AddBalance takes points before cash: 300 points and 20 cash come back as cashBalance 20
        // and pointBalance 300, and task 6010 becomes done.
        AddBalanceEntity added = Wait<AddBalanceEntity>(done => HttpConst.AddBalance("6010", 300, 20, done));
        Assert.Equal((20, 300), (added.cashBalance, added.pointBalance));
        Assert.True(Wait<TaskInfoEntity>(done => HttpConst.QueryUserTask("6010", done)).isDone);

        Kit.Server().users[id].pointBalance = 900;
        // QueryBalance copies the server balances into the shared user instance.
        Wait<string>(done => HttpConst.QueryBalance(done));
        Assert.Equal((20, 900), (UserInfoEntity.GetInstance().cashBalance, UserInfoEntity.GetInstance().pointBalance));

        TaskAwardEntity award = Wait<TaskAwardEntity>(done => HttpConst.QueryAward("6010", done, 3));
        Assert.Equal(("6010", 10, 100), (award.taskCode, award.cashAmount, award.pointSum));
    }

    // Withdrawals take from the cash and are listed, with the cash log, by page.
    [Fact]
    public void Api_WithdrawAndCashLists()
    {
        string id = Login();
        Kit.Server().users[id].cashBalance = 3000;
        for (int i = 0; i < 11; i++)
        {
            // Eleven withdrawals of 100 from 3000 leave 2900, 2800, ... 1900, each reported as
            // balanceNow.
            Assert.Equal(3000 - 100 * (i + 1), Wait<CashTransEntity>(done => HttpConst.AddCashTrans("8003", 100, done)).balanceNow);
        }

        QueryWithDrawTransEntity page2 = Wait<QueryWithDrawTransEntity>(done => HttpConst.QueryWithDrawTrans(2, done));
        // Pages hold 10 records, so 11 records give 2 pages and page 2 holds only the eleventh.
        Assert.Equal((2, 2, 11), (page2.pageInde, page2.pageSum, page2.recordSum));
        Assert.Equal(100, page2.recordList.Single().cashAmount);
        QueryWithDrawTransEntity cash = Wait<QueryWithDrawTransEntity>(done => HttpConst.QueryCashTrans(1, done));
        Assert.Equal(10, cash.recordList.Count);
        // The cash log lists withdrawals as negative amounts.
        Assert.Equal(-100, cash.recordList[0].cashAmount);
        Assert.False(Wait<QueryWithDrawEntity>(done => HttpConst.QueryWithDraw(done)).isNewUser);
    }

    // Error path: a refused call (code not 200) shows the server's content as a hint and
    // does not call back.
    [Theory]
    [InlineData("cash", "余额不足")]
    [InlineData("good", "金币不足")]
    [InlineData("sign", "今日已签到，明日再来。")]
    public void Api_RefusedCallShowsContent(string call, string content)
    {
        Login();
        bool called = false;
        // Right after login the cash and points are 0, so the withdrawal and the goods exchange
        // are refused.
        if (call == "cash") HttpConst.AddCashTrans("8003", 100, (s, e) => called = true);
        if (call == "good") HttpConst.TransGood("1", "张三", "13800000000", 1, "北京市1号", (s, e) => called = true);
        if (call == "sign")
        {
            // The first sign succeeds, so the second is refused.
            Wait<SignInfoEntity>(done => HttpConst.SignToday(done));
            HttpConst.SignToday((s, e) => called = true);
        }
        Until(() => Hint() == content);
        // The refused call's callback is not invoked.
        Assert.False(called);
    }
}
