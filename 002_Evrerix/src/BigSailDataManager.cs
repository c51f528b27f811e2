using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The big sail's fixed data: its dungeons (channel_dun), the price of each bought fight (channel_buy_times_price),
/// how many fights each VIP level may buy (the common table's row BuyTimesRow: "VIP 0's count, VIP 1's, ..."; a level
/// past the list takes the last, no row: none), and where its castles and entries lie on the map (client data).
/// </summary>
public class BigSailDataManager : IDispose
{
    public const int BuyTimesRow = 2051001;

    public Dictionary<int, Vector3> castleLocs = new Dictionary<int, Vector3>();
    public Dictionary<int, Vector3> enterLocs = new Dictionary<int, Vector3>();

    /// <summary>
    /// Reads where the castles (by their city's id) and the entries lie, from Config/big_sail_loc: "castle" and "enter"
    /// nodes with id, x and y.
    /// </summary>
    public BigSailDataManager()
    {
        System.Security.SecurityElement root = GameTool.LoadXmlFile(ResPath.ConfigPath + "/big_sail_loc");
        foreach (System.Security.SecurityElement node in root.Children)
        {
            Dictionary<int, Vector3> locs = node.Tag == "enter" ? enterLocs : castleLocs;
            locs[int.Parse(node.Attribute("id"))] = new Vector3(float.Parse(node.Attribute("x")), float.Parse(node.Attribute("y")), 0);
        }
    }

    public Channel_dunData GetData(int id)
    {
        return DATA.GetItemInFileById("channel_dun", id) as Channel_dunData;
    }

    public Channel_buy_times_priceData GetBuyData(int times)
    {
        return DATA.GetItemInFileById("channel_buy_times_price", times) as Channel_buy_times_priceData;
    }

    public int BuyTime(int vipLevel)
    {
        string[] counts = CommonValue.GetValueList(BuyTimesRow);
        return counts.Length == 0 ? 0 : int.Parse(counts[System.Math.Min(vipLevel, counts.Length - 1)]);
    }

    /// <summary>The highest VIP level that may buy no fight.</summary>
    public int LessVipLevel()
    {
        string[] counts = CommonValue.GetValueList(BuyTimesRow);
        int level = 0;
        while (level < counts.Length && int.Parse(counts[level]) == 0)
            level++;
        return level - 1;
    }

    public Vector3 GetMapLoc(int locId)
    {
        Vector3 v;
        return castleLocs.TryGetValue(locId, out v) ? v : Vector3.zero;
    }

    public Vector3 GetMapLocByCityId(int cityId)
    {
        return GetMapLoc(cityId);
    }

    public Vector3 GetEnterLoc(int id)
    {
        Vector3 v;
        return enterLocs.TryGetValue(id, out v) ? v : Vector3.zero;
    }
}
