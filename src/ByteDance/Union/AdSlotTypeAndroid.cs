/*
 * Extension that maps each AdSlotType to the integer passed to the Android SDK, so callers write
 * type.ToAndroid(); a value with no case throws NotSupportedException.
 */
using System;

namespace ByteDance.Union
{
    /// <summary>
    /// 穿山甲 Android SDK 配置广告类型。
    /// </summary>
    internal static class AdSlotTypeAndroid
    {
        public static int ToAndroid(this AdSlotType type)
        {
            switch (type)
            {
                case AdSlotType.Banner:
                    return 1;
                case AdSlotType.InteractionAd:
                    return 2;
                case AdSlotType.Splash:
                    return 3;
                case AdSlotType.CachedSplash:
                    return 4;
                case AdSlotType.Feed:
                    return 5;
                // The codes are not contiguous: Feed is 5 and RewardVideo is 7, and no case
                // returns 6, so a new case cannot just take the next number.
                case AdSlotType.RewardVideo:
                    return 7;
                case AdSlotType.FullScreenVideo:
                    return 8;
                case AdSlotType.DrawFeed:
                    return 9;
                default:
                    throw new NotSupportedException($"Unknown AdSlotType: {type}");
            }
        }
    }
}
