/*
 * Exercises level loading, each level's right and wrong paths, the win panel, the game panel and
 * PanelError on a booted scene. Play boots through Kit and registers the game panel, win panel and
 * level prefabs. It lets a builder add what the level's prefab would carry, loads the level
 * through GameManager and ticks once so the instance exists under the game panel's content. The
 * pointer helpers imitate the event system by calling handler interfaces directly with hand-built
 * PointerEventData. AssertWin and AssertError check the shared OK and error effects and the
 * delayed win panel, and LevelTests reuses all of these.
 */
using System;
using System.Linq;
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Level load, the levels, win, the game panel and PanelError.</summary>
public class PlayingTests
{
    // ---- host's part and pointer helpers (shared with LevelTests) ----

    /// <summary>Boots, builds Level/Game&lt;name&gt; (build adds what the level uses), loads `level` as the main panel does.</summary>
    internal static T Play<T>(int level, Action<T> build = null) where T : Component
    {
        // Kit.Boot resets the engine, the server state and every recorded static first, so each
        // Play starts as a fresh run of the app.
        Kit.Boot();
        Scene.Prefab<UIPanelGame>("UI/PanelGame");
        Scene.Prefab<UIPanelWin>("UI/PanelWin");
        T prefab = Scene.Prefab<T>("Level/" + typeof(T).Name);
        // The builder works on the registered prefab before LoadLevel, so whatever it adds is
        // expected on the copy that the load places under the content.
        build?.Invoke(prefab);
        GameManager.Instance.LoadLevel(level);
        EngineHost.Tick();
        // The level is found as an instance under the game content, not as the prefab the builder
        // changed.
        return Game.transGameContent.GetComponentInChildren<T>();
    }

    internal static UIPanelGame Game => UIPanelGame.Instance;

    /// <summary>
    /// Creates an empty object under parent, keeping local coordinates (SetParent with false), and
    /// places it at local x.
    /// </summary>
    internal static GameObject Child(Component parent, string name, float x = 0)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent.transform, false);
        obj.transform.localPosition = new Vector3(x, 0, 0);
        return obj;
    }

    internal static PointerEventData Ptr(Vector2 at, GameObject press, GameObject enter = null)
    {
        // The pressed object also serves as the dragged one, and enter is the object under the
        // pointer that a drop reports. No event system is attached.
        return new PointerEventData(null) { position = at, pointerPress = press, pointerDrag = press, pointerEnter = enter };
    }

    /// <summary>As the event system does: press on c, drag through xs, release (up, then click on the same object).</summary>
    internal static void Drag(Component c, params float[] xs)
    {
        // Starts at the component's world position and changes only x on each move, so xs are
        // world x values. The drag cast is reached only when xs is non-empty, which lets Tap (no
        // xs: down, up, click) work on components without a drag handler.
        Vector2 at = c.transform.position;
        (c as IPointerDownHandler)?.OnPointerDown(Ptr(at, c.gameObject));
        foreach (float x in xs)
        {
            at.x = x;
            ((IDragHandler)c).OnDrag(Ptr(at, c.gameObject));
        }
        (c as IPointerUpHandler)?.OnPointerUp(Ptr(at, c.gameObject));
        (c as IPointerClickHandler)?.OnPointerClick(Ptr(at, c.gameObject));
    }

    /// <summary>
    /// A tap is a Drag with no moves, so it also sends down, up and click.
    /// </summary>
    internal static void Tap(Component c) => Drag(c);

    /// <summary>
    /// The drop event carries the dragged object's position, that object as pointerDrag and the
    /// target as pointerEnter.
    /// </summary>
    internal static void Drop(Component target, GameObject dragged)
    {
        ((IDropHandler)target).OnDrop(Ptr(dragged.transform.position, dragged, target.gameObject));
    }

    /// <summary>The OK effect plays, and PanelWin opens with the level's win message after the delay.</summary>
    internal static void AssertWin(string message)
    {
        // Runs the engine until the OK effect shows (limit 3) and requires the win panel still
        // closed at that moment. The further 1.2 seconds cover its delay.
        Assert.True(EngineHost.RunUntil(() => Game.objOK.activeSelf, 3));
        Assert.False(Game.objError.activeSelf);
        Assert.Null(Kit.Open<UIPanelWin>());
        EngineHost.Run(1.2f);
        Assert.Equal(message, Kit.Open<UIPanelWin>()?.textWinTalk.text);
    }

    /// <summary>The error effect plays for a second, and no win follows.</summary>
    internal static void AssertError()
    {
        // Unlike AssertWin it does not wait: the error effect must already show when the wrong
        // action returns, and it must be gone after 1.2 seconds.
        Assert.True(Game.objError.activeSelf);
        Assert.False(Game.objOK.activeSelf);
        EngineHost.Run(1.2f);
        Assert.False(Game.objError.activeSelf);
        Assert.Null(Kit.Open<UIPanelWin>());
    }

    // ---- level load ----

    [Fact]
    public void StartLevel_LoadsTheLevelPrefabWithItsInfo()
    {
        Game48 level = Play<Game48>(7);

        // The level number, question and win message for level 7 are expected from the level data,
        // and the instance must sit directly under the game content.
        Assert.Equal("No.7", Game.textLevel.text);
        Assert.Equal("选出正确的答案", level.textQuestion.text);
        Assert.Equal("答对了！", level.levelInfo.messageWin);
        Assert.Same(Game.transGameContent, level.transform.parent);
    }

    [Fact]
    public void StartLevel_WithoutPrefab_ShowsHintAndCloses()
    {
        Play<Game5>(1);
        // Play registered only Game5's level prefab, so level 4 has none to load. The test expects
        // a hint, the game panel closed and the previous level gone.
        Game.StartLevel(4);
        EngineHost.Tick();

        Assert.Equal("正在拼命开发中...", Kit.Open<UIHintMessage>().textHint.text);
        Assert.Null(Kit.Open<UIPanelGame>());
        Assert.Null(Game.transGameContent.GetComponentInChildren<Game5>());
    }

    // ---- tap-choice levels ----

    [Theory]
    [InlineData(typeof(Game5), 1, "ClickOK", "ClickError")]
    [InlineData(typeof(Game8), 2, "ClickRight", "ClickError")]
    [InlineData(typeof(Game48), 7, "ClickOK", "ClickError")]
    [InlineData(typeof(Game49), 8, "ClickRight", "ClickError")]
    [InlineData(typeof(Game121), 13, "ClickRight", "ClickError")]
    [InlineData(typeof(Game146), 15, "ClickSun", "ClickElephent,ClickDog,ClickGriaffe,ClickSquirrel")]
    [InlineData(typeof(Game156), 16, "ClickWaterMelon", "ClickApple,ClickBanana,ClickStawberry")]
    [InlineData(typeof(Game157), 17, "ClickNum8", "ClickNum9,ClickNum10,ClickNum11")]
    public void TapChoice_WrongPlaysError_RightWins(Type type, int level, string right, string wrongs)
    {
        // Play is generic, so it is fetched by reflection and closed over the level type from the
        // row. Null is passed for the builder.
        var play = typeof(PlayingTests).GetMethod(nameof(Play), System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        var game = (GameBase)play.MakeGenericMethod(type).Invoke(null, new object[] { level, null });
        // Calls a click method by name, passing the level's own object when the method takes a
        // parameter.
        void Click(string name)
        {
            var method = type.GetMethod(name);
            method.Invoke(game, method.GetParameters().Length == 0 ? null : new object[] { game.gameObject });
        }

        // Each wrong choice must play the error without ending the level, because the right choice
        // is then clicked on the same instance.
        foreach (string wrong in wrongs.Split(','))
        {
            Click(wrong);
            AssertError();
        }
        Click(right);
        // The expected message comes from the level data rather than from the row.
        AssertWin(DataManager.Instance.GetLevel(level).messageWin);
    }

    // ---- entry levels ----

    [Fact]
    public void Game32_CounterReadingElevenWins()
    {
        Game32 game = Play<Game32>(4);
        // Twelve adds overshoot and are rejected. One reduce then leaves "11", which wins.
        for (int i = 0; i < 12; i++)
        {
            game.ClickAdd();
        }
        game.ClickOK();
        AssertError();

        game.ClickReduce();
        Assert.Equal("11", game.textNum.text);
        game.ClickOK();
        AssertWin("数得真仔细！");
    }

    [Fact]
    public void Game124_InputThreeWins()
    {
        Game124 game = Play<Game124>(14);
        // A leading zero is expected to fail even though "03" has the same value as the winning
        // "3".
        game.input.text = "03";
        game.ClickOK();
        AssertError();

        game.input.text = "3";
        game.ClickOK();
        AssertWin("算对了！");
    }

    // ---- drag and drop levels ----

    [Fact]
    public void Game16_DroppingOnePieceOnTheOtherJoinsThem()
    {
        Game16 game = Play<Game16>(3, g =>
        {
            foreach (GameObject piece in new[] { g.objOK1, g.objOK2 })
            {
                piece.AddComponent<Image>();
                piece.AddComponent<DragCom>();
                piece.AddComponent<DropCom>();
            }
            // Pieces at -300 and 300 and the target at 200 give distinct x values for the final
            // position check.
            g.objOK1.transform.localPosition = new Vector3(-300, 0, 0);
            g.objOK2.transform.localPosition = new Vector3(300, 0, 0);
            g.transTarget.localPosition = new Vector3(200, 0, 0);
        });
        DragCom drag = game.objOK1.GetComponent<DragCom>();
        // The DragCom events are wired here to the level's handlers for the first piece only.
        drag.onEventPointDown.AddListener(() => game.OnPointerDown(game.objOK1));
        drag.onEventPointUp.AddListener(() => game.OnPointerUp(game.objOK1));
        GameObject wrong = Child(game, "Wrong");

        // Tapping an unrelated object is the wrong path and must play the error.
        game.OnPointerClickError(wrong);
        AssertError();

        drag.OnPointerDown(Ptr(new Vector2(-300, 0), game.objOK1));
        // While held, the piece is expected not to be a raycast target; the release restores it.
        Assert.False(game.objOK1.GetComponent<Image>().raycastTarget);
        drag.OnDrag(Ptr(new Vector2(290, 0), game.objOK1));
        drag.OnPointerUp(Ptr(new Vector2(290, 0), game.objOK1));
        Assert.True(game.objOK1.GetComponent<Image>().raycastTarget);
        Drop(game.objOK2.GetComponent<DropCom>(), game.objOK1);

        AssertWin("拼好了，真棒！");
        // After the win the first piece sits at the target's x, 200, not at 290 where it was
        // released.
        Assert.Equal(200, game.objOK1.transform.position.x, 1);
    }

    [Fact]
    public void Game47_DraggingTheSunAwayOpensTheEyes()
    {
        Game47 game = Play<Game47>(6, Sun);
        ImageSun sun = game.rectTransSun.GetComponent<ImageSun>();

        // A drag ending at 300 stays within 400 of the start, so the eyes stay closed. A drag
        // ending at -450 goes beyond it, which hides the sun and opens the eyes.
        Drag(sun, 100, 300);
        Assert.True(game.objCloseEye.activeSelf);
        Assert.False(game.objOpenEye.activeSelf);

        Drag(sun, -100, -450);
        Assert.False(sun.gameObject.activeSelf);
        Assert.False(game.objCloseEye.activeSelf);
        Assert.True(game.objOpenEye.activeSelf);
        AssertWin("终于能睁眼了！");
    }

    internal static void Sun(Game47 g)
    {
        // The sun gets the level and the level's rect as its drag parent, and the open eye starts
        // hidden so the change can be seen.
        ImageSun sun = g.rectTransSun.gameObject.AddComponent<ImageSun>();
        sun.game47 = g;
        sun.parentRectTransform = (RectTransform)g.transform;
        g.objOpenEye.SetActive(false);
    }

    [Fact]
    public void Game56_DropOnTheAnswerWins_ReleaseElsewhereReverts()
    {
        Game56 game = Play<Game56>(9, g =>
        {
            Child(g, "Piece", -200).AddComponent<DragCom>();
            Child(g, "Answer", 250).AddComponent<DropCom>();
        });
        DragCom piece = game.GetComponentInChildren<DragCom>();
        DropCom answer = game.GetComponentInChildren<DropCom>();
        piece.onEventPointUp.AddListener(() => game.OnPointUpline(piece.gameObject));
        answer.onDropEvent.AddListener(() => game.OnDropAnswer(answer.gameObject));

        // Released at 100 with no drop, the piece stays there at first, is back at -200 after 0.3
        // seconds and then plays the error.
        Drag(piece, 100);
        Assert.Equal(100, piece.transform.localPosition.x, 1);
        EngineHost.Run(0.3f);
        Assert.Equal(-200, piece.transform.localPosition.x, 1);
        AssertError();

        // Dragged to the answer's x 250 and dropped on it.
        Drag(piece, 250);
        Drop(answer, piece.gameObject);
        AssertWin("放对了！");
    }

    [Fact]
    public void Game113_DuckOntoTheCloudWins_ElsewhereReverts()
    {
        Game113 game = Play<Game113>(12, g =>
        {
            g.objDuck.AddComponent<Image>();
            g.objDuck.AddComponent<DragCom>();
            g.objCloud.AddComponent<DropCom>();
            g.objCloud.transform.localPosition = new Vector3(0, 400, 0);
        });
        DragCom duck = game.objDuck.GetComponent<DragCom>();
        DropCom cloud = game.objCloud.GetComponent<DropCom>();
        duck.onEventPointDown.AddListener(() => game.PointDownDuck(game.objDuck));
        duck.onEventPointUp.AddListener(() => game.PointUpError(game.objDuck));
        cloud.onDropEvent.AddListener(() => game.OnDrop(game.objCloud));

        // Released at x 150 away from the cloud, the duck returns to x 0 within 0.3 seconds and is
        // a raycast target again before the error is checked.
        Drag(duck, 150);
        EngineHost.Run(0.3f);
        Assert.Equal(0, duck.transform.localPosition.x, 1);
        Assert.True(game.objDuck.GetComponent<Image>().raycastTarget);
        AssertError();

        // AssertWin also requires that the release before this drop left no error effect showing.
        Drag(duck, 10);
        Drop(cloud, game.objDuck);
        AssertWin("小鸭子飞起来了！");
    }

    [Fact]
    public void Game62_MergingToOneFireWins()
    {
        Game62 game = Play<Game62>(10, g =>
        {
            g.objFires = new[] { -300f, 0f, 300f }.Select(x => Fire(g, x)).ToArray();
        });
        ButtonFire[] fires = game.objFires.Select(f => f.GetComponent<ButtonFire>()).ToArray();

        // A tap without moving is the wrong path.
        Tap(fires[0]);
        AssertError();

        // While dragged, fire 0 is expected on sorting order 2, above fire 1 on 1.
        Drag(fires[0], -100, -10);
        Assert.Equal(2, fires[0].GetComponent<Canvas>().sortingOrder);
        Assert.Equal(1, fires[1].GetComponent<Canvas>().sortingOrder);
        // Fires 0 and 2 are both dropped onto fire 1. Afterwards both are hidden and fire 1 is
        // expected at scale 1.44, still without a win.
        Drop(fires[1], fires[0].gameObject);
        Drag(fires[2], 10);
        Drop(fires[1], fires[2].gameObject);
        Assert.False(fires[0].gameObject.activeSelf || fires[2].gameObject.activeSelf);
        Assert.Equal(1.44f, fires[1].transform.localScale.x, 3);
        Assert.Null(Kit.Open<UIPanelWin>());

        // Tapping the one remaining fire wins and turns its canvas's sorting override off.
        Tap(fires[1]);
        Assert.False(fires[1].GetComponent<Canvas>().overrideSorting);
        AssertWin("熊熊大火！");
    }

    internal static GameObject Fire(Game62 g, float x)
    {
        // Each fire gets an Image, a Canvas that overrides sorting and a ButtonFire linked to the
        // level and its rect. The x in the name keeps the three names distinct.
        GameObject fire = Child(g, "Fire" + x, x);
        fire.AddComponent<Image>();
        fire.AddComponent<Canvas>().overrideSorting = true;
        ButtonFire button = fire.AddComponent<ButtonFire>();
        button.game62 = g;
        button.parentRectTransform = (RectTransform)g.transform;
        return fire;
    }

    [Fact]
    public void Game121_ShakingTheHenShowsTheChickThatWins()
    {
        Game121 game = Play<Game121>(13, Chickens);
        ButtonChicken hen = game.transform.Find("ButtonHen").GetComponent<ButtonChicken>();

        Tap(hen);
        AssertError();
        Drag(hen, 60, -60, 60, -60, 60, -60, 60, -60, 60, -60);
        Assert.True(game.rectTransformSmallChicken.gameObject.activeSelf);
        // The chick appears at x -60, the last position the hen was dragged to, and there is no
        // win until it is tapped.
        Assert.Equal(-60, game.rectTransformSmallChicken.anchoredPosition.x, 1);
        Assert.Null(Kit.Open<UIPanelWin>());

        // One tick runs before the chick is tapped.
        EngineHost.Tick();
        Tap(game.rectTransformSmallChicken.GetComponent<ButtonChicken>());
        AssertWin("找到小鸡了！");
    }

    internal static void Chickens(Game121 g)
    {
        // Only the hen is marked bBornChicken. The chick is renamed ButtonSmall and starts
        // inactive, and both get the level and its rect as drag parent.
        ButtonChicken hen = Child(g, "ButtonHen").AddComponent<ButtonChicken>();
        ButtonChicken chick = g.rectTransformSmallChicken.gameObject.AddComponent<ButtonChicken>();
        chick.name = "ButtonSmall";
        chick.gameObject.SetActive(false);
        hen.bBornChicken = true;
        foreach (ButtonChicken b in new[] { hen, chick })
        {
            b.game121 = g;
            b.parentRectTransform = (RectTransform)g.transform;
        }
    }

    [Fact]
    public void Game8_DraggingTheCoverAwayAndTappingTheMelonWins()
    {
        Game8 game = Play<Game8>(2, g =>
        {
            foreach (string name in new[] { "ButtonRight", "ButtonCover" })
            {
                ButtonWaterMelon b = Child(g, name).AddComponent<ButtonWaterMelon>();
                b.game8 = g;
                b.parentRectTransform = (RectTransform)g.transform;
            }
        });
        ButtonWaterMelon melon = game.transform.Find("ButtonRight").GetComponent<ButtonWaterMelon>();
        ButtonWaterMelon cover = game.transform.Find("ButtonCover").GetComponent<ButtonWaterMelon>();

        // Tapping the cover is wrong, while dragging it to 350 moves it without any effect.
        // Tapping the melon then wins.
        Tap(cover);
        AssertError();
        Drag(cover, 200, 350);
        Assert.Equal(350, cover.transform.localPosition.x, 1);
        Assert.False(Game.objError.activeSelf || Game.objOK.activeSelf);

        Tap(melon);
        AssertWin("原来藏在这里！");
    }

    [Theory]
    [InlineData(typeof(ImageCar))]
    [InlineData(typeof(ImageHair))]
    public void FreeDragImages_FollowThePointerFromTheGrabPoint(Type type)
    {
        // The image starts at local x 100 and is grabbed at x 90, 10 to its left. It keeps that
        // offset, so a pointer at (-200, 40) puts it at (-190, 40).
        Game57 level = Play<Game57>(20, g => Child(g, "Image", 100).AddComponent(type));
        Component image = level.GetComponentsInChildren<Component>().First(type.IsInstanceOfType);
        // The image type comes from the row, so its public parentRectTransform field is set by
        // reflection.
        type.GetField("parentRectTransform").SetValue(image, (RectTransform)level.transform);

        ((IPointerDownHandler)image).OnPointerDown(Ptr(new Vector2(90, 0), image.gameObject));
        ((IDragHandler)image).OnDrag(Ptr(new Vector2(-200, 40), image.gameObject));

        Assert.Equal(new Vector2(-190, 40), ((RectTransform)image.transform).anchoredPosition);
    }

    // ---- hold levels ----

    [Fact]
    public void Game38_HoldingOneAndThreeTogetherWins()
    {
        Game38 game = Play<Game38>(5, Grid);
        Press(game, 1, 3);
        Assert.True(game.objOKLine1.activeSelf);
        Assert.Same(game.spriteO, game.btn3.sprite);
        AssertWin("三个连成一线了！");
    }

    internal static void Grid(Game38 g)
    {
        // Named O and X sprites let tests tell which mark a button shows.
        g.spriteO = new Sprite { name = "O" };
        g.spriteX = new Sprite { name = "X" };
        foreach (Image btn in new[] { g.btn1, g.btn3, g.btn5, g.btn8 })
        {
            // The first three characters of each button's name are replaced by "Button", giving
            // the names that Press and Find look up.
            btn.name = "Button" + btn.name.Substring(3);
            btn.gameObject.AddComponent<ButtonMultiTouch>();
        }
    }

    /// <summary>Fingers go down on each button in turn (wired as the prefab's ButtonMultiTouch events), then all lift.</summary>
    internal static void Press(Game38 game, params int[] buttons)
    {
        // Listeners are added on every call, so a second Press on the same level adds another set.
        var touches = buttons.Select(n => game.transform.Find("Button" + n).GetComponent<ButtonMultiTouch>()).ToList();
        foreach (ButtonMultiTouch t in touches)
        {
            t.onEventPointDown.AddListener(() => game.PressBtn(t.gameObject));
            t.onEventPointUp.AddListener(() => game.UpPressBtn(t.gameObject));
            t.OnPointerDown(Ptr(Vector2.zero, t.gameObject));
        }
        // Fingers lift only after every button is down, which makes the presses count as held
        // together.
        touches.ForEach(t => t.OnPointerUp(Ptr(Vector2.zero, t.gameObject)));
    }

    [Fact]
    public void Game242_HoldingUntilPressOverSavesTheEarth()
    {
        Game242 game = Play<Game242>(18, Bomb);
        game.pointDown();
        // After 2.5 seconds of holding, the timer is expected to read "3" and the button to show
        // the pressed sprite.
        EngineHost.Run(2.5f);
        Assert.Equal("3", game.textTime.text);
        Assert.Same(game.imageButtonPress, game.imageButton.sprite);

        game.pointPressOver();
        game.pointUp();
        Assert.True(game.objEarth.activeSelf);
        Assert.False(game.objBomb.activeSelf);
        Assert.False(game.textTime.gameObject.activeSelf);
        AssertWin("地球得救了！");
    }

    internal static void Bomb(Game242 g)
    {
        // Named sprites let the tests check which one the button shows.
        g.imageButtonNormal = new Sprite { name = "normal" };
        g.imageButtonPress = new Sprite { name = "press" };
    }

    // ---- copy, rate, no-behaviour level ----

    [Fact]
    public void Game81_CopyingTheElephantWins()
    {
        Game81 game = Play<Game81>(11, g =>
        {
            // The two elephants at -200 and 200 give the copy an x to be checked against.
            g.objElephentLeft.transform.localPosition = new Vector3(-200, 0, 0);
            g.objElephentRight.transform.localPosition = new Vector3(200, 0, 0);
        });
        Assert.False(game.objBtnCopy.activeSelf);
        game.ClickWatchVideo();
        // Watching the video only shows a hint and does not reveal the copy button.
        Assert.Equal("看视频，我依旧孤单..", Kit.Open<UIHintMessage>()?.textHint.text);

        game.ShowCopyButton();
        Assert.True(game.objBtnCopy.activeSelf);
        game.StartCopy();
        AssertWin("大象有伙伴了！");
        // Unity names instantiated copies after their source with a parenthesised suffix. Exactly
        // one copy must exist, at the right elephant's x of 200, while the original stays at -200.
        var elephants = game.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("objElephent(")).ToList();
        Assert.Equal(-200, game.objElephent.transform.position.x, 1);
        Assert.Equal(200, Assert.Single(elephants).position.x, 1);
    }

    [Fact]
    public void Gamerate_RatingShowsTheDialogThenWins()
    {
        Gamerate game = Play<Gamerate>(19);
        game.ClickError(game.gameObject);
        AssertError();

        // The right choice shows the OK effect and a rating dialog.
        game.Click100(game.gameObject);
        Assert.True(Game.objOK.activeSelf);
        UIMessage box = Kit.Open<UIMessage>();
        Assert.Equal("如果您喜欢请到市场给我们一个鼓励吧。", box.textContent.text);
        EngineHost.Run(1.2f);
        // Unlike other levels, the win panel does not follow after the usual delay; it waits for
        // the dialog's OK.
        Assert.Null(Kit.Open<UIPanelWin>());

        box.ClickOK();
        Assert.Equal("正在去往应用市场...", Kit.Open<UIHintMessage>()?.textHint.text);
        // After OK a hint is shown, and 0.6 seconds later the OK effect is gone and the win panel
        // shows its message.
        EngineHost.Run(0.6f);
        Assert.False(Game.objOK.activeSelf);
        Assert.Equal("谢谢你的鼓励！", Kit.Open<UIPanelWin>()?.textWinTalk.text);
    }

    [Fact]
    public void Game57_LoadsWithoutBehaviour()
    {
        // A level with no behaviour still loads and shows its number, and no effect plays within a
        // second.
        Game57 level = Play<Game57>(20);
        Assert.NotNull(level);
        Assert.Equal("No.20", Game.textLevel.text);
        EngineHost.Run(1f);
        Assert.False(Game.objOK.activeSelf || Game.objError.activeSelf);
    }

    // ---- win ----

    [Fact]
    public void Win_StoresTheNextLevel_AndNextLevelStartsIt()
    {
        Game5 game = Play<Game5>(1);
        // Level 2's prefab is registered so that ClickNextLevel has something to load.
        Scene.Prefab<Game8>("Level/Game8");
        int changed = 0;
        MessageDispatcher.AddListener(Events.LEVEL_CHANGED, m => changed++);

        game.ClickOK(game.gameObject);
        AssertWin("观察力真不错！");
        // The stored level moves from 1 (the default read here) to 2, and LEVEL_CHANGED fires
        // exactly once for the win.
        Assert.Equal(2, PlayerPrefs.GetInt("USER_LEVEL", 1));
        Assert.Equal(1, changed);

        Kit.Open<UIPanelWin>().ClickNextLevel();
        // Next level closes the win panel and replaces Game5 with Game8 under the same content
        // after one tick.
        EngineHost.Tick();
        Assert.Null(Kit.Open<UIPanelWin>());
        Assert.Equal("No.2", Kit.Open<UIPanelGame>().textLevel.text);
        Assert.Null(Game.transGameContent.GetComponentInChildren<Game5>());
        Assert.Equal("哪一个是真正的西瓜？", Game.transGameContent.GetComponentInChildren<Game8>().textQuestion.text);
    }

    // ---- game panel and PanelError ----

    [Fact]
    public void GamePanel_HintSpendsEnergy_ResetRestarts_SkipHints_CloseCloses()
    {
        Game32 game = Play<Game32>(4);
        Game.ClickHint();
        // One hint is expected to leave energy at 1 and to show both hint lines in a message box.
        Assert.Equal(1, UserData.GetEnergy());
        Assert.Equal("1:大三角形里还藏着小三角形\n2:答案是11", Kit.Open<UIMessage>().textContent.text);
        Kit.Open<UIMessage>().ClickOK();

        game.ClickAdd();
        // Reset builds a new instance with an empty counter and keeps the level number.
        Game.ClickReset();
        EngineHost.Tick();
        Game32 again = Game.transGameContent.GetComponentInChildren<Game32>();
        Assert.NotSame(game, again);
        Assert.Equal("", again.textNum.text);
        Assert.Equal("No.4", Game.textLevel.text);

        // Skip only shows a hint; Close then closes the game panel.
        Game.ClickSkip();
        Assert.Equal("敬请期待", Kit.Open<UIHintMessage>().textHint.text);
        Game.ClickClose();
        Assert.Null(Kit.Open<UIPanelGame>());
    }

    [Fact]
    public void PanelError_HintThenContinueCloses()
    {
        Kit.Boot();
        Scene.Prefab<UIPanelError>("UI/PanelError");
        // Only the error panel is registered and opened through UIManager. Hint followed by
        // continue must close it.
        UIPanelError panel = UIManager.OpenUI("PanelError").GetComponent<UIPanelError>();

        panel.ClickHint();
        panel.ClickContinue();
        Assert.Null(Kit.Open<UIPanelError>());
    }
}
