/*
 * Waits timeout seconds of real time after Start. If LeanTest's tests have not finished by then,
 * it logs a formatted timeout message and prints LeanTest's overview.
 */
using System.Collections;
using UnityEngine;

public class LeanTester : MonoBehaviour {
    
    public float timeout = 15.0f;

    public void Start(){
        StartCoroutine (timeoutCheck ());
    }

    IEnumerator timeoutCheck() {
        float pauseEndTime = Time.realtimeSinceStartup + timeout;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        if (!LeanTest.testsFinished) {
            Debug.Log (LeanTest.formatB("Tests timed out!"));
            LeanTest.overview();
        }
    }
}
