/*
 * Holds fixed game tuning values and build checks. The build is told apart by
 * Application.identifier, and that choice selects which privacy and agreement pages open and
 * whether ads run. IsDebug also reads the release config flag and the audit switch.
 */
using UnityEngine;

public class SettingsData
{

	public static int GetPerPackageCount()
	{
		return 500;
	}
	public static int GetRewardScore(int level)
	{
        // The level is not used; Unity's int Random.Range excludes the upper bound, so the result
        // lies between 200 and 799.
        return Random.Range(200, 800);
	}
    public static int GetRewardCash(int level)
    {
        return -1;
    }
    public static int GetMaxEnergyCount()
    {
        return 99;
    }
    public static int GetDefaultEnergyCount()
    {
        return 2;
    }
    public static int GetRestoreTimePerEnergy()
    {
        return 600;
    }
    public static bool IsDebug()
    {
        // True when the release flag is missing or false, or when the audit switch reports an
        // audit version.
        return !Config.GetConfig("release", false) || AdwSwitchListEntity.GetInstance().IsAuditVersion();
    }
    public static void OpenPrivacy()
    {
        // The ZhuangYuan and Crazy builds each get their own page; every other identifier falls
        // back to the shared one.
        if (IsProductionZhuangYuan())
        {
            UIPanelWebview.openUI("http://static.idiom-cdn.example/cyxzy/privacy_cyxzy.html", "隐私政策");
        }else if (IsProductionCrazy())
        {
            UIPanelWebview.openUI("https://www.idiom-docs.example/doc/privacy_crazy.html", "隐私政策");
        }
        else
        {
            UIPanelWebview.openUI("https://www.idiom-docs.example/doc/privacy.html", "隐私政策");
        }
    }
    public static void OpenAgreement()
    {
        if (IsProductionZhuangYuan())
        {
            UIPanelWebview.openUI("http://static.idiom-cdn.example/cyxzy/agreement_cyxzy.html", "用户协议");
        }
        else if (IsProductionCrazy())
        {
            UIPanelWebview.openUI("https://www.idiom-docs.example/doc/agreement_crazy.html", "用户协议");
        }
        else
        {
            UIPanelWebview.openUI("https://www.idiom-docs.example/doc/agreement.html", "用户协议");
        }
    }

    public static bool IsProductionCrazy()
    {
        return Application.identifier.Equals("com.pelviza.idiom.crazy");
    }
    public static bool IsProductionZhuangYuan()
    {
        return Application.identifier.Equals("com.pelviza.idiom.zhuangyuan");
    }
    public static bool IsProductionShenTong()
    {
        return Application.identifier.Equals("com.pelviza.idiom.xiaoshentong");
    }
    public static bool IsProcutionXiaoBaWang()
    {
        return Application.identifier.Equals("com.pelviza.idiom.conqueror");
    }

    public static bool IsOpenAD()
    {
        // Ads stay off in the Windows and macOS editors and on the ShenTong build; every other
        // case returns true.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            return false;
        }
        if (IsProductionShenTong())
        {//神童不开广告
            return false;
        }
        return true;
    }

    public static int GetDefaultCountHint()
    {
        return 1;
    }
}
