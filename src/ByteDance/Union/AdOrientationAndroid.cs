/*
 * Extension that maps each AdOrientation value to the integer sent to the Android SDK; a value
 * with no case throws instead of passing through.
 */
using System;

namespace ByteDance.Union
{
    /// <summary>
    /// 穿山甲 Android SDK 配置广告图片方向。
    /// </summary>
    internal static class AdOrientationAndroid
    {
        public static int ToAndroid(this AdOrientation orientation)
        {
            switch (orientation)
            {
                case AdOrientation.Vertical:
                    return 1;
                case AdOrientation.Horizontal:
                    return 2;
                default:
                    // Throwing keeps an unmapped orientation from reaching Android silently.
                    throw new NotSupportedException($"Unknown AdOrientation: {orientation}");
            }
        }
    }
}
