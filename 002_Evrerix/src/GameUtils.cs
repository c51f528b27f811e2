using UnityEngine;

/// <summary>
/// Small helpers of the game's UI: times as text, Chinese numerals, panel depths.
/// </summary>
public static class GameUtils
{
    /// <summary>The highest VIP level.</summary>
    public const int VipLevelUpperLimit = 15;

    private static readonly string[] Digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

    /// <summary>Puts the object's panels from that depth on, keeping their order.</summary>
    public static void AdjustDepth(GameObject go, int depth)
    {
        WindowLayer.Apply(go, depth);
    }

    /// <summary>0 to 99 in Chinese numerals: 3 is 三, 10 is 十, 21 is 二十一.</summary>
    public static string GetBigSimpleChaneseNumber(int n)
    {
        if (n < 10)
            return Digits[Mathf.Max(n, 0)];
        int tens = n / 10 % 10, ones = n % 10;
        return (tens > 1 ? Digits[tens] : "") + "十" + (ones > 0 ? Digits[ones] : "");
    }

    /// <summary>
    /// Seconds as "hh:mm:ss"; with fields 2 the hours are left out while they are 0 ("mm:ss").
    /// </summary>
    public static string GetStringHourTime(int seconds, int fields)
    {
        if (seconds < 0)
            seconds = 0;
        int h = seconds / 3600, m = seconds / 60 % 60, s = seconds % 60;
        if (fields <= 2 && h == 0)
            return string.Format("{0:00}:{1:00}", m, s);
        return string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
    }

    public static string GetStringTime(int seconds, int fields)
    {
        return GetStringHourTime(seconds, fields);
    }
}
