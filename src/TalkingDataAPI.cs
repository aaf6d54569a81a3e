/*
 * Wraps the TalkingDataGA analytics calls in one persistent component that starts the SDK once,
 * binds an account to the device id, and forwards events. Callers reach it through getInstance,
 * which builds a host object on first use. Start then runs Init, and every send method does
 * nothing until Init has completed.
 */
using System.Collections.Generic;
using UnityEngine;

public class TalkingDataAPI : MonoBehaviour {
    static TalkingDataAPI instance;
    public static TalkingDataAPI getInstance() {
        if (instance == null) {
            GameObject go = new GameObject("TalkingDataAPI");
            instance = go.AddComponent<TalkingDataAPI>();
            DontDestroyOnLoad(go);
        }
        return instance;
    }

    /// <summary>
    /// Runs inside AddComponent too, so the instance field is already set before getInstance
    /// returns.
    /// </summary>
    void Awake() {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Start() {
        Init();
    }

    /// <summary>
    /// Keeps Init from running twice and gates every SendEvent overload.
    /// </summary>
    bool hasInited = false;

    TDGAAccount account;
    public void Init() {
        if (!hasInited) {
            var appId = Config.GetConfig("tdGAAppId", "YOUR_TALKINGDATA_APP_ID");
            var channelId = Config.GetChannelId();
            TalkingDataGA.OnStart(appId, channelId);
            account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
            Debug.Log("TD Inited");
            hasInited = true;
        }
    }

    // Update is called once per frame
    void Update() {
        
    }

    public void SendEvent(string actionID, Dictionary<string, object> paramDic) {
        if (hasInited) {
            TalkingDataGA.OnEvent(actionID, paramDic);
        }
    }

    /// <summary>
    /// Wraps the single string under the key "valueStr", so the value "win" becomes {valueStr:
    /// "win"}.
    /// </summary>
    public void SendEvent(string actionId, string value) {
        if (hasInited) {
            var paramDic = new Dictionary<string, object>();
            paramDic.Add("valueStr", value);
            SendEvent(actionId, paramDic);
        }
    }

    public void SendEvent(string actionId, int value) {
        if (hasInited) {
            var paramDic = new Dictionary<string, object>();
            paramDic.Add("valueInt", value);
            SendEvent(actionId, paramDic);
        }
    }

    /// <summary>
    /// Ignored until Init has created the account.
    /// </summary>
    public void SetLevel(int level) {
        if (account != null) {
            account.SetLevel(level);
        }
    }
}
