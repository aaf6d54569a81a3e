/*
 * Writes a dictionary as one "key:value" line per entry, or a byte array decoded as text, to the
 * Unity console in a single Debug.Log call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class LogUtility
{
    public static void print(IDictionary<string, object> dictionary)
    {
        StringBuilder builder = new StringBuilder();
        foreach (var item in dictionary)
        {
            builder.Append(item.Key).Append(":").Append(item.Value).Append("\n");
        }

        Debug.Log(builder.ToString());
    }

    public static void print(IDictionary<string, string> dictionary)
    {
        // Unlike the object overload, a null or empty string dictionary logs nothing.
        if (dictionary == null || dictionary.Count == 0)
        {
            return;
        }

        StringBuilder builder = new StringBuilder();
        foreach (var item in dictionary)
        {
            builder.Append(item.Key).Append(":").Append(item.Value).Append("\n");
        }

        Debug.Log(builder.ToString());
    }

    public static void print(byte[] data)
    {
        // Encoding.Default is the platform's default encoding, so the same bytes can print
        // differently on different platforms.
        Debug.Log("print byte[]:" + Encoding.Default.GetString(data));
    }
}
