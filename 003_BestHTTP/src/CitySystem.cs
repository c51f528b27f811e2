/*
 * Holds the client-side view models for the big city map: banner colours, chests, dungeons, city
 * groups, cities, map points and waypoint lines, plus per-round sweep rewards. Each view object is
 * filled in two passes through overloaded SetData methods, once from static config rows
 * (City_*Data, CityData) and once from server messages. Cities and groups, and dungeons and
 * cities, are linked both ways: assigning BelongGroup or BelongCity also appends the object to the
 * owner's list. CitySystemMap.Init builds points from one config table and then the lines between
 * nodes from another. Sweep round objects write into a shared total object whose dictionaries
 * InitTotal must create first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Civil.Data.Card;

#region 城市大地图

/// <summary>
/// Banner colour config entry turned into a Unity Color.
/// </summary>
public class CitySystemBannerVo
{
    private int id;
    private Color color;

    public CitySystemBannerVo(City_banner_colorData data)
    {
        id = data.id;
        // Config channels run from 0 to 255 and Unity Color wants 0 to 1, so each is divided by
        // 255f; r=255 gives 1.0 and r=51 gives 0.2.
        color = new Color(data.r / 255f, data.g / 255f, data.b / 255f);
    }

    public int Id
    {
        get
        {
            return id;
        }
    }

    public Color BannerColor
    {
        get
        {
            return color;
        }
    }
}
#endregion
#region 五鬼宝箱
/// <summary>
/// Chest state; the config load and the server list both go through SetData, and only the config
/// overload sets BaseData.
/// </summary>
public class CitySystemChestVo
{
    public int Id;
    public byte isReceive;//挂机奖励待领取状态

    private City_chestData baseData;
    public City_chestData BaseData
    {
        get
        {
            return baseData;
        }
    }
    /// <summary>
    /// Server update: copies the id and receive state but leaves BaseData as the config overload
    /// set it.
    /// </summary>
    public void SetData(cityChestList Listchest)
    {
        Id = Listchest.id;
        isReceive = Listchest.isReceive;
    }
    public void SetData(City_chestData city_chestdata)
    {
        Id = city_chestdata.id;
        // Config load sets isReceive to 100, which stays until the server-list overload overwrites
        // it.
        isReceive = 100;
        baseData = city_chestdata;
    }
}
#endregion
#region 关卡Dungeon
/// <summary>
/// Dungeon stage; Star keeps its default of 100 until server data arrives, and the owning city's
/// IsPassed treats any Star below 100 as passed.
/// </summary>
public class CitySystemDungeonVo
{
    public int Id;
    public bool IsOpen;
    private City_dungeonData baseData;
    public City_dungeonData BaseData
    {
        get
        {
            return baseData;
        }
    }
    private CitySystemItemVo belongCity;
    public CitySystemItemVo BelongCity
    {
        get
        {
            return belongCity;
        }
        // Assigning also appends this dungeon to the city's dungeons list, so assigning twice
        // lists it twice, and a null value throws after the field is stored.
        set
        {
            belongCity = value;
            belongCity.dungeons.Add(this);
        }
    }
    private string[] enemies;

    public string[] Enemies
    {
        get { return enemies; }
    }



    /// <summary>
    /// Server entry for a cleared dungeon marks both the dungeon and its city open and passed.
    /// BelongCity must be set first; otherwise the access to belongCity throws after Id and Star
    /// are written, the exception is only logged, and IsOpen and IsPass stay false.
    /// </summary>
    public void SetData(listCityDungeon value)
    {
        try
        {
            Id = value.id;
            Star = value.star;
            belongCity.IsOpen = true;
            IsOpen = true;
            IsPass = true;
        }
        catch (Exception)
        {
            Debug.LogError("something wrong in CitySystemDungeonVo SetData");
        }
    }

    public bool IsPass;
    /// <summary>
    /// 100 is the value IsPassed treats as not cleared; any star below it counts as a pass.
    /// </summary>
    public byte Star = 100;

    public void SetData(City_dungeonData city_dungeonData)
    {
        try
        {
            Id = city_dungeonData.id;
            baseData = city_dungeonData;
            // Enemies comes from a comma-separated config string, so "11,12" yields two entries; a
            // null string throws and is logged, leaving enemies null while Id and BaseData are
            // already set.
            enemies = baseData.enemies.Split(',');
        }
        catch (Exception)
        {
            Debug.LogError("something wrong in CitySystemDungeonVo SetData");
        }
    }

    /// <summary>
    /// A star-change message updates only the star count.
    /// </summary>
    public void SetData(C3036_GC_UPDATE_CITY_DUN_STAR data)
    {
        Star = data.star;
    }
}

#endregion
#region 区域Group
/// <summary>
/// Region grouping cities; its cities list is filled by CitySystemItemVo.BelongGroup rather than
/// here.
/// </summary>
public class CitySystemGroupVo
{
    public int GroupId;
    public List<CitySystemItemVo> cities = new List<CitySystemItemVo>();
    public City_groupData BaseData { get; private set; }

    private bool isOpen;
    public bool IsOpen
    {
        get { return isOpen; }
        set
        {
            isOpen = value;
        }
    }

    private bool isFirst;

    public void SetData(listCityGroup group)
    {
        GroupId = group.group;
    }

    public void SetData(City_groupData city_groupData)
    {
        GroupId = city_groupData.id;
        BaseData = city_groupData;
    }

    /// <summary>
    /// Replaces cities with a copy ordered by ascending Id and returns the lowest-Id city; an empty
    /// list makes the index throw.
    /// </summary>
    public CitySystemItemVo FirstCity()
    {
        if (!isFirst)
            cities = cities.OrderBy(i => i.Id).ToList();
        return cities[0];
    }
}
#endregion
#region 城镇,城主城

/// <summary>
/// City on the map, combining config (Id, BaseData) with owner, gang and protection data from
/// server messages.
/// </summary>
public class CitySystemItemVo
{
    public int Id;

    public long CastellanId;
    public string CastellanName;
    public int CastellanIcon;//肖像
    public long GangId;
    public string GangName;
    public int GangIcon;
    public int CityIconId;//城池肖像
    public long ProtectEndTime = 0;

    public bool IsOpen;
    public bool CanPraise;
    /// <summary>
    /// A city counts as held whenever CastellanId is non-zero.
    /// </summary>
    public bool isHold
    {
        get
        {
            return !CastellanId.Equals(0L);
        }
    }
    private bool isAttack;
    public bool IsAttack
    {
        get
        {
            return isAttack;
        }
        // Every assignment broadcasts GC_UPDATE_CITY_INFO with this city, even when the value does
        // not change, so listeners refresh on each set.
        set
        {
            isAttack = value;
            Messenger.Broadcast<CitySystemItemVo>(CitySystemModuleEvent.GC_UPDATE_CITY_INFO.ToString(), this);
        }
    }
    public List<CitySystemDungeonVo> dungeons = new List<CitySystemDungeonVo>();

    private CityData baseData;
    public CityData BaseData
    {
        get
        {
            return baseData;
        }
    }
    private CitySystemGroupVo belongGroup;
    public CitySystemGroupVo BelongGroup
    {
        get
        {
            return belongGroup;
        }
        // Like CitySystemDungeonVo.BelongCity, this appends the city to the group's list on each
        // assignment.
        set
        {
            belongGroup = value;
            belongGroup.cities.Add(this);
        }
    }
    private bool isPassed;
    public bool IsPassed
    {
        // Computed lazily: a city is passed when every dungeon has Star below 100, and a city with
        // no dungeons counts as passed. Only a true result is cached, so a false answer is
        // recomputed on each read, while a true one stays true.
        get
        {
            if (!isPassed)
            {
                
                var t = true;
                for (int i = 0; i < dungeons.Count; i++)
                {
                    var item = dungeons[i];
                    t = t && item.Star < 100;
                }
                isPassed = t;
            }
            return isPassed;
        }
    }
    private bool isFirst;
    public bool isJustPass = false;

    /// <summary>
    /// Fills owner data from the server city list; ProtectEndTime is scaled by 1000, so 1700
    /// becomes 1700000, and CanPraise is true only when isPraise is 0.
    /// </summary>
    public void SetData(listCity listCity)
    {
        try
        {
            CastellanId = listCity.castellanId;
            GangId = listCity.id;
            GangIcon = listCity.gangIcon;
            CastellanName = listCity.castellanName;
            CastellanIcon = listCity.strategosId;
            CityIconId = listCity.cityIconId;
            ProtectEndTime = listCity.protectEndTime * 1000L;
            CanPraise = listCity.isPraise == 0;
        }
        catch (Exception)
        {
            Debug.LogError("something wrong in CitySytemItemVo SetData");
        }
    }

    public void SetData(CityData cityData)
    {
        try
        {
            Id = cityData.id;
            baseData = cityData;
        }
        catch (Exception)
        {
            Debug.LogError("something wrong in CitySytemItemVo SetData");
        }
    }

    /// <summary>
    /// The update message replaces the castellan and gang fields and leaves the protection time,
    /// CityIconId and CanPraise unchanged.
    /// </summary>
    public void SetData(C3036_GC_UPDATE_CITY_INFO data)
    {
        try
        {
            CastellanId = data.castellanId;
            CastellanName = data.castellanName;
            CastellanIcon = data.castellanIcon;
            GangId = data.gangId;
            GangName = data.gangName;
            GangIcon = data.gangIcon;
        }
        catch (Exception)
        {
            Debug.LogError("something wrong in CitySytemItemVo SetData");
        }
    }

    /// <summary>
    /// Returns the lowest-Id dungeon.
    /// </summary>
    public CitySystemDungeonVo GetFirstDugeon()
    {
        // With no dungeons, a fresh, unlinked CitySystemDungeonVo with Id 0 and Star 100 is
        // returned, and it is not added to the list.
        if (dungeons.Count == 0)
        {
            return new CitySystemDungeonVo();
        }

        // The list is sorted only on the first call that has dungeons; dungeons added later
        // through BelongCity are appended after that sort.
        if (!isFirst)
        {
            isFirst = true;
            dungeons = dungeons.OrderBy(i => i.Id).ToList();
        }
        return dungeons[0];
    }
}
#endregion
#region 场景地图

/// <summary>
/// Map graph: Nodes keyed by node id, Lines and Points keyed by their config ids.
/// </summary>
public class CitySystemMap
{
    public Dictionary<int, CitySystemNode> Nodes = new Dictionary<int, CitySystemNode>();
    public Dictionary<int, CitySystemLine> Lines = new Dictionary<int, CitySystemLine>();
    public Dictionary<int, CitySystemPoint> Points = new Dictionary<int, CitySystemPoint>();

    public void SetData(Dictionary<string, object> value)
    {
        try
        {
        }
        catch (Exception)
        {
            Debug.LogError("something wrong in CitySystemMap SetData");
        }
    }

    /// <summary>
    /// Points must be loaded before lines. Lines look up their end nodes in Nodes, which
    /// CitySystemVo fills with the cities before it calls Init; a line naming no city is only
    /// logged, leaving that end null. A duplicate point or line id makes Add throw and stops the
    /// load.
    /// </summary>
    public void Init()
    {
        Dictionary<int, object> dic = DATA.GetItemsByFilename("bigmap_coordinate") as Dictionary<int, object>;
        var points = dic.GetEnumerator();
        // Clearing first lets Init run again as a reload; points are then added under their config
        // id.
        Points.Clear();
        while (points.MoveNext())
        {
            CitySystemPoint point = new CitySystemPoint();
            point.SetData((Bigmap_coordinateData)(points.Current.Value));
            Points.Add(point.PointId, point);
        }

        Dictionary<int, object> dic1 = DATA.GetItemsByFilename("city_waypoint") as Dictionary<int, object>;
        var lines = dic1.GetEnumerator();
        Lines.Clear();
        while (lines.MoveNext())
        {
            CitySystemLine line = new CitySystemLine();
            // The map is passed in so the line can resolve its end nodes from Nodes.
            line.SetData((City_waypointData)(lines.Current.Value), this);
            Lines.Add(line.LineId, line);
        }


    }
}
#endregion
#region 场景地图节点

public class CitySystemNode
{
    public int NodeId;
    public List<CitySystemNode> NearNodes = new List<CitySystemNode>();
    public CitySystemItemVo ItemVo;

    public void SetData(Dictionary<string, object> value)
    {
        try
        {
        }
        catch (Exception)
        {
            Debug.LogError("something wrong in CitySystemNode SetData");
        }
    }
}
#endregion

#region 场景地图点

public class CitySystemPoint
{
    public int PointId;
    public int x;
    public int y;

    public void SetData(Bigmap_coordinateData value)
    {
        try
        {
            PointId = value.id;
            x = value.x;
            y = value.y;
        }
        catch (Exception)
        {
            Debug.LogError("something wrong in CitySystemNode SetData");
        }
    }
}
#endregion

#region 场景地图线

/// <summary>
/// Connection between two map nodes, with a travel distance taken from the waypoint config.
/// </summary>
public class CitySystemLine
{
    public int LineId;

    public CitySystemNode Node1;

    public CitySystemNode Node2;
    public List<CitySystemPoint> WayPoints;
    public int Distance;

    public void SetData(City_waypointData value, CitySystemMap map)
    {
        try
        {
            LineId = value.id;
            Distance = value.distance;
            // The dictionary indexer throws KeyNotFoundException for an unknown id, so a missing
            // from leaves both ends unset, while a missing to sets Node1 and leaves Node2 null.
            Node1 = map.Nodes[value.from];
            Node2 = map.Nodes[value.to];
        }
        catch (Exception)
        {
            Debug.LogError("something wrong in CitySystemLine SetData");
        }
    }
}
#endregion

#region 扫荡UI数据类


/// <summary>
/// One sweep round's rewards; the same class also serves as the running total passed to SetData,
/// whose dictionaries collect rewards across rounds.
/// </summary>
public class CitySystemSweepVo
{
    public byte Times;

    public List<SweepCardItemVo> CardList = new List<SweepCardItemVo>();
    public List<SweepGoodItemVo> GoodList = new List<SweepGoodItemVo>();

    public Dictionary<int, SweepCardItemVo> TotalCardItemVos;
    public Dictionary<int, SweepGoodItemVo> TotalGoodItemVos;

    /// <summary>
    /// Splits the round's rewards into goods and cards and merges them into totalVo; InitTotal must
    /// have run on totalVo, or the dictionary access throws.
    /// </summary>
    public void SetDataCitySweep(listCitySweep value, CitySystemSweepVo totalVo)
    {
        Times = value.times;
        CardList.Clear();
        GoodList.Clear();

        SweepCardItemVo cardVo;
        SweepGoodItemVo goodVo;
        for (int i = 0; i < value.rewardList.Length; i++)
        {
            var c = value.rewardList[i];
            int b = -1;
            // Reward type 5 is a card, types 1 to 4 and 6 to 8 are goods, and any other type
            // leaves b at -1 and is skipped.
            switch (c.type)
            {
                case 1: b = 0; break;
                case 2: b = 0; break;
                case 3: b = 0; break;
                case 4: b = 0; break;
                case 5: b = 1; break;
                case 6: b = 0; break;
                case 7: b = 0; break;
                case 8: b = 0; break;
            }
            if (b == -1)
                continue;
            switch (b)
            {
                case 0:
                    goodVo = new SweepGoodItemVo();
                    goodVo.SetData(c);
                    GoodList.Add(goodVo);
                    // Goods with the same model id are summed in the total, so counts of 3 and 2
                    // across two rounds give 5; a clone is stored so this addition leaves the
                    // round's own entry unchanged.
                    if (totalVo.TotalGoodItemVos.ContainsKey(goodVo.GoodModelId))
                    {
                        totalVo.TotalGoodItemVos[goodVo.GoodModelId].GoodNum += goodVo.GoodNum;
                    }
                    else
                    {
                        totalVo.TotalGoodItemVos.Add(goodVo.GoodModelId, goodVo.Clone());
                    }
                    break;

                case 1:
                    cardVo = new SweepCardItemVo();
                    cardVo.SetData(c);
                    CardList.Add(cardVo);
                    // The total records each card model id once; later rounds with the same card
                    // add nothing to it.
                    if (!totalVo.TotalCardItemVos.ContainsKey(cardVo.CardModelId))
                    {
                        totalVo.TotalCardItemVos.Add(cardVo.CardModelId, cardVo.Clone());
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Same merge as SetDataCitySweep, but times comes from the caller instead of the message.
    /// </summary>
    public void SetData(listSweep value, CitySystemSweepVo totalVo, byte times)
    {
        Times = times;
        CardList.Clear();
        GoodList.Clear();

        SweepCardItemVo cardVo;
        SweepGoodItemVo goodVo;
        for (int i = 0; i < value.rewardList.Length; i++)
        {
            var c = value.rewardList[i];
            int b = -1;
            switch (c.type)
            {
                case 1: b = 0; break;
                case 2: b = 0; break;
                case 3: b = 0; break;
                case 4: b = 0; break;
                case 5: b = 1; break;
                case 6: b = 0; break;
                case 7: b = 0; break;
                case 8: b = 0; break;
            }
            if (b == -1)
                continue;
            switch (b)
            {
                case 0:
                    goodVo = new SweepGoodItemVo();
                    goodVo.SetData(c);
                    GoodList.Add(goodVo);
                    if (totalVo.TotalGoodItemVos.ContainsKey(goodVo.GoodModelId))
                    {
                        totalVo.TotalGoodItemVos[goodVo.GoodModelId].GoodNum += goodVo.GoodNum;
                    }
                    else
                    {
                        totalVo.TotalGoodItemVos.Add(goodVo.GoodModelId, goodVo.Clone());
                    }
                    break;

                case 1:
                    cardVo = new SweepCardItemVo();
                    cardVo.SetData(c);
                    CardList.Add(cardVo);
                    if (!totalVo.TotalCardItemVos.ContainsKey(cardVo.CardModelId))
                    {
                        totalVo.TotalCardItemVos.Add(cardVo.CardModelId, cardVo.Clone());
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Must run on the total object before any SetData call passes it as totalVo.
    /// </summary>
    public void InitTotal()
    {
        TotalCardItemVos = new Dictionary<int, SweepCardItemVo>();
        TotalGoodItemVos = new Dictionary<int, SweepGoodItemVo>();
    }

    /// <summary>
    /// Leaves CardList and GoodList null, so the object cannot be filled again afterwards.
    /// </summary>
    public void Dispose()
    {
        if (TotalCardItemVos != null)
        {
            TotalCardItemVos.Clear();
            TotalCardItemVos = null;
        }
        if (TotalGoodItemVos != null)
        {
            TotalGoodItemVos.Clear();
            TotalGoodItemVos = null;
        }
        CardList.Clear();
        CardList = null;
        GoodList.Clear();
        GoodList = null;
    }

    /// <summary>
    /// Empties both totals for reuse; it throws if InitTotal never ran or Dispose already ran.
    /// </summary>
    public void Clear()
    {
        TotalCardItemVos.Clear();
        TotalGoodItemVos.Clear();
    }
}


public class SweepCardItemVo
{
    public int CardModelId;
    public int CardStar;
    public int CardQuality;

    public void SetData(RewardList value)
    {
        try
        {
            // A temporary CardVO only carries the skill-data lookup; its star and quality are then
            // copied into this item.
            var cardData = new CardVO();
            cardData.CardModelId = value.id;
            cardData.FixedData = Civil.Data.Skill.SkillDataManager.GetCardSkill(cardData.CardModelId);
            cardData.CardStar = (short)cardData.FixedData.Star;
            cardData.CardQuality = (byte)cardData.FixedData.QualityLevel;

            // These fields are set only after the lookup succeeds; on failure the catch logs, and
            // all three keep their previous values.
            CardModelId = value.id;
            CardStar = (short)cardData.FixedData.Star;
            CardQuality = cardData.CardQuality;
        }
        catch (Exception)
        {
            Debug.LogError("something wrong in CitySystemSweepVo SetData");
        }
    }


    public SweepCardItemVo Clone()
    {
        return new SweepCardItemVo() { CardModelId = CardModelId, CardQuality = CardQuality, CardStar = CardStar };
    }


}


public class SweepGoodItemVo
{
    public int GoodModelId;
    public int GoodNum;
    public byte GoodQuality;
    public long GoodOverTime;

    /// <summary>
    /// There is no try/catch here, so a failed item lookup propagates out of the sweep SetData
    /// loop.
    /// </summary>
    public void SetData(RewardList value)
    {
        var goodData = GlobalData.ItemDataMng.GetItemData(value.id);
        // Writes the reward count onto the object that GetItemData returned.
        goodData.numb = value.count;

        GoodModelId = value.id;
        GoodNum = value.count;
        GoodQuality = (byte)goodData.quality;
    }
    /// <summary>
    /// The totals store this copy, so summing GoodNum there leaves the round's item untouched.
    /// </summary>
    public SweepGoodItemVo Clone()
    {
        return new SweepGoodItemVo() { GoodModelId = GoodModelId, GoodNum = GoodNum, GoodQuality = GoodQuality, GoodOverTime = GoodOverTime };
    }
}

#endregion
