/*
 * Static helpers that build a slash-separated scene path for a GameObject, copy lists or arrays
 * while dropping null entries, and format milliseconds as hours:minutes:seconds.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class CommonUtil
{
    public static string GetHierachyPath(GameObject obj)
    {
        string result = string.Empty;
        if (obj == null)
        {
            return result;
        }
        StringBuilder sb = new StringBuilder();
        sb.Insert(0, obj.name);
        // Each ancestor's name and a slash are inserted at the front, walking up to the root. For
        // example, Item under Panel under Root gives "Root/Panel/Item". A null object gives an
        // empty string.
        for (Transform t = obj.transform.parent; t!= null; t = t.parent)
        {
            sb.Insert(0, t.gameObject.name + "/" + result);
        }
        result = sb.ToString();
        return result;
    }

    /// <summary>
    /// The result is a List&lt;object&gt;, the element type CustomItemList.SetItemData takes. A
    /// null list gives an empty list rather than null.
    /// </summary>
    public static List<object> GetList<T>(List<T> list) where T : new()
    {
        List<object> temp = new List<object>();
        if (list == null)
        {
            return temp;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                continue;
            }
            temp.Add(list[i]);
        }
        return temp;
    }
    /// <summary>
    /// The array overload keeps the element type and also returns an empty list for a null array.
    /// </summary>
    public static List<T> GetList<T>(T[] list) where T : new()
    {
        List<T> temp = new List<T>();
        if (list == null)
        {
            return temp;
        }
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i] == null)
            {
                continue;
            }
            temp.Add(list[i]);
        }
        return temp;
    }

    public static string TimeString(long timeMilli)
    {
        // Integer division drops leftover milliseconds. For example, 3723500 ms gives tsec 3723,
        // hours 1, minutes 123/60 = 2 and seconds 3, printed "01:02:03". The "00" format pads to
        // two digits but does not cap hours.
        long tsec = timeMilli / 1000;
        long hours = tsec / 3600;
        long minutes = (tsec % 3600) / 60;
        long seconds = tsec % 3600 % 60;
        StringBuilder str = new StringBuilder();
        str.Append(hours.ToString("00"));
        str.Append(":");
        str.Append(minutes.ToString("00"));
        str.Append(":");
        str.Append(seconds.ToString("00"));
        return str.ToString();
    }
}
