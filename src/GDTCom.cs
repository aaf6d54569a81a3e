/*
 * A persistent singleton component that forwards banner, interstitial and reward video requests to
 * static methods of a native Android class, and relays a reward event from the message dispatcher
 * to a caller-supplied callback. Callers set actionRewardCompleted and its two parameters, then
 * call LoadRewardAd; when the event arrives, the callback runs with those stored values. Banner
 * state is kept so the banner is hidden on pause and shown again on resume.
 */
using UnityEngine;
using com.ootii.Messages;
using System;

public class GDTCom : MonoBehaviour
{
    private static GDTCom instance;
    private AndroidJavaObject mNativeAdManager;

    public Action<int, string> actionRewardCompleted;
    public int paramRewardInt;
    public string paramRewardString = "";

    AndroidJavaClass jcFutureManager;

    public static GDTCom GetInstance()
    {
        if (instance == null)
        {
            // AddComponent runs Awake at once, so the new object also assigns instance and
            // registers the reward listener.
            instance = new GameObject("GDTCom").AddComponent<GDTCom>();
        }
        return instance;
    }

    void Awake()
    {
        // Assigned unconditionally, so a later GDTCom instance replaces the reference held here.
        instance = this;
        DontDestroyOnLoad(gameObject);

        jcFutureManager = new AndroidJavaClass("com.pelviza.future.FutureManager");
        MessageDispatcher.AddListener(Events.EVENT_ID_REWARD_GDT, OnRewardComplete);
    }

    void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.EVENT_ID_REWARD_GDT, OnRewardComplete);
    }

    bool hasShowBanner = false;
    private String lastBannerCodeId = "";
    void OnApplicationPause(bool pause)
    {
		if (pause) {
            if (jcFutureManager != null)
            {
                jcFutureManager.CallStatic("hideBanner");
            }
        }
		else
		{
            if (hasShowBanner)
            {
                // Resuming reuses the last code id but always the default 600 by 0 size, not any
                // size passed earlier.
                ShowBannerExpress(lastBannerCodeId, "600", "0");
            }
        }
    }

    public void ShowBannerExpress(string codeId, string widthString = "600", string heightString = "0")
    {
        lastBannerCodeId = codeId;
        if (jcFutureManager != null)
        {
            jcFutureManager.CallStatic("showBanner", codeId, widthString, heightString);
        }
        // Set even when the native class is null, so a resume still attempts to show the banner.
        hasShowBanner = true;
    }

    public void HideBannerExpress()
    {
        if (jcFutureManager != null)
        {
            jcFutureManager.CallStatic("hideBanner");
        }
        hasShowBanner = false;
    }

    public void ShowInteractionExpress(string codeId, string widthString = "300", string heightString = "300")
    {
        if (jcFutureManager != null)
        {
            jcFutureManager.CallStatic("showInteraction", codeId, widthString, heightString);
        }
    }

    public void LoadRewardAd(string codeId)
    {
        if (jcFutureManager != null)
        {
            jcFutureManager.CallStatic("showRewardVideo", codeId);
        }
    }

    /// <summary>
    /// The message content is ignored; the callback receives whatever paramRewardInt and
    /// paramRewardString hold when the event fires.
    /// </summary>
    public void OnRewardComplete(IMessage message)
    {
        if (actionRewardCompleted != null)
        {
            actionRewardCompleted(paramRewardInt, paramRewardString);
        }
    }
}
