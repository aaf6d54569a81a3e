/*
 * Bridges Unity to a Java activity. Awake marks the object to survive scene loads and fetches the
 * activity through the class's static get method. It then registers an AndroidSDKListener so ad
 * events come back to C#. The Show methods call Java methods by name.
 */
using UnityEngine;
using AOT;
using System;

public class AndroidUnityBridge : MonoBehaviour {

    /// <summary>
    /// Set by the latest Awake, so a second bridge replaces the first here.
    /// </summary>
    public static AndroidUnityBridge Instance;
    AndroidJavaObject gamePlayerActivity;
    AndroidSDKListener _androidSdkListener;

    void Awake() {
        DontDestroyOnLoad(this.gameObject);
        Instance = this;
        _androidSdkListener = new AndroidSDKListener();
        AndroidJavaClass jc = new AndroidJavaClass("com.pelrotra.ipm.GamePlayerActivity");
        gamePlayerActivity = jc.CallStatic<AndroidJavaObject>("get");
        // The listener is created first because this call hands it to Java as the callback.
        gamePlayerActivity.Call("registerCallback", _androidSdkListener);
    }

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Needs Awake to have run, since gamePlayerActivity is only set there.
    /// </summary>
    public void ShowReward() {
        try {
            gamePlayerActivity.Call("showRewardVideo");
        } catch (Exception e) {
            Console.WriteLine(e);
            // A bare throw rethrows with the original stack trace after printing.
            throw;
        }
    }

    public void ShowFull() {
        try {
            gamePlayerActivity.Call("showFullscreenVideo");
        } catch (Exception e) {

            Console.WriteLine(e);
            throw;
        }
    }

    public void ShowGameMore() {
        try {
            gamePlayerActivity.Call("showGameMore");
        } catch (Exception e) {

            Console.WriteLine(e);
            throw;
        }
    }
}
