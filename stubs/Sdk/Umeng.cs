// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA): logs what it is given.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
    /// <summary>
    /// Each method only writes one Debug.Log line, and the dictionary overload lists its pairs
    /// joined by commas; nothing is recorded or sent.
    /// </summary>
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) => Debug.Log("Umeng start " + appKey + " " + channelId);
        public static void SetLogEnabled(bool value) => Debug.Log("Umeng log " + value);
        public static void Event(string eventId) => Debug.Log("Umeng event " + eventId);
        public static void Event(string eventId, string label) => Debug.Log("Umeng event " + eventId + " " + label);
        public static void Event(string eventId, Dictionary<string, string> attributes) =>
            Debug.Log("Umeng event " + eventId + " " + string.Join(",", attributes));
        public static void onPause() => Debug.Log("Umeng onPause");
        public static void onResume() => Debug.Log("Umeng onResume");
        public static void onKillProcess() => Debug.Log("Umeng onKillProcess");
    }

    public static class GA
    {
        public static void ProfileSignIn(string puid) => Debug.Log("Umeng GA sign in " + puid);
        public static void StartLevel(string level) => Debug.Log("Umeng GA start level " + level);
        public static void FinishLevel(string level) => Debug.Log("Umeng GA finish level " + level);
    }
}
