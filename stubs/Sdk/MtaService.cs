// Stand-in for Tencent MTA analytics (MtaService): logs what it is given; online parameters return their defaults.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Nothing leaves the process: apart from GetCustomProperty, each method only formats its arguments
/// into one Debug.Log line, with dictionaries shown as their entries joined by commas.
/// </summary>
public static class MtaService
{
    public enum MTAStatReportStrategy { INSTANT }
    public enum MTAStatLogLevel { DEBUG }

    public static void SetDebugEnable(bool enable) => Debug.Log("MTA debug " + enable);
    public static void SetCustomUserId(string userId) => Debug.Log("MTA user " + userId);
    public static void SetInstallChannel(string channel) => Debug.Log("MTA channel " + channel);
    public static void SetStatSendStrategy(MTAStatReportStrategy strategy) => Debug.Log("MTA strategy " + strategy);
    public static void StartStatServiceWithAppKey(string appKey) => Debug.Log("MTA start " + appKey);
    public static void TrackCustomKVEvent(string eventId, Dictionary<string, string> properties) =>
        Debug.Log("MTA event " + eventId + " " + string.Join(",", properties));
    public static string GetCustomProperty(string key, string defaultValue) => defaultValue;
    public static void printLog(MTAStatLogLevel level, string tag, string log) => Debug.Log("MTA " + level + " " + tag + ": " + log);
    public static void TrackBeginPage(string pageName) => Debug.Log("MTA begin page " + pageName);
    public static void TrackEndPage(string pageName) => Debug.Log("MTA end page " + pageName);
}
