// Stand-in for the TalkingData game analytics SDK (TalkingDataGA, TDGAAccount): logs what it is given.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GetDeviceId returns Unity's SystemInfo.deviceUniqueIdentifier, and the other calls only log.
/// </summary>
public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) => Debug.Log("TalkingData start " + appId + " " + channelId);
    public static string GetDeviceId() => SystemInfo.deviceUniqueIdentifier;
    public static void OnEvent(string actionId, Dictionary<string, object> parameters) =>
        Debug.Log("TalkingData event " + actionId + " " + string.Join(",", parameters));
}

public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("TalkingData account " + accountId);
        return new TDGAAccount();
    }

    public void SetLevel(int level) => Debug.Log("TalkingData level " + level);
}
