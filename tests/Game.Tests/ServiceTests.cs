/*
 * Drives the game's web, ad, analytics, Android-bridge and remote-switch code against the
 * EngineHost fakes and the Kit test server. Web calls are pumped with EngineHost.RunUntil until
 * their callbacks fire. Ad and analytics behaviour is checked through the recorded Android calls
 * and the captured log text. The weighted ad network is chosen by registering fake Java answers.
 * Each test calls Kit.Reset first, and ad tests then call Build, because the ad paths and
 * SettingsData depend on the config and the release flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ByteDance.Union;
using com.ootii.Messages;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

/// <summary>Web requests, ads, analytics and the Android bridge, remote switches.</summary>
public class ServiceTests
{
    /// <summary>
    /// Per the tests below, Img returns a PNG that is one pixel high, and Missing answers 404 to a
    /// GET and "405 Method Not Allowed" to a POST.
    /// </summary>
    const string Img = "http://ipmapi.example/img/a.png", Missing = "http://ipmapi.example/none";

    /// <summary>
    /// Keeps the recorded Android calls with the given method name, in the order they were made, so
    /// tests can assert counts and arguments.
    /// </summary>
    static List<AndroidCall> Calls(string method) => EngineHost.AndroidCalls.Where(c => c.Method == method).ToList();

    // The config of a build with the given release flag.
    static void Build(bool release)
    {
        // Ad tests call this helper because ADManager and SettingsData.IsDebug read the release
        // flag: a non-release build counts as debug, and its ads are skipped.
        Config.Init();
        ProgressTests.SetRelease(release);
    }

    // ---- 31: web requests ----

    [Fact]
    public void WebRequest_DownloadsFromTheServer()
    {
        Kit.Reset();
        var web = C_UnityWebRequest.Instance;
        // The file goes into its own temp folder so the whole folder can be removed after the
        // check.
        string file = Path.Combine(Path.GetTempPath(), "game-tests-download", "a.png");
        string text = null; bool saved = false; Texture2D texture = null; AssetBundle bundle = null; AudioClip clip = null;
        web.Get("http://api.torrarix.com/dratevel/goods/list", r => text = r.downloadHandler.text);
        web.DownloadFile(Img, file, r => saved = r.responseCode == 200);
        web.GetTexture(Img, t => texture = t);
        web.GetAssetBundle(Img, b => bundle = b);
        web.GetAudioClip(Img, c => clip = c);
        // All five requests run at once; the assertion fails if RunUntil returns false before
        // every callback has fired.
        Assert.True(EngineHost.RunUntil(() => text != null && saved && texture != null && bundle != null && clip != null));
        Assert.Contains("礼品1", text);
        // The header is read before the folder is deleted on the next line.
        byte[] head = File.ReadAllBytes(file).Take(4).ToArray();
        Directory.Delete(Path.GetDirectoryName(file), true);
        // These are the first four bytes of a PNG signature, which shows that DownloadFile wrote
        // the raw response bytes.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, head);
        Assert.Equal(1, texture.height);
    }

    [Fact]
    public void WebRequest_ErrorsGiveNothing()
    {
        Kit.Reset();
        var web = C_UnityWebRequest.Instance;
        long code = 0; int nulls = 0; bool clip = false;
        web.Get(Missing, r => code = r.responseCode);
        // A null result adds 1 and a real object adds 100, so a total of exactly 2 means the
        // texture and bundle callbacks each fired once, both with null.
        web.GetTexture(Missing, t => nulls += t == null ? 1 : 100);
        web.GetAssetBundle(Missing, b => nulls += b == null ? 1 : 100);
        web.GetAudioClip(Missing, c => clip = true);
        Assert.True(EngineHost.RunUntil(() => code != 0 && nulls >= 2));
        // The extra 0.2 seconds give a late audio-clip callback time to fire, so the next asserts
        // can show it never does on failure.
        EngineHost.Run(0.2f);
        Assert.Equal(404, code);
        Assert.Equal(2, nulls);
        Assert.False(clip);
    }

    [Fact]
    public void WebRequest_PostsFormSectionsFieldsAndHeaders()
    {
        Kit.Reset();
        var web = C_UnityWebRequest.Instance;
        string login = null, ok = null, failed = null;
        // The first overload sends multipart sections and hands back the raw request. The second
        // sends a string dictionary plus optional headers and reports (error, body).
        web.Post("https://ipmapi.example/v1/user/login", new List<IMultipartFormSection> { new MultipartFormDataSection("code", "wx7") },
            r => login = r.downloadHandler.text);
        web.Post("https://ipmapi.example/v1/balance/query_balance", new Dictionary<string, string> { ["a"] = "1" },
            (error, body) => ok = error + "|" + body, new Dictionary<string, string> { ["userId"] = "u9" });
        web.Post(Missing, new Dictionary<string, string>(), (error, body) => failed = error + "|" + body);
        Assert.True(EngineHost.RunUntil(() => login != null && ok != null && failed != null));
        Assert.Contains("\"code\":200", login);
        // The server kept the code sent in the login form, so the section reached it.
        Assert.Equal("wx7", Kit.Server().users.Values.Single(u => u.code != null).code);
        // On success the error part is empty, so the joined "error|body" string starts with "|".
        Assert.StartsWith("|{", ok);
        Assert.Contains("\"userId\":\"u9\"", ok);
        // On failure the status line becomes the error and the body is "{}".
        Assert.Equal("HTTP/1.1 405 Method Not Allowed|{}", failed);
    }

    [Fact]
    public void WebRequest_UploadByPut()
    {
        Kit.Reset();
        bool? stored = null, refused = null;
        // UploadByPut reports true when the server accepts the bytes and false on an error status;
        // the server stores the bytes under the file name.
        C_UnityWebRequest.Instance.UploadByPut("http://ipmapi.example/upload/save.bin", Encoding.UTF8.GetBytes("level 7"), b => stored = b);
        C_UnityWebRequest.Instance.UploadByPut(Missing, new byte[] { 1 }, b => refused = b);
        Assert.True(EngineHost.RunUntil(() => stored != null && refused != null));
        Assert.True(stored);
        Assert.False(refused);
        Assert.Equal("level 7", Encoding.UTF8.GetString(Kit.Server().uploads["save.bin"]));
    }

    // ---- 32: ads ----

    static void Weights(int banner, int reward)
    {
        // Fakes the Java weight picks: the first value becomes the banner network and the second
        // the reward network (1 runs through MyByteCode; 2, 3 and 4 through Java).
        EngineHost.RegisterAndroid("com.config.WeightConfig", "getBannerADTypeByWeight", a => banner);
        EngineHost.RegisterAndroid("com.config.WeightConfig", "getGGKADTYPEByWeight", a => reward);
    }

    [Theory]
    [InlineData(2, "YOUR_GDT_REWARD_ID", "EVENT_ID_REWARD_GDT")]
    [InlineData(3, "YOUR_WELDERIA_REWARD_ID", "EVENT_ID_REWARD_WELDERIA")]
    [InlineData(4, "", "EVENT_ID_REWARD_MD")]
    public void Ads_JavaNetworkRewardArrivesAsItsMessage(int type, string codeId, string message)
    {
        // Example: type 3 calls Java showRewardVideo with "YOUR_WELDERIA_REWARD_ID". The callback
        // fires only when EVENT_ID_REWARD_WELDERIA is dispatched, and then yields 5 + "hint" =
        // "5hint".
        Kit.Reset();
        Build(true);
        Weights(0, type);
        string got = null;
        ADManager.ShowRewardVideo(ADConst.HINT_CODE_ID, 5, "hint", (i, s) => got = i + s);
        Assert.Equal(type, Calls("type").Single().Args[0]);
        Assert.Equal(codeId, Calls("showRewardVideo").Single().Args[0]);
        // The reward must wait for the network's message; it is never granted when the video is
        // requested.
        Assert.Null(got);
        MessageDispatcher.SendMessage(message);
        Assert.Equal("5hint", got);
    }

    [Fact]
    public void Ads_CsjRewardPlaysThroughMyByteCode()
    {
        // With type 1 the reward video plays through MyByteCode, which completes at once here, so
        // the callback has fired before any message is sent.
        Kit.Reset();
        Build(true);
        Weights(0, 1);
        string got = null;
        ADManager.ShowRewardVideo(ADConst.HINT_CODE_ID, 5, "hint", (i, s) => got = i + s);
        Assert.Equal("5hint", got);
        Assert.Equal("YOUR_CSJ_REWARD_ID", Calls("setCodeId").Single().Args[0]);
        // Orientation 1 is AdOrientation.Vertical.ToAndroid(), as the mapping test further down
        // shows.
        Assert.Equal(1, Calls("setOrientation").Single().Args[0]);
        Assert.Empty(Calls("showRewardVideo"));
    }

    [Theory]
    [InlineData(1, "YOUR_CSJ_BANNER_ID")]
    [InlineData(2, "YOUR_GDT_BANNER_ID")]
    [InlineData(3, "YOUR_WELDERIA_BANNER_ID")]
    [InlineData(4, "YOUR_CSJ_BANNER_ID")]
    public void Ads_BannerOnTheWeightedNetwork_ResumesUntilHidden(int type, string codeId)
    {
        // Types 1 and 4 both use the CSJ banner id. Each showBanner call passes the code id, "600"
        // and "0".
        Kit.Reset();
        Build(true);
        Weights(type, 0);
        ADManager.ShowBanner();
        Assert.Equal(new object[] { codeId, "600", "0" }, Calls("showBanner").Single().Args);
        Assert.Equal(type, Calls("type").Single().Args[0]);
        // The pause and resume pair shows the banner a second time.
        EngineHost.Pause(true);
        EngineHost.Pause(false);
        Assert.Equal(2, Calls("showBanner").Count);
        // After HideBanner, a resume adds no further showBanner call.
        ADManager.HideBanner();
        EngineHost.Pause(false);
        Assert.Equal(2, Calls("showBanner").Count);
        Assert.Equal(2, Calls("hideBanner").Count);
    }

    // A reward video weighted to another network in between: the banner is still hidden where it shows.
    [Fact]
    public void Ads_HideBanner_HidesItOnTheNetworkThatShowedIt()
    {
        // The banner goes to network 2 and the reward to network 1; HideBanner must still reach
        // network 2, or the resume would show the banner again.
        Kit.Reset();
        Build(true);
        Weights(2, 1);
        ADManager.ShowBanner();
        ADManager.ShowRewardVideo(ADConst.HINT_CODE_ID, 5, "hint", null);
        ADManager.HideBanner();
        EngineHost.Pause(false);
        Assert.Single(Calls("showBanner"));
    }

    [Fact]
    public void Ads_InteractionHidesTheBanner_FullVideoPlaysCsj()
    {
        Kit.Reset();
        Build(true);
        // An interaction ad hides the banner first.
        ADManager.ShowInteraction();
        Assert.Single(Calls("hideBanner"));
        // TalkingData is started here because, as the analytics test shows, events sent before
        // Init are not logged.
        TalkingDataAPI.getInstance().Init();
        string log = ComponentTests.Log(ADManager.ShowFullVideo);
        Assert.Equal("YOUR_CSJ_FULL_ID", Calls("setCodeId").Single().Args[0]);
        Assert.Contains("TalkingData event EVENT_AD_FULL_SHOW_CSJ_COMPLETE", log);
    }

    [Theory]
    [InlineData("com.pelviza.idiom.xiaoshentong", true)]
    [InlineData("com.example.game", false)]
    public void Ads_OffOrDebug_RewardAtOnceAndNoAd(string identifier, bool release)
    {
        // Either the release identifier or a non-release build skips every ad. The reward is
        // granted at once, and IsOpenAD equals the negation of release.
        Kit.Reset();
        EngineHost.SetIdentifier(identifier);
        Build(release);
        Weights(2, 2);
        string got = null;
        ADManager.ShowRewardVideo(ADConst.ADD_ENGERY, 5, "energy", (i, s) => got = i + s);
        ADManager.ShowBanner();
        ADManager.ShowInteraction();
        ADManager.ShowFullVideo();
        Assert.Equal("5energy", got);
        // The only Java traffic is the reward weight lookup and the type report. The banner,
        // interaction and full-video requests add no calls.
        Assert.Equal(new[] { "getGGKADTYPEByWeight", "type" }, EngineHost.AndroidCalls.Select(c => c.Method));
        Assert.Equal(!release, SettingsData.IsOpenAD());
    }

    // Unity's Android side: the activity, the native ad manager and the list of loaded native ads.
    static AndroidJavaObject NativeSide()
    {
        // Fakes the Android side: the current activity, the native ad manager singleton, and a
        // one-item ArrayList whose get returns the same native ad every time.
        var manager = new AndroidJavaObject("com.bytedance.android.NativeAdManager");
        var ad = new AndroidJavaObject("com.bytedance.sdk.openadsdk.TTNativeAd");
        EngineHost.RegisterAndroid("com.unity3d.player.UnityPlayer", "currentActivity", a => new AndroidJavaObject("android.app.Activity"));
        EngineHost.RegisterAndroid("com.bytedance.android.NativeAdManager", "getNativeAdManager", a => manager);
        EngineHost.RegisterAndroid("java.util.ArrayList", "size", a => 1);
        EngineHost.RegisterAndroid("java.util.ArrayList", "get", a => ad);
        // The ad is returned so tests can check that this exact Java object is passed on to the
        // show calls.
        return ad;
    }

    [Fact]
    public void MyByteCode_AutoPlayShowsEachAdAsItLoads()
    {
        Kit.Reset();
        Config.Init();
        AndroidJavaObject ad = NativeSide();
        MyByteCode ads = MyByteCode.GetInstance();
        string got = null;
        // The reward callback receives paramRewardInt and paramRewardString, so a completed reward
        // yields 3 + "x" = "3x".
        ads.actionRewardCompleted = (i, s) => got = i + s;
        ads.paramRewardInt = 3;
        ads.paramRewardString = "x";
        TalkingDataAPI.getInstance().Init();
        string log = ComponentTests.Log(() =>
        {
            ads.LoadNativeNannerAd("b");
            ads.LoadNativeIntersititialAd("i");
            ads.LoadRewardAd("r");
            ads.LoadFullScreenVideoAd("f");
        });
        Assert.Same(ad, Calls("showNativeBannerAd").Single().Args[1]);
        Assert.Same(ad, Calls("ShowNativeIntersititialAd").Single().Args[1]);
        // The banner load sets native ad type 1 and the interstitial load sets type 2, in that
        // order.
        Assert.Equal(new object[] { 1, 2 }, Calls("setNativeAdType").Select(c => c.Args[0]));
        Assert.Equal("3x", got);
        Assert.Contains("TalkingData event EVENT_AD_REWARD_SHOW_CSJ_COMPLETE", log);
        Assert.Contains("TalkingData event EVENT_AD_FULL_SHOW_CSJ_COMPLETE", log);
    }

    [Fact]
    public void MyByteCode_WithoutAutoPlay_AdsWaitForShowAndALoadIsRefusedWhileOneIsHeld()
    {
        Kit.Reset();
        NativeSide();
        MyByteCode ads = MyByteCode.GetInstance();
        // With auto-play off, loaded ads are held until their Show method is called.
        ads.bAutoPlay = false;
        int rewards = 0;
        ads.actionRewardCompleted = (i, s) => rewards++;
        foreach (string id in new[] { "1", "2" })
        {
            ads.LoadNativeNannerAd(id);
            ads.LoadNativeIntersititialAd(id);
            ads.LoadRewardAd(id);
        }
        ads.LoadFullScreenVideoAd("f");
        // Only the first load of each kind reaches Java. The second round, with id "2", is refused
        // while the first ad is held, which leaves four setCodeId calls.
        Assert.Equal(new object[] { "1", "1", "1", "f" }, Calls("setCodeId").Select(c => c.Args[0]));
        Assert.Empty(Calls("showNativeBannerAd"));
        Assert.Equal(0, rewards);
        ads.ShowNativeNannerAd();
        ads.ShowNativeIntersititialAd();
        // Showing the held reward ad completes it and calls the reward callback once.
        ads.ShowRewardAd();
        ads.ShowFullScreenVideoAd();
        Assert.Single(Calls("showNativeBannerAd"));
        Assert.Single(Calls("ShowNativeIntersititialAd"));
        Assert.Equal(1, rewards);
        // The reward ad is still held after being shown, so this load is refused and the count
        // stays at 4.
        ads.LoadRewardAd("3");
        Assert.Equal(4, Calls("setCodeId").Count);
        // Closing the reward ad releases it, and the next load then reaches Java.
        ads.CloseRewardAd();
        ads.LoadRewardAd("3");
        Assert.Equal(5, Calls("setCodeId").Count);
    }

    /// <summary>
    /// Stores the last callback it received, so the test can see what crossed back from Java.
    /// </summary>
    class Dislike : IDislikeInteractionListener
    {
        public string got;
        public void OnSelected(int position, string value) => got = position + value;
        public void OnCancel() => got = "cancel";
    }

    [Fact]
    public void AdDislike_AndDrawFeedAd_ReachJavaAndBack()
    {
        Kit.Reset();
        var java = new AndroidJavaObject("com.bytedance.sdk.openadsdk.TTAdDislike");
        var dislike = new AdDislike(java);
        var listener = new Dislike();
        dislike.ShowDislikeDialog();
        dislike.SetDislikeInteractionCallback(listener);
        // The proxy that AdDislike passed to Java; invoking it by its Java method name must reach
        // the C# listener.
        var callback = (AndroidJavaProxy)Calls("setDislikeInteractionCallback").Single().Args[0];
        // The proxy forwards position 2 and the text to OnSelected, which concatenates them.
        callback.Invoke("onSelected", 2, "重复");
        Assert.Equal("2重复", listener.got);
        callback.Invoke("onCancel");
        Assert.Equal("cancel", listener.got);
        Assert.Single(Calls("showDislikeDialog"));
        new DrawFeedAd(java).SetCanInterruptVideoPlay(true);
        Assert.Equal(true, Calls("setCanInterruptVideoPlay").Single().Args[0]);
    }

    /// <summary>
    /// Each slot type maps to its fixed Android code; these rows cover every value the test expects
    /// to map.
    /// </summary>
    [Theory]
    [InlineData(AdSlotType.Banner, 1)]
    [InlineData(AdSlotType.InteractionAd, 2)]
    [InlineData(AdSlotType.Splash, 3)]
    [InlineData(AdSlotType.CachedSplash, 4)]
    [InlineData(AdSlotType.Feed, 5)]
    [InlineData(AdSlotType.RewardVideo, 7)]
    [InlineData(AdSlotType.FullScreenVideo, 8)]
    [InlineData(AdSlotType.DrawFeed, 9)]
    public void ToAndroid_MapsSlotTypes(AdSlotType type, int code) => Assert.Equal(code, type.ToAndroid());

    [Fact]
    public void ToAndroid_MapsOrientations_UnknownValuesThrow()
    {
        Assert.Equal(1, AdOrientation.Vertical.ToAndroid());
        Assert.Equal(2, AdOrientation.Horizontal.ToAndroid());
        // Values outside the enums throw NotSupportedException and do not fall back to a default
        // code.
        Assert.Throws<NotSupportedException>(() => ((AdSlotType)99).ToAndroid());
        Assert.Throws<NotSupportedException>(() => ((AdOrientation)9).ToAndroid());
    }

    // ---- 33: analytics and the Android bridge ----

    [Fact]
    public void TalkingData_DropsEventsBeforeInit_SendsAfter()
    {
        Kit.Reset();
        Config.Init();
        // Events and the level sent before Init are dropped. Init logs one start line with the app
        // id and the channel "official", and later events are logged.
        string log = ComponentTests.Log(() =>
        {
            TalkingDataAPI td = TalkingDataAPI.getInstance();
            td.SendEvent("early", 1);
            td.SetLevel(3);
            EngineHost.Tick();
            td.Init();
            td.SendEvent("late", 2);
            td.SendEvent("named", "v");
            td.SetLevel(4);
        });
        Assert.DoesNotContain("early", log);
        Assert.DoesNotContain("level 3", log);
        Assert.Single(log.Split('\n'), l => l.StartsWith("TalkingData start YOUR_TALKINGDATA_APP_ID official"));
        // An int value is logged under the key valueInt and a string value under valueStr.
        Assert.Contains("TalkingData event late [valueInt, 2]", log);
        Assert.Contains("TalkingData event named [valueStr, v]", log);
        Assert.Contains("TalkingData level 4", log);
    }

    [Fact]
    public void UmengAndMta_PassEventsToTheirSdks()
    {
        Kit.Reset();
        Config.Init();
        string log = ComponentTests.Log(() =>
        {
            UmengAPI umeng = UmengAPI.getInstance();
            umeng.StartLevel("7");
            umeng.FinishLevel("7");
            umeng.SendEvent("e1", "x");
            umeng.SendEventByLabel("e2", "label");
            MTAAPI mta = MTAAPI.getInstance();
            EngineHost.Tick();
            mta.SendEvent("level", 3);
            // With no remote value set, GetCustomProperty returns the default that was passed in.
            Assert.Equal("[]", mta.GetCustomProperty(MTAOnlineParams.MARKET_AUDIT, "[]"));
        });
        Assert.Contains("Umeng start YOUR_UMENG_APP_KEY official", log);
        Assert.Contains("Umeng GA sign in " + SystemInfo.deviceUniqueIdentifier, log);
        Assert.Contains("Umeng GA start level 7", log);
        Assert.Contains("Umeng GA finish level 7", log);
        Assert.Contains("Umeng event e1 [valueInt, x]", log);
        Assert.Contains("Umeng event e2 label", log);
        Assert.Contains("MTA channel official", log);
        Assert.Contains("MTA event level [level, 3]", log);
    }

    [Fact]
    public void UmengLifeCycle_ReportsPauseResumeAndQuit()
    {
        Kit.Reset();
        // The component reports pause, resume and quit to Umeng, each as one log line in that
        // order.
        new GameObject("Umeng").AddComponent<UmengAndroidLifeCycleCallBack>();
        string log = ComponentTests.Log(() => { EngineHost.Pause(true); EngineHost.Pause(false); EngineHost.Quit(); });
        Assert.Equal(new[] { "Umeng onPause", "Umeng onResume", "Umeng onKillProcess" },
            log.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
    }

    [Fact]
    public void AndroidUnityBridge_RegistersItsListener_ShowsThroughTheActivity()
    {
        Kit.Reset();
        const string activity = "com.pelrotra.ipm.GamePlayerActivity";
        // The bridge gets its activity through the activity class's get and registers an
        // AndroidSDKListener on it.
        EngineHost.RegisterAndroid(activity, "get", a => new AndroidJavaObject(activity));
        AndroidUnityBridge bridge = new GameObject("Bridge").AddComponent<AndroidUnityBridge>();
        Assert.Same(bridge, AndroidUnityBridge.Instance);
        var listener = Assert.IsType<AndroidSDKListener>(Calls("registerCallback").Single().Args[0]);
        Assert.Contains("onRVAdRewardVerify", ComponentTests.Log(() => listener.Invoke("onRVAdRewardVerify")));
        bridge.ShowReward();
        bridge.ShowFull();
        bridge.ShowGameMore();
        // Skip(2) passes over the two calls made when the bridge was created, the activity lookup
        // and registerCallback.
        Assert.Equal(new[] { "showRewardVideo", "showFullscreenVideo", "showGameMore" }, EngineHost.AndroidCalls.Skip(2).Select(c => c.Method));
        // An exception thrown on the Java side passes straight out of ShowGameMore.
        EngineHost.RegisterAndroid(activity, "showGameMore", a => throw new InvalidOperationException("no activity"));
        Assert.Throws<InvalidOperationException>(bridge.ShowGameMore);
    }

    [Fact]
    public void Events_SendEventForwardsToJavaAndReturnsItsAnswer()
    {
        Kit.Reset();
        // The fake Java method answers "ok:" plus the event name, which shows that the return
        // value comes from Java.
        EngineHost.RegisterAndroid("com.nativecall.Event", "SendEvent", a => "ok:" + a[0]);
        Assert.Equal("ok:EVENT_WX_APP_OPEN", Events.SendEvent(Events.EVENT_WX_APP_OPEN, "{\"a\":1}"));
        Assert.Equal(new object[] { "EVENT_WX_APP_OPEN", "{\"a\":1}" }, EngineHost.AndroidCalls.Single().Args);
    }

    // ---- 34: remote switches ----

    [Theory]
    [InlineData("[]", true, true, false)]
    [InlineData("[null,{\"channelId\":\"huawei\",\"vers_ad_off\":[\"1.2\"],\"vers_audit\":[\"1.2\"]},{\"channelId\":\"official\"}]", true, true, false)]
    [InlineData("[{\"channelId\":\"official\",\"vers_ad_off\":[\"1.2.0\"],\"vers_games_off\":[\"1.2\"],\"vers_audit\":[\"1.2\"]},{\"channelId\":\"official\",\"vers_ad_off\":[\"1.2\"]}]", true, false, true)]
    [InlineData("[{\"channelId\":\"official\",\"vers_ad_off\":[\"1.1\",\"1.2\"]}]", false, true, false)]
    public void RemoteSwitches_ByChannelAndExactVersion(string remote, bool ad, bool moreGame, bool audit)
    {
        // Only the first entry for the "official" channel counts, and a version must equal "1.2"
        // exactly. In the third row, "1.2.0" does not turn ads off and the later entry is ignored,
        // while games_off and audit match. In the last row, "1.2" is in vers_ad_off, so ads are
        // off.
        Kit.Reset();
        Config.Init();
        EngineHost.SetVersion("1.2");
        AdwSwitchListEntity switches = AdwSwitchListEntity.GetInstance();
        switches.listSwitchEntity = JsonMapper.ToObject<List<AdwSwitchEntity>>(remote);
        Assert.Equal(ad, switches.IsShowAD());
        Assert.Equal(moreGame, switches.IsShowMoreGame());
        Assert.Equal(audit, switches.IsAuditVersion());
    }

    [Theory]
    [InlineData(false, false, true)]
    [InlineData(true, false, false)]
    [InlineData(true, true, true)]
    public void SettingsData_IsDebugUnlessAReleaseOutsideAudit(bool release, bool audit, bool debug)
    {
        // A release build is debug only when an official audit entry lists the version; the added
        // entry uses "1.0", which makes the release build count as debug again.
        Kit.Reset();
        Build(release);
        if (audit)
        {
            AdwSwitchListEntity.GetInstance().listSwitchEntity.Add(new AdwSwitchEntity { channelId = "official", vers_audit = new List<string> { "1.0" } });
        }
        Assert.Equal(debug, SettingsData.IsDebug());
    }
}
