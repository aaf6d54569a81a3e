/*
 * Checks small helpers and data lookups: level and grade tables, date and colour parsing,
 * shuffling, log formatting and the LitJson importers. It also checks two demo components that are
 * driven by EngineHost ticks and GUI presses. The static import lets Tick, Run, PressGuiButton and
 * LoadedLevel be used without the EngineHost prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

/// <summary>Utilities, data lookups, demo scenes.</summary>
public class UtilityTests
{
    [Fact]
    public void DataManager_ReadsEveryLevel_GradeIsTheLastWhoseMinIsBelowIt()
    {
        Kit.Reset();
        DataManager data = DataManager.Instance;
        data.Init();
        LevelInfo first = data.GetLevel(1);
        Assert.Equal(("找出与众不同的那一个", "观察力真不错！"), (first.question, first.messageWin));
        Assert.Equal("1:仔细看每一个图案\n2:只有一个和其他的不一样", first.getHintMessage());
        // ParseInfo splits on ^ into key, question, hint and win text; a single hint comes back
        // without numbering.
        Assert.Equal("only", LevelInfo.ParseInfo("k^q^only^win").getHintMessage());
        int level = 1;
        // GetLevelPrefabName returns "未找到" past the last level. The loop stops at 21, so levels 1
        // to 20 exist, and each level's key is "level_info_" plus its prefab name.
        for (; data.GetLevelPrefabName(level) != "未找到"; level++)
            Assert.Equal("level_info_" + data.GetLevelPrefabName(level), data.GetLevel(level).key);
        Assert.Equal(21, level);
        LevelGrade grade = data.GetAllGrades()[1];
        Assert.Equal((2, 4, 8, 10, 50, 50, 50), (grade.GetGrade(), grade.GetLevelMin(), grade.GetLevelTo(), grade.GetMinCash(), grade.GetMaxCash(), grade.GetCashReward(), grade.GetChance()));
        Assert.NotNull(grade.LoadSprite());
        // A grade applies once the current level is above its minimum. Grade 2 has minimum 4, so
        // level 4 still falls in the first grade and level 5 in the second.
        foreach ((int current, string name) in new[] { (1, "书童"), (4, "书童"), (5, "秀才"), (17, "状元") })
        {
            UserData.SetCurrentLevel(current);
            Assert.Equal(name, data.GetCurrentLevelGrade().GetName());
        }
    }

    [Fact]
    public void DateUtil_CountsCalendarDaysAndSeconds()
    {
        // Calendar days are counted, so two minutes that cross midnight give 1.
        Assert.Equal(1, DateUtil.DateDiff(new DateTime(2020, 1, 1, 23, 59, 0), new DateTime(2020, 1, 2, 0, 1, 0)));
        Assert.Equal(90, DateUtil.SecondsDiff("2020-01-01 00:00:00", "2020-01-01 00:01:30"));
        Assert.Equal(new DateTime(2021, 12, 5), DateUtil.DateStringToDateTime("2021-12-5"));
        Assert.Matches(@"^\d{14}$", DateUtil.GetNow());
    }

    [Fact]
    public void ColorUtil_ReadsRrGgBbAa()
    {
        // The hex is read as RRGGBBAA: FF is 1, 00 is 0, 80 is 128/255 and 33 is 51/255.
        Assert.Equal(new Color(1, 0, 128 / 255f, 51 / 255f), ColorUtil.HexToColor("FF008033"));
    }

    [Fact]
    public void MyRandom_ShufflesACopyOfTheItems()
    {
        int[] source = { 1, 2, 3, 4, 5, 6, 7, 8 };
        var random = new MyRandom<int>(source);
        // Changing the source after construction leaves GetItems unchanged, so MyRandom keeps its
        // own copy. The shuffled list is still a permutation of 1 to 8.
        source[0] = 99;
        Assert.Equal(Enumerable.Range(1, 8), random.GetDisruptedItemsList().OrderBy(i => i));
        Assert.Equal(1, random.GetItems()[0]);
        Assert.Equal(new[] { 7 }, new MyRandom<int>(new[] { 7 }).GetDisruptedItems());
    }

    [Fact]
    public void LogUtility_PrintsOneKeyValueALine()
    {
        // Each pair is printed as key:value on its own line, followed by one blank line. An empty
        // dictionary prints nothing, and bytes are printed as text after "print byte[]:".
        Assert.Equal("a:1\nb:x\n\n", ComponentTests.Log(() => LogUtility.print(new Dictionary<string, object> { ["a"] = 1, ["b"] = "x" })));
        Assert.Equal("", ComponentTests.Log(() => LogUtility.print(new Dictionary<string, string>())));
        Assert.Equal("print byte[]:hi\n", ComponentTests.Log(() => LogUtility.print(new byte[] { 104, 105 })));
    }

    [Fact]
    public void JsonImporterExt_FillsIntAndStringFieldsFromTheOtherType()
    {
        // After registration, a JSON number can fill a string field and a JSON string can fill an
        // int field. A string that doesn't parse, such as "x", leaves the field at 0.
        JsonImporterExt.RegisterCustomJsonParse();
        Assert.Equal("3", JsonMapper.ToObject<LevelGrade>("{\"Grade\":3}").Grade);
        Assert.Equal(12, JsonMapper.ToObject<WordLevelInfo>("{\"id\":\"12\"}").id);
        Assert.Equal(0, JsonMapper.ToObject<WordLevelInfo>("{\"id\":\"x\"}").id);
    }

    [Fact]
    public void Entry_GuiButtons_LoadTheirScenes()
    {
        Kit.Reset();
        new GameObject("Entry").AddComponent<Entry>();
        // No scene is loaded on the first tick; each GUI button loads its scene on the tick after
        // the press.
        Tick();
        Assert.Null(LoadedLevel);
        foreach ((string label, string scene) in new[] { ("AnalyticsEntry", "AnalyticsEntry"), ("Push", "PushDemo"), ("Social", "SocialDemo") })
        {
            PressGuiButton(label);
            Tick();
            Assert.Equal(scene, LoadedLevel);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LeanTester_ReportsUnfinishedTestsAtTheTimeout(bool finished)
    {
        Kit.Reset();
        (LeanTest.testsFinished, LeanTest.tests, LeanTest.passes) = (finished, 3, 2);
        // With a one-second timeout, nothing is logged at 0.9 seconds. At 1.2 seconds unfinished
        // tests are reported, and FAILED is the 3 tests minus the 2 passes, which is 1.
        new GameObject("tester").AddComponent<LeanTester>().timeout = 1f;
        Assert.Equal("", ComponentTests.Log(() => Run(0.9f)));
        string log = ComponentTests.Log(() => Run(0.3f));
        Assert.Equal(finished ? "" : "<b>Tests timed out!</b>\n<b>Final Report:</b> PASSED:2 FAILED:1\n", log);
    }
}
