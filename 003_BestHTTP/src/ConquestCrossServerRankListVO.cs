/*
 * Holds one cross-server rank snapshot: the refresh time, the player's position and a list of
 * converted rank rows.
 */
using System.Collections.Generic;

public class ConquestCrossServerRankListVO : IDispose
{
    // 刷新时间
    public long serverTime;
    // 当前排名
    public int currentRanking;
    // 跨服排行列表
    public List<object> RankCrossServerList = new List<object>();

    public ConquestCrossServerRankListVO()
    {

    }

    public void SetData(C2001_GC_CROSS_SERVER_RANKLIST_LIST value)
    {
        // A null message leaves the previous snapshot in place.
        if (value == null)
            return;
        // The list is cleared before refilling, so rows from an earlier snapshot never mix with
        // the new one.
        RankCrossServerList.Clear();
        serverTime = value.serverTime;
        currentRanking = value.position;
        for (int i = 0; i < value.crossServerRanklistList.Length; i++)
        {
            listCrossServerRanklist record = value.crossServerRanklistList[i];

            ConquestRankSingleItemVO recordData = new ConquestRankSingleItemVO();
            recordData.SetData(record);


            RankCrossServerList.Add(recordData);
        }
    }
    /// <summary>
    /// Resets the time, position and list to their empty state so the object can be refilled.
    /// </summary>
    public override void Dispose(bool gc =false)
    {
        serverTime = 0;
        currentRanking = 0;
        RankCrossServerList.Clear();
    }
}
