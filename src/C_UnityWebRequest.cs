/*
 * Runs HTTP requests as coroutines on one scene object and reports each outcome through a callback
 * supplied by the caller. Each public method only starts the matching private coroutine. That
 * coroutine builds a UnityWebRequest, yields on SendWebRequest, then invokes the callback inside
 * its using block. The request is therefore disposed as soon as the callback returns, so callers
 * must not keep it or read it afterwards. Null callbacks are accepted and skipped, and several
 * requests can run at once because each coroutine owns its own request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class C_UnityWebRequest : MonoBehaviour {
    /// <summary>
    /// Created lazily by Instance. The component never calls DontDestroyOnLoad, so after a scene
    /// unload Unity's null check on the destroyed object is true and the getter builds a fresh
    /// GameObject.
    /// </summary>
    private static C_UnityWebRequest instance;
    public static C_UnityWebRequest Instance {
        get {
            if (instance == null) {
                var go = new GameObject("C_UnityWebRequest");
                instance = go.AddComponent<C_UnityWebRequest>();
            }
            return instance;
        }
    }

    /// <summary>
    /// The callback receives the request whatever the outcome, so callers must check its error
    /// fields themselves.
    /// </summary>
    public void Get(String url, Action<UnityWebRequest> actionResult) {
        StartCoroutine(_Get(url, actionResult));
    }
    public void DownloadFile(String url, String downloadFilePathAndName, Action<UnityWebRequest> actionResult) {
        StartCoroutine(_DownloadFile(url, downloadFilePathAndName, actionResult));
    }
    public void GetTexture(String url, Action<Texture2D> actionResult) {
        StartCoroutine(_GetTexture(url, actionResult));
    }
    public void GetAssetBundle(String url, Action<AssetBundle> actionResult) {
        StartCoroutine(_GetAssetBundle(url, actionResult));
    }
    public void GetAudioClip(String url, Action<AudioClip> actionResult, AudioType audioType = AudioType.WAV) {
        StartCoroutine(_GetAudioClip(url, actionResult, audioType));
    }
    public void Post(String serverURL, List<IMultipartFormSection> lstformData, Action<UnityWebRequest> actionResult) {
        StartCoroutine(_Post(serverURL, lstformData,actionResult));
    }
    public void Post(String serverURL, Dictionary<String,String> formFields, Action<String, String> actionResult, Dictionary<String,String>dicHeaders=null) {
        StartCoroutine(_Post(serverURL, formFields,actionResult,dicHeaders));
    }
    public void UploadByPut(String url, Byte[] contentBytes, Action<bool> actionResult) {
        StartCoroutine(_UploadByPut(url, contentBytes, actionResult, ""));
    }

    IEnumerator _Get(string url, Action<UnityWebRequest> actionResult) {
        using (UnityWebRequest uwr = UnityWebRequest.Get(url)) {
            yield return uwr.SendWebRequest();

            if (actionResult != null){
                actionResult(uwr);
            }
        }
    }

    private IEnumerator _DownloadFile(string url, string downloadFilePathAndName, Action<UnityWebRequest> actionResult) {
        using (UnityWebRequest www = new UnityWebRequest(url,UnityWebRequest.kHttpVerbGET)) {
            // DownloadHandlerFile streams the body straight to the given path instead of holding
            // it in memory. The callback again gets the raw request so the caller can inspect
            // errors.
            www.downloadHandler = new DownloadHandlerFile(downloadFilePathAndName);
            yield return www.SendWebRequest();
            if (actionResult != null)
            {
                actionResult(www);
            }
        }
    }

    private IEnumerator _GetTexture(string url, Action<Texture2D> actionResult) {
        using (UnityWebRequest www = new UnityWebRequest(url)) {
            // Passing true makes the resulting texture readable from script, keeping a CPU-side
            // copy of its pixels.
            DownloadHandlerTexture downloadTexture = new DownloadHandlerTexture(true);
            www.downloadHandler = downloadTexture;
            yield return www.SendWebRequest();
            // On a network or HTTP error the callback still runs but receives null, so callers
            // should treat null as failure.
            Texture2D texture = null;
            if (!www.isNetworkError && !www.isHttpError)
            {
                texture = downloadTexture.texture;
            }
            if (actionResult != null)
            {
                actionResult(texture);
            }
        }
    }

    private IEnumerator _GetAssetBundle(string url, Action<AssetBundle> actionResult) {
        using (UnityWebRequest www = new UnityWebRequest(url)) {
            // A CRC of 0 tells Unity to skip the checksum test on the downloaded bundle.
            DownloadHandlerAssetBundle handler = new DownloadHandlerAssetBundle(www.url, 0);
            www.downloadHandler = handler;
            yield return www.SendWebRequest();
            // As with textures, an error produces a null bundle rather than a skipped callback.
            AssetBundle assetBundle = null;
            if (!www.isNetworkError && !www.isHttpError)
            {
                assetBundle = handler.assetBundle;
            }
            if (actionResult != null)
            {
                actionResult(assetBundle);
            }
        }
    }
    private IEnumerator _GetAudioClip(string url, Action<AudioClip> actionResult, AudioType audioType=AudioType.WAV) {
        // The audio decoder is chosen by audioType, which is WAV unless the caller passes another
        // type.
        using (UnityWebRequest uwr = UnityWebRequestMultimedia.GetAudioClip(url, audioType)) {
            yield return uwr.SendWebRequest();

            if (uwr.isNetworkError || uwr.isHttpError) {
            }
            else {
                if (actionResult != null)
                {
                    actionResult(DownloadHandlerAudioClip.GetContent(uwr));
                }
            }
        }
    }
    private IEnumerator _Post(string serverURL, List<IMultipartFormSection> lstformData, Action<UnityWebRequest> actionResult) {
        // Posting a list of form sections sends a multipart/form-data body, and the callback gets
        // the request itself.
        using (UnityWebRequest uwr = UnityWebRequest.Post(serverURL, lstformData)) {
            yield return uwr.SendWebRequest();
            if(actionResult!=null){
                actionResult(uwr);
            }
        }
    }

    /// <summary>
    /// Reports its result through two strings. On success it passes an empty string and the
    /// response body. On a network or HTTP error it passes the error text and "{}". An empty first
    /// argument therefore signals success.
    /// </summary>
    private IEnumerator _Post(string serverURL, Dictionary<String,String> formFields, Action<string,string> actionResult, Dictionary<String,String> dicHeaders=null) {

        using (UnityWebRequest uwr = UnityWebRequest.Post(serverURL,formFields)) {
            Debug.Log("11");
            // Accept is set first, before the caller's own headers are applied in the loop below.
            uwr.SetRequestHeader("Accept", "application/json");
            if(dicHeaders!=null && dicHeaders.Count>0){
                foreach (var item in dicHeaders)
                {
                    Debug.Log(string.Format("key:{0}", item.Key));

                    byte[] b = System.Text.Encoding.UTF8.GetBytes(item.Value);
                    string s = System.Text.Encoding.UTF8.GetString(b);

                    uwr.SetRequestHeader(item.Key, s);
                    Debug.Log(string.Format("OK key:{0}", item.Key));
                }
            }
            yield return uwr.SendWebRequest();

            if(!uwr.isNetworkError && !uwr.isHttpError){
                Debug.Log("Post Response:" + uwr.downloadHandler.text);
                if(actionResult!=null){
                    actionResult("", uwr.downloadHandler.text);
                }
            }else{
                if(actionResult!=null){
                    actionResult(uwr.error,"{}");
                }
            }
        }
    }

    private IEnumerator _UploadByPut(string url, byte[] contentBytes, Action<bool> actionResult, string contentType = "application/octet-stream") {
        // A PUT with a raw upload handler sends contentBytes unchanged as the body. No download
        // handler is attached, so the response body is not kept and the callback learns only
        // success or failure.
        using (UnityWebRequest uwr = new UnityWebRequest(url, UnityWebRequest.kHttpVerbPUT)) {
            var uploadHandler = new UploadHandlerRaw(contentBytes);
            uploadHandler.contentType = contentType;
            uwr.uploadHandler = uploadHandler;
            
            yield return uwr.SendWebRequest();
            bool bSuccess = true;
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                bSuccess = false;
            }
            if (actionResult != null)
            {
                actionResult(bSuccess);
            }
        }
    }
}
