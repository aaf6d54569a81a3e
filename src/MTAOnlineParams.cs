using UnityEngine;

public class MTAOnlineParams
{
    /// <summary>
    /// 市场屏蔽开关
    /// </summary>
    public const string MARKET_AUDIT = "MARKET_AUDIT";
}
