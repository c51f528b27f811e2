using System.Collections.Generic;
using Civil.Data.Card;

/// <summary>
/// The player's gang: its info, its mercenaries (the whole gang's and the player's own), the gang war map,
/// and whether the player is going into a gang battle.
/// </summary>
public class GangDataManager : IDispose
{
    public long gangId;
    public int GangMercenaryCoin;
    public bool EnterBattle;
    public GangWarMapInfo.MapInfo MapInfo = new GangWarMapInfo.MapInfo();
    private GangMyVo gangInfo = new GangMyVo();
    private readonly List<CardVO> gangMercenaries = new List<CardVO>();
    private readonly Dictionary<int, CardVO> myMercenaries = new Dictionary<int, CardVO>();

    public bool HasGang()
    {
        return gangId > 0;
    }

    public bool IsMyGang(long id)
    {
        return HasGang() && id == gangId;
    }

    public GangMyVo GetGangInfo()
    {
        return gangInfo;
    }

    public List<CardVO> GetGangMercenaryList()
    {
        return gangMercenaries;
    }

    /// <summary>The player's own mercenaries by their slot.</summary>
    public Dictionary<int, CardVO> GetGangMyMercenaryDictionary
    {
        get { return myMercenaries; }
    }

    public override void Dispose(bool gc = false)
    {
        gangId = 0;
        gangInfo = new GangMyVo();
        gangMercenaries.Clear();
        myMercenaries.Clear();
        MapInfo = new GangWarMapInfo.MapInfo();
    }
}
