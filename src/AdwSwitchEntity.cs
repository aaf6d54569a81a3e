/*
 * Holds one channel's version switch lists, read from JSON, and answers per app version whether
 * ads or the more-games button stay visible and whether that version is under audit; a null list
 * or a missing version gives the default answer.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class AdwSwitchEntity
{
    public string channelId = "";

    public List<string> vers_ad_off;        //隐藏所有广告
    public List<string> vers_games_off;    //隐藏更多游戏按钮
    public List<string> vers_audit;         //整包审核版本开关(含IAP)

    /// <summary>
    /// Matching is an exact string comparison, so "1.2" does not match a listed "1.2.0".
    /// </summary>
    public bool IsShowAD(string version)
    {
        if (vers_ad_off != null && vers_ad_off.Contains(version))
        {
            return false;
        }
        return true;
    }

    public bool IsShowMoreGame(string version)
    {
        if (vers_games_off != null && vers_games_off.Contains(version))
        {
            return false;
        }
        return true;
    }

    public bool IsAuditVersion(string version)
    {
        if (vers_audit != null && vers_audit.Contains(version))
        {
            return true;
        }
        return false;
    }
}
