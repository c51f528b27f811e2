using System.Collections.Generic;

/// <summary>
/// The rankings the server sent: by category, then by page; Category is the one shown.
/// </summary>
public class RankVO : IDispose
{
    public Dictionary<byte, Dictionary<short, RankListVO>> AllRankList = new Dictionary<byte, Dictionary<short, RankListVO>>();
    public int Category;

    public override void Dispose(bool gc = false)
    {
        AllRankList.Clear();
        Category = 0;
    }
}
