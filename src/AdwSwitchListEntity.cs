/*
 * Loads the per-channel switch list once from the MARKET_AUDIT online property and answers ad,
 * more-games and audit questions for the running channel and Application.version. GetInstance
 * creates and initialises the shared object on first use. Each query finds the entry whose
 * channelId equals Config.GetChannelId() and delegates to it. With no matching entry it shows ads,
 * shows more games and does not treat the version as under audit.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class AdwSwitchListEntity
{
    private static AdwSwitchListEntity instance;

    public List<AdwSwitchEntity> listSwitchEntity;

    public static AdwSwitchListEntity GetInstance()
    {
        if (instance == null)
        {
            instance = new AdwSwitchListEntity();
            instance.Init();
        }
        return instance;
    }

    public void Init()
    {
        // With the default "[]" the list is empty, so every query takes its fallback.
        string defaultValue = "[]";
        string jsonStr = MTAAPI.getInstance().GetCustomProperty(MTAOnlineParams.MARKET_AUDIT, defaultValue);
        // For example, an entry {"channelId":"x","vers_ad_off":["1.2.0"]} makes IsShowAD() return
        // false on channel x when Application.version is "1.2.0".
        listSwitchEntity = JsonMapper.ToObject<List<AdwSwitchEntity>>(jsonStr);
    }

    public bool IsShowAD()
    {
        AdwSwitchEntity entity = GetSwitchEntity(Config.GetChannelId());
        if (entity != null)
        {
            return entity.IsShowAD(Application.version);
        }
        else
        {
            return true;
        }
    }

    public bool IsShowMoreGame()
    {
        AdwSwitchEntity entity = GetSwitchEntity(Config.GetChannelId());
        if (entity != null)
        {
            return entity.IsShowMoreGame(Application.version);
        }
        else
        {
            return true;
        }
    }

    public bool IsAuditVersion()
    {
        AdwSwitchEntity entity = GetSwitchEntity(Config.GetChannelId());
        if (entity != null)
        {
            return entity.IsAuditVersion(Application.version);
        }
        else
        {
            return false;
        }
    }

    private AdwSwitchEntity GetSwitchEntity(string channelId)
    {
        // The first match wins; a later entry with the same channelId is never reached.
        foreach (AdwSwitchEntity entity in listSwitchEntity)
        {
            if (entity != null && channelId.Equals(entity.channelId))
            {
                return entity;
            }
        }
        return null;
    }
}
