// Stand-in for the UniWebView plugin: records the URL it loads and whether it is shown.
using System;
using UnityEngine;

public enum UniWebViewTransitionEdge { None }

public class UniWebView : MonoBehaviour
{
    public string Url { get; private set; }
    public bool IsShown { get; private set; }

    public void SetBackButtonEnabled(bool enabled) => Debug.Log("UniWebView back button " + enabled);

    public void Load(string url, bool skipEncoding = false)
    {
        Url = url;
        Debug.Log("UniWebView load " + url);
    }

    public void Show(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
    {
        IsShown = true;
        Debug.Log("UniWebView show " + Url);
    }
}
