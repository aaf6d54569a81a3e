/*
 * Starts the Umeng analytics SDK and exposes thin forwarding methods for level and custom events.
 * The setup happens in Awake, so the first getInstance call, which adds the component, starts the
 * SDK. It starts it with the configured app key and channel, turns on SDK logging and signs in a
 * profile keyed to the device's unique identifier.
 */
using System.Collections.Generic;
using UnityEngine;
using Umeng;

public class UmengAPI : MonoBehaviour {
    static UmengAPI instance;
    public static UmengAPI getInstance() {
        if (instance == null) {
            GameObject go = new GameObject("UmengAPI");
            instance = go.AddComponent<UmengAPI>();
            DontDestroyOnLoad(go);
        }
        return instance;
    }

    void Awake() {
        instance = this;
        Analytics.StartWithAppKeyAndChannelId(Config.GetConfig("umengAppKey", ""), Config.GetChannelId());
        Analytics.SetLogEnabled(true);
        GA.ProfileSignIn(SystemInfo.deviceUniqueIdentifier);
    }

    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }

    public void StartLevel(string level) {
        GA.StartLevel(level);
    }

    public void FinishLevel(string level) {
        GA.FinishLevel(level);
    }

    public void SendEventByLabel(string eventId, string label) {
        Analytics.Event(eventId, label);
    }

    public void SendEvent(string eventId) {
        Analytics.Event(eventId);
    }

    /// <summary>
    /// This overload and the int overload both store the value under the key "valueInt"; 42 is sent
    /// as the string "42".
    /// </summary>
    public void SendEvent(string eventId, string value) {
        Analytics.Event(eventId, new Dictionary<string, string>() {{"valueInt", value}});
    }

    public void SendEvent(string eventId, int value) {
        Analytics.Event(eventId, new Dictionary<string, string>() {{"valueInt", value.ToString()}});
    }

    public void SendEvent(string eventId, Dictionary<string, string> attributes) {
        Analytics.Event(eventId, attributes);
    }
}
