/*
 * Loads the JSON text asset Config from Resources into a string-keyed dictionary and serves typed
 * lookups that fall back to the caller's default for missing keys. Init must run before any
 * GetConfig call, since configDict stays null until then.
 */
using LitJson;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Config
{
    static Dictionary<string, object> configDict;

    public const string VersionBuild = "buildCode";
    public const string ChannelId = "channelId";
    public const string Release = "release";

    public const string csjSplashID = "csjSplashID";
    public const string csjFullID = "csjFullID";
    public const string csjBannerID = "csjBannerID";
    public const string csjRewardID = "csjRewardID";

    public const string tdGAAppId = "tdGAAppId";
    public const string mtaKey = "mtaKey";
    public const string umengAppKey = "umengAppKey";

    public const string gdtRewardID = "gdtRewardID";
    public const string gdtBannerID = "gdtBannerID";

    public const string welderiaBannerID = "welderiaBannerID";
    public const string welderiaRewardID = "welderiaRewardID";
    

    public const string wxAppId = "wxAppId";
    public const string wxAppSecret = "wxAppSecret";
    public static void Init()
    {
        TextAsset texAsset = Resources.Load<TextAsset>("Config");

        // Decoded as UTF-8; a missing Config asset leaves texAsset null and this line throws.
        configDict = JsonMapper.ToObject<Dictionary<string, object>>(Encoding.UTF8.GetString(texAsset.bytes));
    }

    public static int GetConfig(string key, int def)
    {
        if (configDict.TryGetValue(key, out object val))
        {
            // Unboxing cast: a key whose stored value has another type throws instead of returning
            // def. The same holds for the string and bool overloads.
            return (int)val;
        }
        return def;
    }

    public static string GetConfig(string key, string def)
    {
        if (configDict.TryGetValue(key, out object val))
        {
            return (string)val;
        }
        return def;
    }

    public static bool GetConfig(string key, bool def)
    {
        if (configDict.TryGetValue(key, out object val))
        {
            return (bool)val;
        }
        return def;
    }

    public static string GetChannelId()
    {
        // Reads channelId, or "NONE" when the config lacks it.
        return GetConfig(ChannelId, "NONE");
    }
}
