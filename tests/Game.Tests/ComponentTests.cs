using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;
using static LTTween;

/// <summary>LT animations, LTTween, effects, word tiles.</summary>
public class ComponentTests
{
    static Vector3 V(float x, float y, float z = 0) => new Vector3(x, y, z);

    static void Near(Vector3 want, Vector3 got) => Assert.True((want - got).sqrMagnitude < 1e-4f, $"{want} != {got}");

    static GameObject Obj(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go;
    }

    internal static string Log(Action act)
    {
        TextWriter old = Console.Out, log = new StringWriter();
        Console.SetOut(log);
        try { act(); } finally { Console.SetOut(old); }
        return log.ToString();
    }

    [Fact]
    public void LtSequence_MovesThenSpawnsScaleRotateThenCallbackDelayAndValue()
    {
        Kit.Reset();
        GameObject parent = Obj("p"), a = Obj("a", parent.transform), b = Obj("b", parent.transform);
        parent.transform.localPosition = V(100, 0);
        List<float> at = new(), values = new();
        var seq = new LTSequenceAnimation { _finishCallBackForUser = () => at.Add(Time.time) };
        seq.addAnim(new LTMoveToAnimation(a, V(10, 20), 0.5f, false));
        var spawn = new LTSpawnAnimation();
        spawn.addAnim(new LTScaleToAnimation(a, V(2, 2, 2), 0.3f));
        spawn.addAnim(new LTRotateToAnimation(b, V(0, 0, 90), 0.6f));
        spawn.addAnim(new LTMoveToAnimation(b, V(0, 5), 0.2f));
        spawn.addAnim(new LTSpawnAnimation());
        seq.addAnim(spawn);
        seq.addAnim(new LTCallbackAnimation(() => at.Add(Time.time)));
        seq.addAnim(new LTSequenceAnimation());
        seq.addAnim(new LTDelayAnimation(a, 0.5f));
        seq.addAnim(new LTValueAnimation(b, values.Add, 0, 100, 0.2f));
        seq.play();

        Run(2.4f);
        Near(V(10, 20), a.transform.position);
        Near(V(2, 2, 2), a.transform.localScale);
        Near(V(0, 0, 90), b.transform.eulerAngles);
        Near(V(0, 5), b.transform.localPosition);
        Assert.InRange(at[0], 1.09f, 1.15f);
        Assert.InRange(at[1], 1.78f, 1.86f);
        Assert.True(values.First() < 10f && values.Last() == 100f);
    }

    [Theory]
    [InlineData(3, 3, true)]
    [InlineData(0, 1, true)]
    [InlineData(-1, 4, false)]
    public void LtRepeat_PlaysTheChildItsCountOfTimes(int count, int plays, bool finished)
    {
        Kit.Reset();
        (int n, bool done) = (0, false);
        var child = new LTSequenceAnimation();
        child.addAnim(new LTDelayAnimation(Obj("o"), 0.25f));
        child.addAnim(new LTCallbackAnimation(() => n++));
        var repeat = new LTRepeatAnimation(child, count) { _finishCallBackForUser = () => done = true };
        repeat.play();
        Run(1.1f);
        Assert.Equal((plays, finished), (n, done));
        if (finished)
        {
            // Played again, the used-up count plays the child once each time.
            repeat.play();
            Run(0.3f);
            repeat.play();
            Run(0.6f);
            Assert.Equal(plays + 2, n);
        }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LtSplineMove_PassesThroughEveryPathPoint(bool local)
    {
        Kit.Reset();
        GameObject parent = Obj("p"), go = Obj("c", parent.transform);
        parent.transform.localPosition = V(100, 0);
        var path = new[] { V(0, 0), V(50, 50), V(100, 0) };
        var seen = new List<Vector3>();
        new LTMoveToSplineAnimation(go, path, 1f, local).play();
        for (int i = 0; i < 70; i++) { Tick(); seen.Add(local ? go.transform.localPosition : go.transform.position); }
        Assert.Contains(seen, p => (p - path[1]).sqrMagnitude < 4f);
        Near(path[2], seen.Last());
    }

    [Fact]
    public void LtTween_RunAllTween_PlaysEveryItemOnceWithItsEvents()
    {
        Kit.Reset();
        var tw = Obj("tw").AddComponent<LTTween>();
        GameObject a = Obj("a"), b = Obj("b");
        var group = b.AddComponent<CanvasGroup>();
        tw._lstItems.Add(new Item { _gameobject = a, _fTime = 0.5f, _vtValue = V(5, 0), _bMoveOnTweening = true });
        tw._lstItems.Add(new Item { _gameobject = b, _fTime = 0.3f, _fDelay = 0.3f, _ltType = LTTweenType.Alpha, _fValue = 0.25f });
        List<Item> started = new(), completed = new();
        tw._OnStart.AddListener(started.Add);
        tw._OnComplete.AddListener(completed.Add);

        tw.RunAllTween();
        Tick();
        tw.RunAllTween();
        Assert.True(tw.IsTweening(1));
        Run(0.7f);
        Assert.False(tw.IsTweening());
        Near(V(5, 0), a.transform.localPosition);
        Assert.Equal(0.25f, group.alpha, 3);
        Assert.Equal(tw._lstItems, started);
        Assert.Equal(tw._lstItems, completed);
    }

    [Theory]
    [InlineData(LTCoordMode.World, "(3.0, 2.0, 20.0)", LTVector3Mode.X)]
    [InlineData(LTCoordMode.Local, "(11.0, 4.0, 20.0)", LTVector3Mode.Y)]
    [InlineData(LTCoordMode.AppendWorld, "(11.0, 2.0, 25.0)", LTVector3Mode.Z)]
    [InlineData(LTCoordMode.AppendLocal, "(14.0, 6.0, 25.0)")]
    [InlineData(LTAlphaMode.alpha_RectTransform, "0.25 1.00 1.00")]
    [InlineData(LTAlphaMode.alpha_GameObject, "0.25 1.00 1.00")]
    [InlineData(LTAlphaMode.alphaCanvas_CanvasGroup, "1.00 0.25 1.00")]
    [InlineData(LTAlphaMode.alphaText_RectTransform, "1.00 1.00 0.25")]
    [InlineData(LTScaleMode.scale_RectTransform, "(3.0, 4.0, 5.0)", LTVector3Mode.X)]
    [InlineData(LTScaleMode.scale_GameObject, "(1.0, 4.0, 1.0)", LTVector3Mode.Y)]
    [InlineData(LTRotateMode.rotate_RectTransform, "(0.0, 0.0, 30.0)", LTVector3Mode.X)]
    [InlineData(LTRotateMode.rotate_GameObject, "(10.0, 20.0, 30.0)")]
    [InlineData(LTRotateMode.rotateLocal_GameObject, "(10.0, 20.0, 30.0)", LTVector3Mode.Y)]
    [InlineData(LTRotateMode.rotateAround_GameObject, "(0.0, 0.0, 45.0)")]
    [InlineData(LTRotateMode.rotateAround_RectTransform, "(0.0, 0.0, 45.0)")]
    [InlineData(LTRotateMode.rotateAroundLocal_GameObject, "(0.0, 0.0, 45.0)")]
    [InlineData(LTRotateMode.rotateAroundLocal_RectTransform, "(0.0, 0.0, 45.0)")]
    [InlineData(LTColorMode.color_GameObject, "0 1")]
    [InlineData(LTColorMode.color_RectTransform, "0 1")]
    [InlineData(LTColorMode.colorText_RectTransform, "1 0")]
    public void LtTween_EachMode_EndsAtItsTarget(Enum mode, string want, LTVector3Mode vt = LTVector3Mode.XYZ)
    {
        Kit.Reset();
        GameObject go = Obj("g", Obj("parent").transform);
        go.transform.parent.localPosition = V(10, 0, 20);
        go.transform.localPosition = V(1, 2);
        Image image = go.AddComponent<Image>();
        Text text = go.AddComponent<Text>();
        CanvasGroup group = go.AddComponent<CanvasGroup>();
        var item = new Item { _gameobject = go, _fTime = 0.2f, _vtMode = vt, _vtValue = V(3, 4, 5), _fValue = 0.25f, _clrValue = new Color(1, 0, 0) };
        if (mode is LTCoordMode move) item._mode_move = move;
        if (mode is LTAlphaMode alpha) (item._ltType, item._mode_alpha) = (LTTweenType.Alpha, alpha);
        if (mode is LTScaleMode scale) (item._ltType, item._mode_scale) = (LTTweenType.Scale, scale);
        if (mode is LTColorMode color) (item._ltType, item._mode_color) = (LTTweenType.Color, color);
        if (mode is LTRotateMode rotate)
        {
            bool around = rotate >= LTRotateMode.rotateAround_GameObject;
            (item._ltType, item._mode_rotate, item._vtValue, item._fValue) = (LTTweenType.Rotate, rotate, around ? V(0, 0, 1) : V(10, 20, 30), 45);
        }
        var tw = go.AddComponent<LTTween>();
        tw._lstItems.Add(item);
        Assert.NotNull(tw.RunTween(0));
        Run(0.3f);
        string got = item._ltType switch
        {
            LTTweenType.Move => go.transform.position.ToString(),
            LTTweenType.Alpha => $"{image.color.a:F2} {group.alpha:F2} {text.color.a:F2}",
            LTTweenType.Scale => go.transform.localScale.ToString(),
            LTTweenType.Rotate => go.transform.localEulerAngles.ToString(),
            _ => $"{image.color.g} {text.color.g}",
        };
        Assert.Equal(want, got);
    }

    [Fact]
    public void LtTween_RunGroupAndRunTween_SkipRunningOrUnplayableItems()
    {
        Kit.Reset();
        GameObject a = Obj("a");
        var tw = Obj("tw").AddComponent<LTTween>();
        tw._lstItems.Add(new Item { _nGroup = 1, _gameobject = a, _fTime = 0.5f, _vtMode = LTVector3Mode.X, _vtValue = V(5, 0) });
        tw._lstItems.Add(new Item { _nGroup = 2, _gameobject = a, _fTime = 0.5f, _ltType = LTTweenType.Scale, _vtValue = V(2, 2, 2) });
        tw._lstItems.Add(new Item { _nGroup = 2, _gameobject = Obj("b"), _ltType = LTTweenType.Alpha });
        tw._lstItems.Add(null);

        tw.RunGroup(1);
        Assert.True(tw.IsGroupTweening(1) && !tw.IsGroupTweening(2));
        tw.RunGroup(1);
        Assert.Null(tw.RunTween(0));
        tw.RunGroup(2);
        Assert.True(tw.IsTweening(1));
        foreach (int i in new[] { -1, 2, 3, 9 }) Assert.Null(tw.RunTween(i));
        Run(0.25f);
        tw._lstItems[0]._bMoveOnTweening = true;
        Assert.NotNull(tw.RunTween(0));
        Run(0.6f);
        Assert.Equal(7.5f, a.transform.localPosition.x, 2);
        Near(V(2, 2, 2), a.transform.localScale);
    }

    [Fact]
    public void ShowEffects_PopFadeAndSlideInOnEnable_SlideOutOnClose()
    {
        Kit.Reset();
        GameObject panel = Obj("panel");
        panel.SetActive(false);
        panel.AddComponent<UIScaleAnimatoion>();
        Image image = Obj("bg", panel.transform).AddComponent<Image>();
        image.gameObject.AddComponent<UIFadeAnimation>();
        var slide = Obj("slide", panel.transform).AddComponent<UIMoveXAnimation>();
        slide.srcX = -500;
        slide.transform.localPosition = V(40, 7);
        var bag = panel.AddComponent<AniJinBiDaiZiChuXian>();
        bag.animatorDaizi = Obj("daizi", panel.transform).AddComponent<Animator>();
        bag.animatorDaizi.enabled = false;

        panel.SetActive(true);
        Assert.Equal((0.1f, -500f), (panel.transform.localScale.x, slide.transform.localPosition.x));
        Assert.True(bag.animatorDaizi.enabled);
        Run(0.6f);
        Near(Vector3.one, panel.transform.localScale);
        Near(V(40, 7), slide.transform.localPosition);
        Assert.Equal(216f / 255f, image.color.a, 3);

        bool closed = false;
        slide.Close(() => closed = slide.transform.localPosition.x == -500f);
        Run(0.6f);
        Assert.True(closed);
        Assert.Equal(Vector3.zero, slide.transform.localPosition);
    }

    [Fact]
    public void LoopEffects_PulseScrollAndDriftEachFrame()
    {
        Kit.Reset();
        GameObject pulse = Obj("pulse");
        pulse.SetActive(false);
        var scale = pulse.AddComponent<ScaleAnimatoion>();
        scale.targetScale = 2f;
        pulse.SetActive(true);
        var scroll = Obj("scroll").AddComponent<ScrollbarAnimation>();
        scroll.mScrollbar = scroll.gameObject.AddComponent<Scrollbar>();
        var particle = Obj("fire").AddComponent<csParticleMove>();

        Run(0.5f);
        Assert.Equal(2f, pulse.transform.localScale.x, 2);
        Run(0.5f);
        Assert.Equal(1f, pulse.transform.localScale.x, 2);
        Near(V(0, 0, -6), particle.transform.position);
        Run(0.25f);
        scale.StopAnimation();
        Run(0.25f);
        Assert.Equal(Vector3.one, pulse.transform.localScale);
        Run(3.5f);
        Assert.InRange(scroll.mScrollbar.value, 0.45f, 0.55f);
        Run(6f);
        Assert.InRange(scroll.mScrollbar.value, 0.85f, 0.95f);
    }

    static GameObject Coins<T>(string path, int n) where T : GoldAddAni1
    {
        GameObject root = Obj(path);
        root.SetActive(false);
        root.AddComponent<T>();
        for (int i = 0; i < n; i++) Obj("coin" + i, root.transform);
        RegisterPrefab(path, root);
        return root;
    }

    [Fact]
    public void GoldCoins_MyTestButtonsAndCoinToBag_FlyCoinsThenDestroyTheEffect()
    {
        Kit.Reset();
        GameObject canvas = Obj("Canvas");
        Obj("Button", canvas.transform).transform.localPosition = V(300, 500);
        Obj("Button1", canvas.transform).transform.localPosition = V(-300, 500);
        Obj("Effects").AddComponent<UIEffectManager>();
        var test = Obj("MyTest").AddComponent<MyTest>();
        test.prefabGoldAddAni1 = Coins<GoldAddAni1>("Fx/Gold1", 3);
        test.prefabGoldAddAni2 = Coins<GoldAddAni2>("Fx/Gold2", 3);
        test.prefabGoldAddAni2Min = Coins<GoldAddAni2>("Fx/Gold2Min", 1);
        test.transStart = Obj("start", canvas.transform).transform;
        var toBag = Obj("toBag").AddComponent<CoinToBagAnimation>();
        toBag.prefabCoins = test.prefabGoldAddAni2;
        Transform bag = toBag.transTargetBag = Obj("bag", canvas.transform).transform;
        bool done = false;
        toBag.actionCompelete = () => done = true;

        test.ClickTest1();
        test.ClickTest2();
        test.ClickTest3();
        toBag.StartAnimation();
        var fx = canvas.GetComponentsInChildren<GoldAddAni1>();
        Transform coin1 = fx[0].transform.GetChild(0), coin2 = fx[1].transform.GetChild(0);
        Run(0.15f);
        Assert.Equal(new[] { true, true, false }, fx[0].transform.Cast<Transform>().Select(c => c.gameObject.activeSelf));
        float least = 1f;
        for (int i = 0; i < 40; i++)
        {
            Tick();
            least = Math.Min(least, bag.localScale.x);
            if (i == 12) Assert.True(coin1.position == V(300, 500) && coin2 == null);
        }
        Run(1f);
        Assert.All(fx, f => Assert.True(f == null));
        Assert.InRange(least, 0.79f, 0.95f);
        Assert.True(done && bag.localScale == Vector3.one);
    }

    // With no start transform the arc begins at the effect's own place: apex 100 up, half the way across.
    [Fact]
    public void GoldCoins_WithoutAStart_ArcFromTheirOwnPlace()
    {
        Kit.Reset();
        Obj("Effects").AddComponent<UIEffectManager>();
        GameObject root = Obj("gold");
        root.SetActive(false);
        var gold = root.AddComponent<GoldAddAni2>();
        Transform coin = Obj("coin", root.transform).transform;
        root.transform.localPosition = V(200, -300);
        gold.transTarget = Obj("target").transform;
        gold.transTarget.localPosition = V(260, 300);
        root.SetActive(true);
        var seen = new List<Vector3>();
        for (int i = 0; i < 25; i++) { Tick(); seen.Add(coin.localPosition); }
        Assert.Contains(seen, p => (p - V(230, -200)).sqrMagnitude < 100f);
        Near(V(260, 300), seen.Last());
    }

    [Fact]
    public void ITweenSequencer_PlaysItsStepsOneAfterAnother()
    {
        Kit.Reset();
        GameObject go = Obj("seq");
        go.SetActive(false);
        var move = go.AddComponent<iTweenAnimation>();
        var grow = go.AddComponent<iTweenAnimation>();
        (move.to, move.time, grow.kind, grow.to, grow.time) = (V(0, 100), 0.5f, iTweenAnimation.Kind.Scale, V(2, 2, 1), 0.5f);
        go.AddComponent<ITweenSequencer>().sequence = new List<iTweenAnimation> { move, grow };
        go.SetActive(true);

        Run(0.25f);
        Assert.InRange(go.transform.localPosition.y, 40f, 60f);
        Assert.Equal(Vector3.one, go.transform.localScale);
        Run(1f);
        Near(V(0, 100), go.transform.localPosition);
        Near(V(2, 2, 1), go.transform.localScale);
    }

    [Theory]
    [InlineData(KeyCode.X, true)]
    [InlineData(KeyCode.Space, false)]
    public void DestroyEffect_KeyRemovesTheEffectWithItsChildren(KeyCode key, bool removed)
    {
        Kit.Reset();
        GameObject root = Obj("fx"), child = Obj("spark", root.transform);
        root.AddComponent<csDestroyEffect>();
        Tick();
        PressKey(key);
        Tick();
        Assert.Equal((removed, removed), (root == null, child == null));
    }

    [Fact]
    public void TestScene_SpaceSpawnsACopyForFiveSeconds()
    {
        Kit.Reset();
        var test = Obj("test").AddComponent<Test>();
        test.testObject = new GameObject("bullet");
        RegisterPrefab("Fx/bullet", test.testObject);
        Tick();
        PressKey(KeyCode.Space);
        Tick();
        GameObject copy = GameObject.Find("bullet(Clone)");
        Assert.InRange(copy.transform.position.x, -20, 19);
        Run(4.9f);
        Assert.False(copy == null);
        Run(0.2f);
        Assert.True(copy == null);
    }

    [Fact]
    public void MyTest_ClickTest_LogsEveryWindowHoldingTheTarget()
    {
        Kit.Reset();
        var test = Obj("MyTest").AddComponent<MyTest>();
        (test.targetIndex, test.arrayLength, test.constLength) = (3, 5, 3);
        Assert.Equal("[1-2-3###2-3-4###]", Log(test.ClickTest).Trim());
    }

    static WordQuestionItemCom Tile(WordComState state)
    {
        GameObject go = Obj("tile");
        for (int i = 0; i < 7; i++) Obj("look" + i, go.transform).AddComponent<Text>();
        var tile = go.AddComponent<WordQuestionItemCom>();
        tile.SetWordState(state);
        return tile;
    }

    static WordAnswerItemCom Answer(string word)
    {
        GameObject go = Obj("answer");
        Obj("text", go.transform).AddComponent<Text>();
        var answer = go.AddComponent<WordAnswerItemCom>();
        answer.SetWordNormal(word);
        return answer;
    }

    [Fact]
    public void WordTiles_SelectingOneDeselectsTheOthers_ClearingAWrongTileReturnsItsAnswer()
    {
        Kit.Reset();
        WordQuestionItemCom a = Tile(WordComState.UnSelected), b = Tile(WordComState.SelectedEmpty),
            c = Tile(WordComState.WrongSelected), d = Tile(WordComState.Normal), hidden = Tile(WordComState.None);
        WordAnswerItemCom answer = Answer("马");
        c.SetWordWrongSelected(answer);
        answer.gameObject.SetActive(false);
        object returned = null;
        MessageDispatcher.AddListener(Events.CLICK_QUESTION_GRID_ITEM_WRONG, m => returned = m.Data);

        a.ClickSelected();
        Assert.Equal(new[] { WordComState.SelectedEmpty, WordComState.UnSelected, WordComState.Wrong, WordComState.Normal, WordComState.None },
            new[] { a, b, c, d, hidden }.Select(t => t.GetWordState()));
        Assert.Equal(new[] { false, true, false, false, false, false, false }, a.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf));
        Assert.Equal(("", null), (a.GetCurrentText(), hidden.GetCurrentText()));

        c.ClickWrong();
        Assert.Same(answer, returned);
        Assert.True(answer.gameObject.activeSelf);
        Assert.Equal((WordComState.SelectedEmpty, WordComState.UnSelected), (c.GetWordState(), a.GetWordState()));
    }

    [Theory]
    [InlineData(WordComState.Finished, false, true)]
    [InlineData(WordComState.WrongSelected, true, true)]
    [InlineData(WordComState.SelectedEmpty, true, false)]
    [InlineData(WordComState.Correct, false, false)]
    public void WordTile_ClickFinishOrWrong_ClearsOnlyAFilledTile(WordComState state, bool wrong, bool clears)
    {
        Kit.Reset();
        WordQuestionItemCom tile = Tile(state);
        WordAnswerItemCom answer = Answer("当");
        tile.SetWordWrong(answer);
        answer.gameObject.SetActive(false);
        int sent = 0;
        MessageDispatcher.AddListener(Events.CLICK_QUESTION_GRID_ITEM_WRONG, m => sent++);

        if (wrong) tile.ClickWrong(); else tile.ClickFinish();
        Assert.Equal(clears ? WordComState.SelectedEmpty : state, tile.GetWordState());
        Assert.Equal((clears, wrong ? 1 : 0), (answer.gameObject.activeSelf, sent));
    }

    [Fact]
    public void WordAnswer_ClickHidesTheTileAndAnnouncesIt_ShowPopsItBack()
    {
        Kit.Reset();
        WordAnswerItemCom answer = Answer("先");
        object sender = null;
        MessageDispatcher.AddListener(Events.CLICK_ANSWER_GRID_ITEM, m => sender = m.Sender);

        answer.ClickItem();
        Assert.Same(answer, sender);
        Run(0.15f);
        Assert.True(answer.gameObject.activeSelf);
        Run(0.1f);
        Assert.False(answer.gameObject.activeSelf);
        Assert.Equal(Vector3.one, answer.transform.localScale);
        answer.Show();
        Run(0.2f);
        Assert.Equal(1.1f, answer.transform.localScale.x, 2);
        Run(0.2f);
        Assert.Equal(1f, answer.transform.localScale.x, 2);
    }

    [Fact]
    public void WordLevel_GridSizeFollowsTheDataBase_CheckAnswerNeedsTheWholeIdiom()
    {
        WordLevelInfo zero = WordLevelInfo.JsonToObject("{\"posx\":[0,2,5],\"posy\":[1,3,7]}"),
            one = WordLevelInfo.JsonToObject("{\"posx\":[1,3,6],\"posy\":[2,4,4],\"idiom\":[\"一马当先\",\"万事如意\"],\"answer\":[1]}");
        Assert.Equal((8, 2, 3), (zero.GetMaxRowColumn(), zero.GetPosX(1), zero.GetPosY(1)));
        Assert.Equal((6, 2, 3), (one.GetMaxRowColumn(), one.GetPosX(1), one.GetPosY(1)));
        Assert.True(one.IsAnswer(1) && !one.IsAnswer(0));
        Assert.Equal(new[] { WordCheckState.OK, WordCheckState.UNSURE, WordCheckState.ERROR },
            new[] { "马", "", "牛" }.Select(w => one.CheckAnswer("一", w, "当", "先")));
    }
}
