/*
 * Converts an eight-digit RRGGBBAA hex string into a Unity Color by parsing each two-character
 * pair as a byte and scaling it into the 0–1 range.
 */
using UnityEngine;
using System.Globalization;


public class ColorUtil
{
    /// <summary>
    /// 将十六进制的颜色代码（RRGGBBAA）转换为Color对象
    /// </summary>
    /// <param name="hex">十六进制的颜色代码（字符串）</param>
    /// <returns>Color对象</returns>
    public static Color HexToColor(string hex)
    {
        byte br = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte bg = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte bb = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        byte ba = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
        // Each channel is divided by 255, so "FF" gives 1 and "80" gives 128/255, about 0.502.
        float r = br / 255f;
        float g = bg / 255f;
        float b = bb / 255f;
        float a = ba / 255f;
        return new Color(r, g, b, a);
    }
}
