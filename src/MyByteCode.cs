/*
 * Wraps an ad SDK and two Android Java classes behind one persistent Unity singleton that loads
 * and shows banner, interstitial, rewarded-video and full-screen-video ads. Each Load method
 * builds an AdSlot and passes it to the lazily created AdNative along with a nested listener. That
 * listener stores the loaded ad on the shared static instance and, when bAutoPlay is true, calls
 * the matching Show method at once. Template banners and interstitials skip the SDK and go through
 * static calls on a Java FutureManager class, while native banners and interstitials are drawn by
 * a Java NativeAdManager object that is fetched once and cached. A finished reward video is
 * reported through the OnAdCompleted event and then the actionRewardCompleted delegate.
 */
using UnityEngine;
using ByteDance.Union;
using System;

public class MyByteCode : MonoBehaviour {
	/// <summary>
	/// Creates a GameObject carrying this component on first use. AddComponent runs Awake at once,
	/// and Awake also assigns instance, so both assignments store the same object.
	/// </summary>
	public static MyByteCode GetInstance() {
		if (MyByteCode.instance == null) {
			MyByteCode.instance = new GameObject("MyByteCode").AddComponent<MyByteCode>();
		}
		return MyByteCode.instance;
	}

	/// <summary>
	/// Registers this component as the shared instance and keeps its GameObject across scene loads,
	/// so the nested listeners always have a live target through instance. The FutureManager class
	/// handle is made here; until then, template banner and interaction calls are skipped because
	/// jcFutureManager is null.
	/// </summary>
	private void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
		Debug.Log("MyByteCode Version:" + SDK.Version);
		jcFutureManager = new AndroidJavaClass("com.pelviza.future.FutureManager");
	}

	/// <summary>
	/// On pause, hides the template banner. On resume, shows it again with lastBannerCodeId, but
	/// only if ShowBannerExpress was called more recently than HideBannerExpress. The resume call
	/// uses the default 600 by 0 size, not any size passed in originally.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			if (jcFutureManager != null)
			{
				jcFutureManager.CallStatic("hideBanner");
			}
		}
		else
		{
			if (hasShowBanner)
			{
				this.ShowBannerExpress(lastBannerCodeId);
			}
		}
	}

	/// <summary>
	/// Creates the SDK's AdNative on first access and reuses it for every later load request.
	/// </summary>
	private ByteDance.Union.AdNative AdNative {
		get {
			if(this.adNative == null) {
				this.adNative = SDK.CreateAdNative();
			}

			return this.adNative;
		}
	}

	/// <summary>
	/// Raised from RewardAdInteractionListener.OnVideoComplete, before actionRewardCompleted is
	/// invoked.
	/// </summary>
	public event System.EventHandler<System.EventArgs> OnAdCompleted;

    /// <summary>
    /// Invoked after OnAdCompleted with paramRewardInt and paramRewardString as they are at
    /// completion time, so callers set those two fields before showing the reward ad.
    /// </summary>
    public System.Action<int, String> actionRewardCompleted;
    public int paramRewardInt;
    public String paramRewardString = "";

    AndroidJavaClass jcFutureManager;
    /// <summary>
    /// True between ShowBannerExpress and HideBannerExpress. OnApplicationPause reads it to decide
    /// whether to restore the banner on resume.
    /// </summary>
    bool
    hasShowBanner=false;

    /// <summary>
    /// Code ids of the last template banner and the last native banner request, used for re-showing
    /// and reloading.
    /// </summary>
    private string lastBannerCodeId = "";
    private string lastNativeBannerCodeId = "";
    /// <summary>
    /// When true, each Load first drops the held ad of its kind and the listener shows the new ad
    /// as soon as it loads. When false, Load refuses while an ad of that kind is held, and the
    /// caller must call Show.
    /// </summary>
    public bool bAutoPlay = true;

    #region 自渲染
    /// <summary>
    /// 加载穿山甲Banner
    /// </summary>
    /// <param name="codeId"></param>
    public void LoadNativeNannerAd(String codeId)
    {
        // In auto mode this also asks the Java side to remove the current banner view before a new
        // request goes out.
        if (bAutoPlay)
        {
            CloseNannerAd();
        }
        else
        {
            if (mBannerAd != null)
            {
                Debug.LogError("广告已经加载");
                return;
            }
        }
        // Recorded before the request, so LoadNativeNannerAdLast repeats this code id even if this
        // load fails.
        lastNativeBannerCodeId = codeId;
        // 600 by 150 is a 4:1 size request for both the image and the express view; only one ad is
        // asked for.
        AdSlot adSlot = new AdSlot.Builder()
            .SetCodeId(codeId) //广告位id,测试id
            .SetSupportDeepLink(true)//设置是否支持DeepLink
            .SetImageAcceptedSize(600, 150)// 根据广告平台选择的尺寸，传入同比例尺寸
            .SetExpressViewAcceptedSize(600, 150)//本次请求的模板广告（接口预留，一期暂不支持）
            .SetNativeAdType(AdSlotType.Banner)//设置是否原生banner
            .SetAdCount(1) //数量限制1~3
            .Build();
        //请求广告，调用Banner广告结果回调;如需使用自渲染Banner需要设置AdSlotType为Banner
        this.AdNative.LoadNativeAd(adSlot, new NativeBannerAdListener());
    }
    /// <summary>
    /// 展示Banner
    /// </summary>
    public void ShowNativeNannerAd()
    {
        // mBannerAd is filled only by NativeBannerAdListener.OnNativeAdLoad, so Show must follow a
        // successful load.
        if (mBannerAd == null)
        {
            Debug.LogError("请先加载广告");
            return;
        }
        //初始化NativeAdManager类
        if (mNativeAdManager == null)
        {
            // Fetched lazily here; GetNativeAdManager also caches the current activity, which the
            // Java call needs as its first argument.
            mNativeAdManager = GetNativeAdManager();
        }
        Debug.Log("开始展示Banner");
        mNativeAdManager.Call("showNativeBannerAd", activity, mBannerAd);
        Debug.Log("已经展示Banner");
    }
    /// <summary>
    /// 重新加载上一个banner
    /// </summary>
    public void LoadNativeNannerAdLast()
    {
        // Does nothing until LoadNativeNannerAd has been called at least once.
        if (!String.IsNullOrEmpty(lastNativeBannerCodeId))
        {
            LoadNativeNannerAd(lastNativeBannerCodeId);
        }
    }
    /// <summary>
    /// 关闭横幅广告
    /// </summary>
    public void CloseNannerAd()
    {
        // The manager is fetched even if no banner was ever shown, so removeBannerView is sent on
        // every close. Clearing mBannerAd afterwards lets a non-auto LoadNativeNannerAd proceed.
        if (mNativeAdManager == null)
        {
            mNativeAdManager = GetNativeAdManager();
        }

        if (mNativeAdManager != null)
        {
            mNativeAdManager.Call("removeBannerView");
        }

        if (mBannerAd != null)
        {
            mBannerAd = null;
        }
    }
    #endregion

    #region 模板渲染
    /// <summary>
    /// 原生模板Banner
    /// 默认宽度600,高度0根据宽度自动缩放,高度自动缩放保持原比例(最终出来的大小来自传入尺寸和穿山甲返回尺寸的最小值,一般情况下,返回的宽度大于设置的宽度,返回的高度大于设置的高度)
    /// </summary>
    /// <param name="widthString">传入的宽度 默认600</param>
    /// <param name="heightString">传入的高度默认0</param>
    public void ShowBannerExpress(string codeId,String widthString="600", String heightString = "0")
    {
        // Stored before the Java call so a later resume can re-show this code id.
        lastBannerCodeId = codeId;

        if (jcFutureManager != null)
        {
            jcFutureManager.CallStatic("showBanner",codeId, widthString, heightString);
        }
        // Set even when the Java class handle is null, so resume will still attempt a re-show.
        hasShowBanner = true;
    }
    /// <summary>
    /// 隐藏模板Banner
    /// </summary>
    public void HideBannerExpress() {
        if (jcFutureManager != null)
        {
            jcFutureManager.CallStatic("hideBanner");
            
        }
        // Cleared so OnApplicationPause no longer restores the banner on resume.
        hasShowBanner = false;
    }
    #endregion

    #region 自渲染
    /// <summary>
    /// 原生模板插屏
    /// </summary>
    /// <param name="codeId">广告代码位</param>
    public void LoadNativeIntersititialAd(String codeId)
    {
        // Same load gate as the native banner; in auto mode the held interstitial is dropped
        // first.
        if (bAutoPlay)
        {
            CloseIntersititialAd();
        }
        else
        {
            if (mIntersititialAd != null)
            {
                Debug.LogError("广告已经加载");
                return;
            }
        }
        // Requests a square 600 by 600 image as an InteractionAd native type.
        AdSlot adSlot = new AdSlot.Builder()
            .SetCodeId(codeId) //广告位id,测试id
            .SetSupportDeepLink(true)//设置是否支持DeepLink
            .SetImageAcceptedSize(600, 600)// 根据广告平台选择的尺寸，传入同比例尺寸
            .SetNativeAdType(AdSlotType.InteractionAd)//设置是否原生banner
            .SetAdCount(1) //数量限制1~3
            .Build();
        this.AdNative.LoadNativeAd(adSlot, new NativeIntersititialAdAdListener());
    }

    /// <summary>
    /// 展示原生模板插屏广告
    /// </summary>
    public void ShowNativeIntersititialAd()
    {
        if (mIntersititialAd == null)
        {
            Debug.LogError("请先加载广告");
            return;
        }
        if (mNativeAdManager == null)
        {
            mNativeAdManager = GetNativeAdManager();
        }
        // Uses the activity cached by GetNativeAdManager, which runs the first time
        // mNativeAdManager is needed.
        mNativeAdManager.Call("ShowNativeIntersititialAd", activity, mIntersititialAd);
    }
    /// <summary>
    /// 关闭插屏广告
    /// </summary>
    public void CloseIntersititialAd()
    {
        // Only drops the Java reference so a new non-auto load is allowed; nothing is sent to the
        // Java side to remove a shown view.
        if (mIntersititialAd != null)
        {
            mIntersititialAd = null;
        }
    }
    #endregion

    #region 模板渲染
    /// <summary>
    /// 使用模板化交互广告形式的接口；
    /// 使用说明:模板化渲染获取到广告对象后直接调用即可展示广告；
    /// 默认宽度600,高度0根据宽度自动缩放,高度自动缩放保持原比例(最终出来的大小来自传入尺寸和穿山甲返回尺寸的最小值,一般情况下,返回的宽度大于设置的宽度,返回的高度大于设置的高度)
    /// 点击dislike按钮不会回调关闭功能
    /// </summary>
    /// <param name="widthString">单位dp 宽度</param>
    /// <param name="heightString">单位dp 高度</param>
    public void ShowInteractionExpress(String codeId, String widthString = "300", String heightString = "300")
    {
        // Fire-and-forget: no state is kept, so this ad is not restored on resume the way the
        // template banner is.
        if (jcFutureManager != null)
        {
            jcFutureManager.CallStatic("showInteraction", codeId, widthString, heightString);
        }
    }
    #endregion

    #region 激励视频
    /// <summary>
    /// 加载激励视频
    /// </summary>
    public void LoadRewardAd(String codeId)
    {
        // In auto mode the held reward ad is dropped; otherwise a held reward ad blocks a new load
        // until CloseRewardAd or DisposeAds clears it.
        if (bAutoPlay)
        {
            CloseRewardAd();
        }
        else
        {
            if (rewardAd != null)
            {
                Debug.LogError("广告已经加载");
                return;
            }
        }
        // Asks for a vertical 1080 by 1920 video with a reward amount of 1, and uses the device's
        // unique identifier as the user id.
        AdSlot adSlot = new AdSlot.Builder()
            .SetCodeId(codeId) //广告位id,测试id
            .SetSupportDeepLink(true)//设置是否支持DeepLink
            .SetImageAcceptedSize(1080, 1920)// 根据广告平台选择的尺寸，传入同比例尺寸
            .SetRewardName("奖励提示") //奖励的名称
            .SetRewardAmount(1) //奖励的数量
            .SetUserID(SystemInfo.deviceUniqueIdentifier) //用户id,必传参数
            .SetMediaExtra("media_extra") //附加参数，可选
            .SetOrientation(AdOrientation.Vertical)//必填参数，期望视频的播放方向
            .Build();
        this.AdNative.LoadRewardVideoAd(adSlot, new RewardVideoAdListener());
    }

    public void ShowRewardAd()
    {
        // The native banner is removed before the null check, so it disappears even when no reward
        // ad is loaded.
        CloseNannerAd();
        if (rewardAd == null)
        {
            Debug.LogError("请先加载广告");
            return;
        }
        // rewardAd stays held after showing. With bAutoPlay off, the next LoadRewardAd is refused
        // until CloseRewardAd clears it.
        rewardAd.ShowRewardVideoAd();
    }

    public void CloseRewardAd()
    {
        if(rewardAd!=null)
        {           
            rewardAd = null;
        }
    }
    #endregion

    #region 全屏视频
    /// <summary>
    /// 加载全屏视频广告
    /// </summary>
    /// <param name="codeId"></param>
    public void LoadFullScreenVideoAd(String codeId)
    {
        if (bAutoPlay)
        {
            CloseFullScreenVideoAd();
        }
        else
        {
            if (fullScreenVideoAd != null)
            {
                Debug.LogError("广告已经加载");
                return;
            }
        }
        AdSlot adSlot = new AdSlot.Builder()
            .SetCodeId(codeId) //广告位id,测试id
            .SetSupportDeepLink(true)//设置是否支持DeepLink
            .SetImageAcceptedSize(1080, 1920)// 根据广告平台选择的尺寸，传入同比例尺寸
            .SetOrientation(AdOrientation.Vertical)//必填参数，期望视频的播放方向
            .Build();
        this.AdNative.LoadFullScreenVideoAd(adSlot, new FullScreenVideoAdListener());
    }

    public void ShowFullScreenVideoAd()
    {       
        if (fullScreenVideoAd == null)
        {
            Debug.LogError("请先加载广告");
            return;
        }
        // Cleared right after showing, unlike rewardAd, so the next non-auto load is allowed
        // without a Close call.
        fullScreenVideoAd.ShowFullScreenVideoAd();
        fullScreenVideoAd = null;
    }

    public void CloseFullScreenVideoAd()
    {
        if (fullScreenVideoAd != null)
        {            
            fullScreenVideoAd = null;
        }
    }
    #endregion

    /// <summary>
    /// Returns the cached manager when present. Otherwise it reads UnityPlayer.currentActivity once
    /// and gets the manager from the Java class's static getNativeAdManager.
    /// </summary>
    public AndroidJavaObject GetNativeAdManager()
    {
        if (mNativeAdManager != null)
        {
            return mNativeAdManager;
        }

        if (activity == null)
        {
            AndroidJavaClass jcUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = jcUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }

        AndroidJavaClass jcNativeAdManager = new AndroidJavaClass("com.bytedance.android.NativeAdManager");
        mNativeAdManager = jcNativeAdManager.CallStatic<AndroidJavaObject>("getNativeAdManager");
        return mNativeAdManager;
    }

    /// <summary>
    /// Drops the four held ad references. Java views, the template banner, and the cached manager
    /// and activity are left as they are.
    /// </summary>
    public void DisposeAds()
    {
        if(rewardAd != null)
        {
            rewardAd = null;
        }
        if(fullScreenVideoAd != null)
        {
            fullScreenVideoAd = null;
        }
        if (mBannerAd != null)
        {         
            mBannerAd = null;
        }
        if (mIntersititialAd != null)
        {          
            mIntersititialAd = null;
        }
    }

    /// <summary>
    /// Read by every nested listener to store loaded ads and reach the show methods.
    /// </summary>
    static MyByteCode instance;
    /// <summary>
    /// Set by SplashListener when a splash ad loads.
    /// </summary>
    SplashAd splashAd = null;
    AdNative adNative = null;
    RewardVideoAd rewardAd = null;
    FullScreenVideoAd fullScreenVideoAd = null;
    NativeAd bannerAd = null;
    NativeAd intersititialAd = null;

    /// <summary>
    /// First elements of the Java lists delivered to the native load listeners; these are passed
    /// straight back to the Java manager for display.
    /// </summary>
    AndroidJavaObject mBannerAd = null;
    AndroidJavaObject mIntersititialAd = null;
    /// <summary>
    /// Android activity cached by GetNativeAdManager and passed to the native show calls.
    /// </summary>
    AndroidJavaObject activity = null;
    AndroidJavaObject mNativeAdManager;
    BannerAd bannerAd1 = null;

    /// <summary>
    /// Receives reward video load results and hands the ad to the shared instance.
    /// </summary>
    class RewardVideoAdListener : IRewardVideoAdListener
    {
        public void OnError(int code, string message)
        {
            Debug.LogError("OnRewardError: " + message + " code:" + code);
        }

        public void OnRewardVideoAdLoad(RewardVideoAd ad)
        {
            Debug.Log("OnRewardVideoAdLoad");
            // Interaction and download listeners are attached before storing and auto-showing, so
            // show and completion events are reported.
            ad.SetRewardAdInteractionListener(new RewardAdInteractionListener());
            ad.SetDownloadListener(new AppDownloadListener());
            instance.rewardAd = ad;
            if (instance.bAutoPlay)
            {
                instance.ShowRewardAd();
            }
        }

        public void OnRewardVideoCached()
        {
            Debug.Log("OnRewardVideoCached");
        }
    }

    /// <summary>
    /// Mirrors the reward listener for full-screen video: attach listeners, store, then show if
    /// bAutoPlay is true.
    /// </summary>
    class FullScreenVideoAdListener : IFullScreenVideoAdListener
    {
        public void OnError(int code, string message)
        {
            Debug.LogError("OnFullScreenError: " + message + " code:" + code);
        }
        public void OnFullScreenVideoAdLoad(FullScreenVideoAd ad)
        {
            Debug.Log("OnFullScreenAdLoad");
            ad.SetFullScreenVideoAdInteractionListener(new FullScreenAdInteractionListener());
            ad.SetDownloadListener(new AppDownloadListener());
            instance.fullScreenVideoAd = ad;
            if (instance.bAutoPlay)
            {
                instance.ShowFullScreenVideoAd();
            }
        }
        public void OnFullScreenVideoCached()
        {
            Debug.Log("OnFullScreenVideoCached");
        }
    }

    /// <summary>
    /// Logs show, click and dismiss events only.
    /// </summary>
    class NativeAdInteractionListener : IInteractionAdInteractionListener
    {
        public void OnAdShow()
        {
            Debug.Log("NativeAd show");
        }

        public void OnAdClicked()
        {
            Debug.Log("NativeAd click");
        }
        public void OnAdDismiss()
        {
            Debug.Log("NativeAd close");
        }
    }

    /// <summary>
    /// Stores the loaded SDK banner in bannerAd1 and logs errors.
    /// </summary>
    class BannerAdListener : IBannerAdListener
    {
        public void OnError(int code, string message)
        {
            Debug.LogError("OnBannerAdError: " + message + " code:" + code);
        }

        public void OnBannerAdLoad(BannerAd ad)
        {
            instance.bannerAd1 = ad;
            Debug.Log("OnBannerAdLoad");
        }
    }

    /// <summary>
    /// Handles native banner loads coming back as a Java list plus an SDK NativeAd.
    /// </summary>
    class NativeBannerAdListener : INativeAdListener
    {
        public void OnError(int code, string message)
        {
            Debug.LogError("OnNativeBannerAdError: " + message + " code:" + code);
            // On failure, removes any banner view and clears mBannerAd, which leaves the slot free
            // for a new load.
            instance.CloseNannerAd();
        }
       
        public void OnNativeAdLoad(AndroidJavaObject list1, NativeAd ad)
        {
            // Only the first list element is kept. An empty list leaves mBannerAd as it was, which
            // is null after an auto-mode load, so the auto show just logs an error.
            if (list1.Call<int>("size") > 0)
            {
                instance.mBannerAd = list1.Call<AndroidJavaObject>("get", 0);
            }
            Debug.Log("OnNativeAdLoad");
            if (instance.bAutoPlay)
            {
                instance.ShowNativeNannerAd();
            }
        }
    }

    /// <summary>
    /// 原生广告模板插页
    /// </summary>
    class NativeIntersititialAdAdListener : INativeAdListener
    {
        /// <summary>
        /// Unlike the banner listener, an error here leaves mIntersititialAd unchanged.
        /// </summary>
        public void OnError(int code, string message)
        {
            Debug.LogError("OnNativeIntersititialAdError: " + message + " code:" + code);
        }
        public void OnNativeAdLoad(AndroidJavaObject list1, NativeAd ad)
        {
            // Keeps only the first element; an empty list leaves the previous value in place.
            if (list1.Call<int>("size") > 0)
            {
                instance.mIntersititialAd = list1.Call<AndroidJavaObject>("get", 0);
            }
            Debug.Log("OnNativeAdLoad");
            if (instance.bAutoPlay)
            {
                instance.ShowNativeIntersititialAd();
            }
        }
    }

    /// <summary>
    /// Sends analytics events for full-screen video display and completion.
    /// </summary>
    class FullScreenAdInteractionListener : IFullScreenVideoAdInteractionListener
    {
        public void OnAdShow()
        {
            Debug.Log("fullScreenVideoAd show");
            // Each show sends two counts: one general full-screen event and one tied to this ad
            // source.
            TalkingDataAPI.getInstance().SendEvent(Events.EVENT_AD_FULL_SHOW, 1);
            TalkingDataAPI.getInstance().SendEvent(Events.EVENT_AD_FULL_SHOW_CSJ, 1);
        }
        public void OnAdVideoBarClick()
        {
            Debug.Log("fullScreenVideoAd bar click");
        }
        public void OnAdClose()
        {
            Debug.Log("fullScreenVideoAd close");
        }
        public void OnVideoComplete()
        {
            Debug.Log("fullScreenVideoAd complete");
            TalkingDataAPI.getInstance().SendEvent(Events.EVENT_AD_FULL_SHOW_CSJ_COMPLETE, 1);
        }

        public void OnVideoError()
        {
            Debug.Log("fullScreenVideoAd OnVideoError");
        }

        public void OnSkippedVideo()
        {
            Debug.Log("fullScreenVideoAd OnSkippedVideo");
        }
    }

    /// <summary>
    /// Reports reward video events; completion is the point where the game is told to grant the
    /// reward.
    /// </summary>
    class RewardAdInteractionListener : IRewardAdInteractionListener
    {
        public void OnAdShow()
        {
            Debug.Log("rewardVideoAd show");
            TalkingDataAPI.getInstance().SendEvent(Events.EVENT_AD_REWARD_SHOW, 1);
            TalkingDataAPI.getInstance().SendEvent(Events.EVENT_AD_REWARD_SHOW_CSJ, 1);
        }
        public void OnAdVideoBarClick()
        {
            Debug.Log("rewardVideoAd bar click");
        }
        public void OnAdClose()
        {
            Debug.Log("rewardVideoAd close");
        }
        /// <summary>
        /// The reward is granted here, when playback completes; OnRewardVerify below only logs.
        /// With neither handler set, the completion is only logged.
        /// </summary>
        public void OnVideoComplete()
        {
            TalkingDataAPI.getInstance().SendEvent(Events.EVENT_AD_REWARD_SHOW_CSJ_COMPLETE, 1);
            Debug.Log("rewardVideoAd complete");
            if (instance.OnAdCompleted != null)
            {
                Debug.Log("rewardVideoAd OnAdCompleted Call");
                instance.OnAdCompleted(this, EventArgs.Empty);
                Debug.Log("rewardVideoAd OnAdCompleted Call End");
            }else
            {
                Debug.Log("rewardVideoAd OnAdCompleted Is Null");
            }

            if (instance.actionRewardCompleted != null)
            {
                Debug.Log("rewardVideoAd actionRewardCompleted Call");
                instance.actionRewardCompleted(instance.paramRewardInt, instance.paramRewardString);
                Debug.Log("rewardVideoAd actionRewardCompleted Call End");
            }
            else
            {
                Debug.Log("rewardVideoAd actionRewardCompleted Is Null");
            }

        }

        public void OnVideoError()
        {
            Debug.LogError("rewardVideoAd error");
        }

        public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
        {
            Debug.Log("verify:" + rewardVerify + " amount:" + rewardAmount + " name:" + rewardName);
        }
    }

    /// <summary>
    /// Logs each stage of an app download started from an ad; OnIdle does nothing.
    /// </summary>
    class AppDownloadListener : IAppDownloadListener
    {
        public void OnIdle()
        {
        }
        public void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName)
        {
            Debug.Log("下载中，点击下载区域暂停");
        }

        public void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName)
        {
            Debug.Log("下载暂停，点击下载区域继续");
        }

        public void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName)
        {
            Debug.LogError("下载失败，点击下载区域重新下载");
        }

        public void OnDownloadFinished(long totalBytes, string fileName, string appName)
        {
            Debug.Log("下载完成，点击下载区域重新下载");
        }

        public void OnInstalled(string fileName, string appName)
        {
            Debug.Log("安装完成，点击下载区域打开");
        }
    }
    /// <summary>
    /// Logs splash load errors and keeps the last loaded splash ad on the shared instance.
    /// </summary>
    class SplashListener : ISplashAdListener
    {
        public void OnError(int code, string message)
        {
            Debug.LogError("OnSplashListenerAdError: " + message + " code:" + code);
        }
        public void OnSplashAdLoad(SplashAd ad)
        {
            instance.splashAd = ad;
        }
    }
}
