/*
 * Bridges Unity to a native Android ad manager class for banner, interstitial and rewarded-video
 * ads through static JNI calls on one persistent object. GetInstance creates the object when none
 * exists; Awake stores it, keeps it across scene loads and subscribes to the reward-complete
 * message. The banner state (last code ID and whether it should be visible) lets pause hide the
 * banner and resume show it again. Rewarded ads finish asynchronously: a caller sets
 * actionRewardCompleted and the two reward parameters, calls LoadRewardAd, and the dispatcher
 * message later invokes the action with those parameters.
 */
using UnityEngine;

using System;
using com.ootii.Messages;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.Security.Cryptography;

public class MDCom : MonoBehaviour
{
    static MDCom instance;
    private AndroidJavaObject mNativeAdManager;

    //传递回调函数即可，不用messageHandler
    public Action<int, string> actionRewardCompleted;
    public int paramRewardInt;
    public string paramRewardString = "";

    public static MDCom GetInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("MDCom");
            instance = go.AddComponent<MDCom>();
        }
        return instance;
    }

    AndroidJavaClass jcFutureManager;
    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this.gameObject);
        jcFutureManager = new AndroidJavaClass("com.pelviza.future.FutureManager");
        MessageDispatcher.AddListener(Events.EVENT_ID_REWARD_MD, OnRewardComplete);
    }

    void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.EVENT_ID_REWARD_MD, OnRewardComplete);
    }

    string lastBannerCodeId = "";
    bool hasShowBanner = false;
    /// <summary>
    /// Pause does not clear hasShowBanner, so resume shows the banner again, but with the default
    /// width and height rather than the ones passed originally.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            if (jcFutureManager != null)
            {
                this.jcFutureManager.CallStatic("hideBanner");
            }
        }
        else
        {
            if (hasShowBanner == true)
            {
                this.ShowBannerExpress(lastBannerCodeId);
            }
        }
    }


    /**
     *codeId 广告位ID;
     *
     * widthString: 横幅广告的宽度;
     * heightString: 横幅广告的高度;
     *
     */

    public void ShowBannerExpress(string codeId, string widthString = "600", string heightString = "0")
    {
        lastBannerCodeId = codeId;
        if (jcFutureManager != null)
        {
            jcFutureManager.CallStatic("showBanner", codeId, widthString, heightString);
        }
        hasShowBanner = true;
    }

    public void HideBannerExpress()
    {
        if (jcFutureManager != null)
        {
            this.jcFutureManager.CallStatic("hideBanner");
        }
        // Clearing the flag stops the next resume from restoring the banner.
        hasShowBanner = false;
    }

    /**
    *codeId 插屏广告位ID;
    *
    * 参数1: 插屏广告的宽度pt
    * 参数2: 插屏广告的高度pt
    */

    public void ShowInteractionExpress(string codeId, string widthString = "300", string heightString = "300")
    {
        if (jcFutureManager != null)
        {
            this.jcFutureManager.CallStatic("showInteraction", codeId, widthString, heightString);
        }
    }

    /**
    *codeId 广告位ID;
    */
    public void LoadRewardAd(string codeId)
    {
        if (jcFutureManager != null)
        {
            this.jcFutureManager.CallStatic("showRewardVideo", codeId);
        }
    }

    //===回调处理
    public void OnRewardComplete(IMessage message)
    {
        // The action is not cleared after use, so it fires with the stored parameters on every
        // later reward message until it is replaced.
        if (this.actionRewardCompleted != null)
        {
            this.actionRewardCompleted(paramRewardInt, paramRewardString);
        }
    }
}
