/*
 * Bridges game code to an Android ad SDK through a static Java class, exposing banner,
 * interstitial and rewarded-video calls. It is a persistent singleton: GetInstance creates the
 * object, and Awake records it, keeps it across scenes, loads the Java class and subscribes to the
 * reward message. When the app pauses the banner is hidden, and on resume it is shown again if it
 * was showing. Reward completion arrives as a dispatched message and is relayed to
 * actionRewardCompleted together with paramRewardInt and paramRewardString. Callers should set
 * these fields before calling LoadRewardAd.
 */
using System;
using UnityEngine;
using com.ootii.Messages;

public class WeldeRiaCom : MonoBehaviour
{

	private static WeldeRiaCom instance;
	public static WeldeRiaCom GetInstance()
	{
		if (instance == null)
		{
			// AddComponent runs Awake synchronously, which also assigns instance.
			instance = new GameObject("WeldeRiaCom").AddComponent<WeldeRiaCom>();
		}
		return instance;
	}
	private AndroidJavaObject mNativeAdManager;

	public Action<Int32, String> actionRewardCompleted;
	public Int32 paramRewardInt = 0;
	public String paramRewardString = "";
	private void Awake()
	{
		instance = this;

		DontDestroyOnLoad(gameObject);

		jcFutureManager= new AndroidJavaClass("com.pelviza.future.FutureManager");

		MessageDispatcher.AddListener(Events.EVENT_ID_REWARD_WELDERIA, OnRewardComplete);
	}
	private void OnDestroy()
	{
		// Unsubscribes to match the listener added in Awake, so the dispatcher does not call a
		// destroyed component.
		MessageDispatcher.RemoveListener(Events.EVENT_ID_REWARD_WELDERIA, OnRewardComplete);
	}
	void OnApplicationPause(bool pause)
	{
        if (pause)
        {
            if (jcFutureManager != null)
            {
                jcFutureManager.CallStatic("hideBanner");
            }
		}
		else {
			if (hasShowBanner) {
				// The banner is reshown with the stored code id but with the default width and
				// height, not the size used originally.
				ShowBannerExpress(lastBannerCodeId);
			}
		}
	}
	String lastBannerCodeId = "";
	public void ShowBannerExpress(String codeId, String widthString = "600", String heightString = "0")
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
            jcFutureManager.CallStatic("hideBanner");
        }
        hasShowBanner = false;
	}



	public void ShowInteractionExpress(String codeId, String widthString = "300", String heightString = "300")
	{
        if (jcFutureManager != null)
        {
            jcFutureManager.CallStatic("showInteraction", codeId, widthString, heightString);
        }
	}

	AndroidJavaClass jcFutureManager;
	public void LoadRewardAd(String codeId)
	{
        if (jcFutureManager != null)
        {
            jcFutureManager.CallStatic("showRewardVideo", codeId);
        }
	}

	public void OnRewardComplete(IMessage message)
	{
		if (actionRewardCompleted != null)
		{
			actionRewardCompleted(paramRewardInt, paramRewardString);
		}
	}
	private bool hasShowBanner = false;
}
