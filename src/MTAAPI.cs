/*
 * Wraps the MtaService statistics calls (events, page timing, logs and online custom properties)
 * in a persistent singleton. getInstance creates a GameObject when none exists, and Awake records
 * whichever instance Unity wakes, so both paths end with one object that is kept across scene
 * loads. Start sets the device ID as the user ID, sets the configured channel and instant
 * reporting, and then starts the service with the mtaKey config value.
 */
using UnityEngine;
using System.Collections.Generic;

public class MTAAPI : MonoBehaviour
{
    private static MTAAPI instance;

    public static MTAAPI getInstance()
    {
        if (instance == null)
        {
            GameObject o = new GameObject("MTAAPI");
            instance = o.AddComponent<MTAAPI>();
            DontDestroyOnLoad(o);
        }
        return instance;
    }

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {
        MtaService.SetDebugEnable(true);
        MtaService.SetCustomUserId(SystemInfo.deviceUniqueIdentifier);
        MtaService.SetInstallChannel(Config.GetChannelId());
        MtaService.SetStatSendStrategy(MtaService.MTAStatReportStrategy.INSTANT);
        MtaService.StartStatServiceWithAppKey(Config.GetConfig("mtaKey", ""));
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SendEvent(string actionID, Dictionary<string, string> paramDic)
    {
        MtaService.TrackCustomKVEvent(actionID, paramDic);
    }

    /// <summary>
    /// Uses the action ID as the only key, so the event carries a single key-value pair.
    /// </summary>
    public void SendEvent(string actionId, string value)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add(actionId, value);
        SendEvent(actionId, dic);
    }

    /// <summary>
    /// For example, SendEvent("level", 3) sends TrackCustomKVEvent("level", {"level": "3"}).
    /// </summary>
    public void SendEvent(string actionId, int value)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add(actionId, value.ToString());
        SendEvent(actionId, dic);
    }

    /// <summary>
    /// AdwSwitchListEntity.Init reads the MARKET_AUDIT switch list through this call.
    /// </summary>
    public string GetCustomProperty(string key, string defaultValue = "")
    {
        return MtaService.GetCustomProperty(key, defaultValue);
    }

    public void PrintLog(string tagName, string log, MtaService.MTAStatLogLevel logLevel = MtaService.MTAStatLogLevel.DEBUG)
    {
        MtaService.printLog(logLevel, tagName, log);
    }

    public void TrackBeginPage(string pageName)
    {
        MtaService.TrackBeginPage(pageName);
    }

    public void TrackEndPage(string pageName)
    {
        MtaService.TrackEndPage(pageName);
    }
}
