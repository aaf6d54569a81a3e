/*
 * Date helpers that format the current time and turn "year-month-day" and "year-month-day
 * hour:min:sec" strings into DateTime values. SecondsDiff builds on
 * DateTimeSecondStringToDateTime, and both parsers write each field that fails to parse to the
 * Unity debug log.
 */
using System;
using UnityEngine;

public class DateUtil
{
    // 获取当天日期
    public static string GetTodayDate()
    {
        // "d" is the current culture's short date pattern, so the text changes with the culture.
        return DateTime.Now.ToString("d");
    }

    // 日期比较
    public static int DateDiff(DateTime dateStart, DateTime dateEnd)
    {
        // Going through the short date string drops the time of day, so the result counts calendar
        // days: 23:00 on one day to 01:00 the next gives 1, not 0.
        DateTime t1 = Convert.ToDateTime(dateStart.ToShortDateString());
        DateTime t2 = Convert.ToDateTime(dateEnd.ToShortDateString());
        TimeSpan sp = t2.Subtract(t1);
        return sp.Days;
    }

    // 秒数比较
    public static int SecondsDiff(string dateStart, string dateEnd)
    {
        DateTime t1 = DateTimeSecondStringToDateTime(dateStart);
        DateTime t2 = DateTimeSecondStringToDateTime(dateEnd);
        TimeSpan sp = t2.Subtract(t1);
        // The int cast truncates fractional seconds, and a start later than the end gives a
        // negative count.
        return (int)sp.TotalSeconds;
    }

    //日期字符串转日期DateTime
    public static DateTime DateStringToDateTime(string dateStr)
    {
        // The string needs at least three '-' separated parts, or the str[1] or str[2] access
        // throws.
        string[] str = dateStr.Split('-');

        int year = 2000;
        if (!int.TryParse(str[0], out year))
        {
            Debug.LogError("DateStringToDateTime year error:" + dateStr);
        }

        int month = 1;
        if (!int.TryParse(str[1], out month))
        {
            Debug.LogError("DateStringToDateTime month error:" + dateStr);
        }

        int day = 1;
        if (!int.TryParse(str[2], out day))
        {
            Debug.LogError("DateStringToDateTime day error:" + dateStr);
        }


        DateTime dateTime = new DateTime(year, month, day);
        return dateTime;
    }

    //秒数时间字符串转日期DateTime
    public static DateTime DateTimeSecondStringToDateTime(string dateStr)
    {
        // The date and time parts are split at the space; without a space str[1] is out of range
        // and throws.
        string[] str = dateStr.Split(' ');
        string[] dateStrArr = str[0].Split('-');
        string[] timeStrArr = str[1].Split(':');

        int year = 2000;
        if (!int.TryParse(dateStrArr[0], out year))
        {
            Debug.LogError("DateStringToDateTime year error:" + dateStr);
        }

        int month = 1;
        if (!int.TryParse(dateStrArr[1], out month))
        {
            Debug.LogError("DateStringToDateTime month error:" + dateStr);
        }

        int day = 1;
        if (!int.TryParse(dateStrArr[2], out day))
        {
            Debug.LogError("DateStringToDateTime day error:" + dateStr);
        }

        int hour = 1;
        if (!int.TryParse(timeStrArr[0], out hour))
        {
            Debug.LogError("DateStringToDateTime hour error:" + dateStr);
        }

        int min = 1;
        if (!int.TryParse(timeStrArr[1], out min))
        {
            Debug.LogError("DateStringToDateTime min error:" + dateStr);
        }

        int second = 1;
        if (!int.TryParse(timeStrArr[2], out second))
        {
            Debug.LogError("DateStringToDateTime second error:" + dateStr);
        }


        DateTime dateTime = new DateTime(year, month, day, hour, min, second);
        return dateTime;
    }

    public static string GetNow()
    {
        // Removing the separators leaves fourteen digits in yyyyMMddHHmmss order, so a time of
        // 09:05:07 adds "090507" at the end.
        return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Replace("-", "").Replace(":", "").Replace(" ", "");
    }

    public static string GetNowFormat()
    {
        return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }
}
