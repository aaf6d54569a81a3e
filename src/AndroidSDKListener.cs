/*
 * Receives ad events from Java: AndroidJavaProxy stands in for the Java interface named in the
 * base constructor, and each Java call on that interface runs the C# method with the same name.
 * Every handler here only writes its event name to the Unity log. Rewarded (RV) and fullscreen
 * (FV) events both arrive through this one object once it is registered on the Java side.
 */
using UnityEngine;

public class AndroidSDKListener : AndroidJavaProxy {
    /// <summary>
    /// The string must name the Java interface exactly, or this object does not stand in for it.
    /// </summary>
    public AndroidSDKListener() : base("com.pelrotra.ipm.IAndroidNative2Unity") {
        Debug.Log("New AndroidSDKListener");
    }

    /// <summary>
    /// Handlers are matched by name, so renaming one stops it from receiving that Java call.
    /// </summary>
    public void onRVError() {
        Debug.Log("onRVError");
    }

    public void onRVLoaded() {
        Debug.Log("onRVLoaded");
    }

    public void onRVAdShow() {
        Debug.Log("onRVAdShow");
    }

    public void onRVAdClick() {
        Debug.Log("onRVAdClick");
    }

    public void onRVAdClose() {
        Debug.Log("onRVAdClose");
    }

    public void onRVAdVideoComplete() {
        Debug.Log("onRVAdVideoComplete");
    }

    public void onRVAdVideoError() {
        Debug.Log("onRVAdVideoError");
    }

    public void onRVAdVideoSkipped() {
        Debug.Log("onRVAdVideoSkipped");
    }

    public void onRVAdRewardVerify() {
        Debug.Log("onRVAdRewardVerify");
    }

    public void onFVError() {
        Debug.Log("onFVError");
    }

    public void onFVLoaded() {
        Debug.Log("onFVLoaded");
    }

    public void onFVAdShow() {
        Debug.Log("onFVAdShow");
    }

    public void onFVAdClick() {
        Debug.Log("onFVAdClick");
    }

    public void onFVAdClose() {
        Debug.Log("onFVAdClose");
    }

    public void onFVAdVideoComplete() {
        Debug.Log("onFVAdVideoComplete");
    }

    public void onFVAdVideoSkipped() {
        Debug.Log("onFVAdVideoSkipped");
    }
}
