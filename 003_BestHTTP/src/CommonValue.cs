/*
 * Caches the common config table as id-to-string values on first Initialize. It offers typed reads
 * from that cache, plus a static list read that goes to the table directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommonValue : IDispose
{
    Dictionary<int, string> dic = new Dictionary<int, string>();

    public CommonValue()
    {
    }

    public override void Initialize()
    {
        // A non-empty cache means the table is already loaded, so repeated calls do nothing.
        if (dic.Count > 0) { return; }
        object o = DATA.GetItemsByFilename("common");
        Dictionary<int, object> items = (Dictionary<int, object>)o;
        Dictionary<int, object>.Enumerator it = items.GetEnumerator();

        while (it.MoveNext())
        {
            CommonData data = (CommonData)it.Current.Value;
            dic.Add(data.id, data.val);
        }
    }

    /// <summary>The row's value read as a list ("a,b,c"), from the table as it is now; none where there is no row.</summary>
    public static string[] GetValueList(int id)
    {
        CommonData row = DATA.GetItemInFileById("common", id) as CommonData;
        return row == null || string.IsNullOrEmpty(row.val) ? new string[0] : row.val.Split(',');
    }

    public string GetValue(int id)
    {
        // An id that was not loaded throws KeyNotFoundException.
        return dic[id];
    }

    /// <summary>
    /// Any failure, whether a missing id or a value such as "12a" that is not a number, gives 0. So
    /// 0 cannot be told apart from a real stored zero.
    /// </summary>
    public int GetInt(int id)
    {
        try
        {
            string value = GetValue(id);
            return int.Parse(value);
        }
        catch
        {
            return 0;
        }
    }

    public override void Dispose(bool gc = false)
    {
    }
}
