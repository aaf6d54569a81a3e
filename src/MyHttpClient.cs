using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// done gets ("" or the error, the response body).
/// </summary>
public static class MyHttpClient
{
    //带上登录信息(userId, token)的Post, form可为null
    public static void PostWithHeaders(string url, Dictionary<string, string> form, Action<string, string> done)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();
        string userId = PlayerPrefs.GetString("USER_ID", "");
        string token = PlayerPrefs.GetString("TOKEN", "");
        if (!string.IsNullOrEmpty(userId))
        {
            headers.Add("userId", userId);
        }
        if (!string.IsNullOrEmpty(token))
        {
            headers.Add("token", token);
        }
        C_UnityWebRequest.Instance.Post(url, form ?? new Dictionary<string, string>(), done, headers);
    }

    //args作为查询参数, 可为null
    public static void Get(string url, Dictionary<string, object> args, Action<string, string> done)
    {
        if (args != null)
        {
            List<string> query = new List<string>();
            foreach (var item in args)
            {
                query.Add(Uri.EscapeDataString(item.Key) + "=" + Uri.EscapeDataString(Convert.ToString(item.Value)));
            }
            url += "?" + string.Join("&", query);
        }
        C_UnityWebRequest.Instance.Get(url, (uwr) =>
        {
            done(string.IsNullOrEmpty(uwr.error) ? "" : uwr.error, uwr.downloadHandler.text);
        });
    }
}
