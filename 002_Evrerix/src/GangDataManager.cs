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
    public GangWarMapInfo.MapInfo MapInfo = LoadMap();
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
    }

    /// <summary>
    /// The war map's points, from the node list that GangWarWriteLoc writes (Config/gang_war_loc: id, x, y, and the
    /// point's kind): the first four are the spawn areas, the rest the points to take, in id order.
    /// </summary>
    private static GangWarMapInfo.MapInfo LoadMap()
    {
        GangWarMapInfo.MapInfo map = new GangWarMapInfo.MapInfo();
        System.Security.SecurityElement root = GameTool.LoadXmlFile(ResPath.ConfigPath + "/gang_war_loc");
        foreach (System.Security.SecurityElement node in root.Children)
        {
            map.points.Add(new GangWarMapInfo.Point
            {
                x = float.Parse(node.Attribute("x")),
                y = float.Parse(node.Attribute("y")),
                type = int.Parse(node.Attribute("type")),
            });
        }
        return map;
    }
}
