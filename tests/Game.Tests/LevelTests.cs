/*
 * Checks single level rules at their edges. Each test loads a level through PlayingTests.Play,
 * with a builder that adds the components the level needs, and drives it with the shared helpers
 * Press, Drag, Drop and Tap. It then reads sprites, active flags and the open panel. Theory rows
 * pair an input with the expected outcome: winning cases finish through AssertWin and losing ones
 * through AssertError, which also waits out the error effect.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static PlayingTests;

/// <summary>The rules the levels rest on.</summary>
public class LevelTests
{
    [Theory]
    [InlineData(new[] { 5, 8 }, "objOKLine2", true)]
    [InlineData(new[] { 1, 8 }, null, false)]
    [InlineData(new[] { 3, 5 }, "objErrorLine1", false)]
    [InlineData(new[] { 1, 5 }, "objErrorLine2", false)]
    [InlineData(new[] { 8 }, "objErrorLine1", false)]
    public void Game38_OnlyOneAndThreeOrFiveAndEightHeldTogetherWin(int[] buttons, string line, bool win)
    {
        Game38 game = Play<Game38>(5, Grid);
        Press(game, buttons);

        string[] lines = { "objOKLine1", "objOKLine2", "objErrorLine1", "objErrorLine2" };
        Assert.Equal(line, lines.SingleOrDefault(n => game.transform.Find(n).gameObject.activeSelf));
        Assert.All(buttons, n => Assert.Same(game.spriteO, game.transform.Find("Button" + n).GetComponent<Image>().sprite));
        Assert.Equal(line == "objErrorLine1", game.btn1.sprite == game.spriteX);
        Assert.Equal(line == "objErrorLine2", game.btn8.sprite == game.spriteX);
        if (win)
        {
            AssertWin("三个连成一线了！");
            return;
        }
        AssertError();
        // Once AssertError has run its 1.2 seconds, both X marks are expected cleared back to a
        // null sprite and every line hidden again.
        Assert.Null(game.btn1.sprite);
        Assert.Null(game.btn8.sprite);
        Assert.DoesNotContain(lines, n => game.transform.Find(n).gameObject.activeSelf);
    }

    /// <summary>
    /// 400 is the boundary. A drag to exactly 400 or -400 keeps the eyes closed, and one unit
    /// further in either direction wins.
    /// </summary>
    [Theory]
    [InlineData(400f, false)]
    [InlineData(401f, true)]
    [InlineData(-400f, false)]
    [InlineData(-401f, true)]
    public void Game47_TheSunMustBeMoreThan400Away(float x, bool win)
    {
        Game47 game = Play<Game47>(6, Sun);
        Drag(game.rectTransSun.GetComponent<ImageSun>(), x);

        Assert.Equal(win, game.objOpenEye.activeSelf);
        Assert.Equal(!win, game.rectTransSun.gameObject.activeSelf);
        // The win panel opens only after a delay, so engine time is run before it is looked for.
        EngineHost.Run(1.5f);
        Assert.Equal(win, Kit.Open<UIPanelWin>() != null);
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(1, true)]
    [InlineData(2, false)]
    public void Game62_ExactlyOneFireLeftIsRight(int left, bool ok)
    {
        // Three fires are built at -300, 0 and 300. Every fire after the first `left` is hidden,
        // so only left = 1 leaves exactly one active, the one case where CheckOK must be true.
        Game62 game = Play<Game62>(10, g => g.objFires = new[] { -300f, 0f, 300f }.Select(x => Fire(g, x)).ToArray());
        foreach (GameObject fire in game.objFires.Skip(left))
        {
            fire.SetActive(false);
        }
        Assert.Equal(ok, game.CheckOK());
    }

    [Fact]
    public void ButtonChicken_TheNinthShakeShowsTheChick()
    {
        Game121 game = Play<Game121>(13, Chickens);
        ButtonChicken hen = game.transform.Find("ButtonHen").GetComponent<ButtonChicken>();

        // the first drag sets the reference point; each later swing of 120 counts as one shake
        Drag(hen, 60, -60, 60, -60, 60, -60, 60, -60, 60);
        // Nine positions give eight swings of 120 after the reference point, one shake short.
        Assert.False(game.rectTransformSmallChicken.gameObject.activeSelf);
        // Ten positions give nine swings, enough for the chick to appear.
        Drag(hen, 60, -60, 60, -60, 60, -60, 60, -60, 60, -60);
        Assert.True(game.rectTransformSmallChicken.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Game242_ReleasingBeforePressOverBlowsUp(bool pressOver)
    {
        Game242 game = Play<Game242>(18, Bomb);
        // The button is held for one second, then released either directly or after
        // pointPressOver. Only the pressOver path wins.
        game.pointDown();
        EngineHost.Run(1f);
        if (pressOver)
        {
            game.pointPressOver();
        }
        game.pointUp();

        Assert.Same(game.imageButtonNormal, game.imageButton.sprite);
        Assert.Equal(!pressOver, game.objBomb.activeSelf);
        Assert.Equal(pressOver, game.objEarth.activeSelf);
        if (pressOver)
        {
            AssertWin("地球得救了！");
            return;
        }
        AssertError();
        // After the error effect has run out, the earth is expected back and the bomb hidden
        // again.
        Assert.True(game.objEarth.activeSelf);
        Assert.False(game.objBomb.activeSelf);
    }

    [Fact]
    public void Game16_EitherPieceMayBeDroppedOnTheOther_NothingElse()
    {
        Game16 game = Play<Game16>(3, g =>
        {
            g.objOK1.AddComponent<DropCom>();
            g.objOK2.AddComponent<DropCom>();
        });
        // Dropping onto an unrelated child gives no win even after the delay. Only the other piece
        // counts.
        Drop(game.objOK1.GetComponent<DropCom>(), Child(game, "Other"));
        EngineHost.Run(1.5f);
        Assert.Null(Kit.Open<UIPanelWin>());

        Drop(game.objOK1.GetComponent<DropCom>(), game.objOK2);
        AssertWin("拼好了，真棒！");
    }

    [Fact]
    public void DragCom_ReleaseWithoutMoveIsATap_RevertGoesBackToTheLayout()
    {
        // The piece starts at local x -200, so that RevertPos can be checked against this layout
        // position.
        Game56 game = Play<Game56>(9, g => Child(g, "Piece", -200).AddComponent<DragCom>());
        DragCom piece = game.GetComponentInChildren<DragCom>();
        int taps = 0;
        piece.onEventClick.AddListener(() => taps++);

        Tap(piece);
        // A release after movement does not count as a tap even though Drag still sends a click,
        // so taps stays at 1. The piece ends at the last pointer x, 120.
        Drag(piece, 50, 120);
        Assert.Equal(1, taps);
        Assert.Equal(120, piece.transform.localPosition.x, 1);
        Tap(piece);
        Assert.Equal(2, taps);
        piece.RevertPos();
        Assert.Equal(-200, piece.transform.localPosition.x, 1);
    }

    [Fact]
    public void Game32_CounterStaysAtZeroOrEmpty_AndCountsOnFromClear()
    {
        // Reducing from the empty start leaves the text empty, and from 1 two reductions stop at
        // "0". Clear empties the count, so the next Add shows "1" rather than continuing.
        Game32 game = Play<Game32>(4);
        game.ClickReduce();
        Assert.Equal("", game.textNum.text);
        game.ClickAdd();
        game.ClickReduce();
        game.ClickReduce();
        Assert.Equal("0", game.textNum.text);
        game.ClickAdd();
        game.ClickClear();
        game.ClickAdd();
        Assert.Equal("1", game.textNum.text);
    }

}
