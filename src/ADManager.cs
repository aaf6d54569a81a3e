/*
 * Routes banner, full-screen and rewarded ads to one of several ad network wrappers, picking the
 * network through a weighted choice made in Java and keeping it in the static type field. Every
 * public show or hide call returns early when SettingsData reports ads off or debug mode;
 * ShowRewardVideo first runs its callback, so the caller's callback still runs. Config supplies
 * each network's placement id, and each weighted pick is written back to Java through
 * SetFutureTypeJava.
 */
using System;
using UnityEngine;

public class ADManager
{
    private static string logName = "ADManager";
    /// <summary>
    /// Network codes matched against type. In ShowBanner any code other than GDT or WELDERIA, MD
    /// included, shows through MyByteCode with the CSJ banner id.
    /// </summary>
    public static int TYPE_CSJ = 1;
    public static int TYPE_GDT = 2;
    public static int TYPE_WELDERIA = 3;
    public static int TYPE_MD = 4;
    /// <summary>
    /// -1 means no network chosen yet; getType then fills it from the FUTURE_KEY custom property.
    /// </summary>
    public static int type = -1;
    /// <summary>
    /// The network that showed the bottom banner, so HideBanner hides it there.
    /// </summary>
    static int bannerType = -1;


    public static int getType()
    {
        if (type == -1) {
            // The default "1" equals TYPE_CSJ; int.Parse throws on a property value that is not an
            // integer.
            type = int.Parse(MTAAPI.getInstance().GetCustomProperty("FUTURE_KEY","1"));
        }
        Debug.Log("ADManager.type:" + type);
        return type;
    }

    //bottom banner
    public static void ShowBanner()
    {
        if (!SettingsData.IsOpenAD())
        {
            return;
        }
        if (SettingsData.IsDebug()) {
            return;
        }
        // Refreshes the network on every call and also pushes it to the Java side; bannerType
        // keeps it for HideBanner.
        type = GetBottomBannerType();
        bannerType = type;
        string codeId = Config.GetConfig("csjBannerID", "");
        // If the Java pick came back as -1, getType falls back to the custom property here.
        if (getType() == TYPE_GDT)
        {
            codeId = Config.GetConfig("gdtBannerID", "");
            GDTCom.GetInstance().ShowBannerExpress(codeId, "600", "0");
        }else if (getType() == TYPE_WELDERIA)
        {
            codeId = Config.GetConfig("welderiaBannerID", "");
            WeldeRiaCom.GetInstance().ShowBannerExpress(codeId, "600", "0");
        }
        else
        {
            MyByteCode.GetInstance().ShowBannerExpress(codeId, "600", "0");
        }
        
    }

    public static void HideBanner()
    {
        if (!SettingsData.IsOpenAD())
        {
            return;
        }
        if (SettingsData.IsDebug()) {
            return;
        }
        // Hides on the network that showed the banner, even if ShowRewardVideo picked another
        // one since.
        if (bannerType == TYPE_GDT)
        {
            GDTCom.GetInstance().HideBannerExpress();
        }else if (bannerType == TYPE_WELDERIA)
        {
            WeldeRiaCom.GetInstance().HideBannerExpress();
        }
        else
        {
            // Also taken when no banner has been shown yet and bannerType is still -1.
            MyByteCode.GetInstance().HideBannerExpress();
        }
        
    }

    public static void ShowInteraction()
    {
        if (!SettingsData.IsOpenAD())
        {
            return;
        }
        if (SettingsData.IsDebug()) {
            return;
        }
        MyByteCode.GetInstance().HideBannerExpress();
    }

    public static void ShowFullVideo()
    {
        if (!SettingsData.IsOpenAD())
        {
            return;
        }
        if (SettingsData.IsDebug()) {
            return;
        }
        Debug.Log(logName + ":ShowFullVideo");
        // Always MyByteCode with the CSJ full-screen id, whatever type holds.
        MyByteCode.GetInstance().LoadFullScreenVideoAd(Config.GetConfig("csjFullID",""));
        Debug.Log(logName + ":ShowFullVideo End");
    }

    /// <summary>
    /// The type parameter hides the static field, so the field is set through ADManager.type while
    /// act and paramRewardInt receive the caller's value. With ads off or in debug, act runs at
    /// once with that value and strParam.
    /// </summary>
    public static void ShowRewardVideo(string codeId, int type, string strParam, Action<int, string> act)
    {
        // Runs before the early returns, so Java gets a fresh pick even when no ad is shown.
        ADManager.type = GetRewardType();
        if (!SettingsData.IsOpenAD())
        {
            if (act != null) {
                act(type, strParam);
            }
            return;
        }
        if (SettingsData.IsDebug()) {
            if (act != null) {
                act(type, strParam);
            }
            return;
        }
        string id = Config.GetConfig("csjRewardID","");
        if (getType() == TYPE_GDT)
        {
            id = Config.GetConfig("gdtRewardID", "");
            Debug.Log(logName + ":ShowRewardVideo codeId:" + id);
            // Callback and parameters are stored on the network singleton before LoadRewardAd, and
            // a later call overwrites them.
            GDTCom.GetInstance().actionRewardCompleted = act;
            GDTCom.GetInstance().paramRewardInt = type;
            GDTCom.GetInstance().paramRewardString = strParam;
            GDTCom.GetInstance().LoadRewardAd(id);
        }else if (getType() == TYPE_WELDERIA)
        {
            id = Config.GetConfig("welderiaRewardID", "");
            Debug.Log(logName + ":ShowRewardVideo codeId:" + id);
            WeldeRiaCom.GetInstance().actionRewardCompleted = act;
            WeldeRiaCom.GetInstance().paramRewardInt = type;
            WeldeRiaCom.GetInstance().paramRewardString = strParam;
            WeldeRiaCom.GetInstance().LoadRewardAd(id);
        }
        else if (getType() == TYPE_MD)
        {
            Debug.Log(logName + ":ShowRewardVideo codeId empty");
            MDCom.GetInstance().actionRewardCompleted = act;
            MDCom.GetInstance().paramRewardInt = type;
            MDCom.GetInstance().paramRewardString = strParam;
            // MD takes no placement id from Config.
            MDCom.GetInstance().LoadRewardAd("");
        }
        else
        {
            Debug.Log(logName + ":ShowRewardVideo codeId:" + id);
            MyByteCode.GetInstance().actionRewardCompleted = act;
            MyByteCode.GetInstance().paramRewardInt = type;
            MyByteCode.GetInstance().paramRewardString = strParam;
            MyByteCode.GetInstance().LoadRewardAd(id);
        }
        
        Debug.Log(logName + ":ShowRewardVideo End");
    }
    
    public static void SetFutureTypeJava(int _type)
    {
        // Copies the chosen code into the static int field type of that Java class, keeping Java
        // in step with the C# pick.
        AndroidJavaClass myFutureMgr = new AndroidJavaClass("com.pelviza.future.FutureManager");
        myFutureMgr.SetStatic<int>("type", _type);
    }

    public static int GetBottomBannerType()
    {
        AndroidJavaClass jcWeightConfig = new AndroidJavaClass("com.config.WeightConfig");
        // The weighted choice is made in Java and returned unchecked, so an unknown code other
        // than -1 ends in the MyByteCode branches.
        int type =jcWeightConfig.CallStatic<int>("getBannerADTypeByWeight",new object[]{});
        SetFutureTypeJava(type);
        return type;
    }
    
    public static int GetRewardType()
    {
        AndroidJavaClass jcWeightConfig = new AndroidJavaClass("com.config.WeightConfig");
        int type = jcWeightConfig.CallStatic<int>("getGGKADTYPEByWeight",new object[]{});
        SetFutureTypeJava(type);
        return type;
    }
}
