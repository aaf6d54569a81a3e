/*
 * Forwards application pause, resume and quit events to the Umeng Analytics SDK; DontDestroyOnLoad
 * keeps it alive across scene loads.
 */
using UnityEngine;
using Umeng;

public class UmengAndroidLifeCycleCallBack : MonoBehaviour {
    void Awake() {
        DontDestroyOnLoad(transform.gameObject);
    }

    void OnApplicationPause(bool isPause) {
        if (isPause) {
            Analytics.onPause();
        } else {
            Analytics.onResume();
        }
    }

    void OnApplicationQuit() {
        Analytics.onKillProcess();
    }
}
