/*
 * Keeps the client-side city campaign state. Initialize first builds lookup tables of groups,
 * chests, cities, dungeons and banners from config, linking each city to its group and each
 * dungeon to its city. SetData then overlays the server snapshot: it marks open groups, fills
 * per-entry progress, picks the current dungeon and the latest city, and broadcasts an init event.
 * Later server messages patch single entries by id through the same dictionaries, so Initialize
 * must run before any of them or they index null or empty tables.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using PrideTro.struct2;

public class CitySystemVo : IDispose
{
    private Dictionary<int, CitySystemGroupVo> cityGroupDictionary;
    private Dictionary<int, CitySystemItemVo> cityDictionary;
    private Dictionary<int, CitySystemDungeonVo> cityDungeonDictionary;
    private Dictionary<int, CitySystemChestVo> citychestDictionary;
    private Dictionary<int, CitySystemBannerVo> dict_bannerVo;
    private CitySystemMap map;
    /// <summary>
    /// Together with sweepTimes, this is copied from the most recent sweep message and is only
    /// changed by UpdateSweep.
    /// </summary>
    private int sweepCity;
    private short sweepTimes;
    /// <summary>
    /// Keyed by each sweep entry's Times value. It is rebuilt from scratch on each sweep message.
    /// </summary>
    private Dictionary<byte, CitySystemSweepVo> sweepDictionary;
    public bool IsInit = false;
    /// <summary>
    /// The open group with the highest GroupId seen in SetData, or the group most recently passed
    /// to OpenGroup.
    /// </summary>
    private CitySystemGroupVo lastestGroup;
    public CitySystemDungeonVo CurrentDungeon;
    private CitySystemGroupVo nextGroup;
    /// <summary>
    /// The lowest-id city that was still closed when CheckLastCity ran. When every dungeon is
    /// passed, it is the city of the highest passed dungeon.
    /// </summary>
    private CitySystemItemVo lastestCity;
    public CitySystemItemVo PassCity;
    /// <summary>
    /// Aggregate sweep record that is handed to every sweep entry in UpdateSweep. It is cleared at
    /// the start of each sweep message.
    /// </summary>
    private CitySystemSweepVo totalSweepVo;
    public int CityWarCityId;
    public int LeftTotalPraiseCount;
    public int SetIconCDTime;

    /// <summary>
    /// Holds city ids from the revenue messages, stored as object.
    /// </summary>
    public List<object> RevenuesList = new List<object>();
    public List<int> RevenueBoxList = new List<int>();
    public C3036_GC_PUSH_CITY_ATTACK GC_PUSH_CITY_ATTACK { get; set; }

    public int CurrentCityDefendStrategosId { get; set; }
    public CitySystemVo()
    {
    }

    /// <summary>
    /// Every collection is recreated before InitData, because InitData calls Clear and Add on them
    /// through the properties. totalSweepVo is created last, after the tables are filled.
    /// </summary>
    public override void Initialize()
    {
        cityGroupDictionary = new Dictionary<int, CitySystemGroupVo>();
        cityDictionary = new Dictionary<int, CitySystemItemVo>();
        cityDungeonDictionary = new Dictionary<int, CitySystemDungeonVo>();
        citychestDictionary = new Dictionary<int, CitySystemChestVo>();
        dict_bannerVo = new Dictionary<int, CitySystemBannerVo>();
        map = new CitySystemMap();
        sweepCity = 0;
        sweepTimes = 0;
        sweepDictionary = new Dictionary<byte, CitySystemSweepVo>();
        lastestGroup = null;
        CurrentDungeon = null;
        nextGroup = null;
        lastestCity = null;
        PassCity = null;
        totalSweepVo = null;
		RevenueBoxList = new List<int>();

        InitData();

        totalSweepVo = new CitySystemSweepVo();
        totalSweepVo.InitTotal();
    }

    public Dictionary<int, CitySystemGroupVo> CityGroupDictionary
    {
        get { return cityGroupDictionary; }
    }

    public Dictionary<int, CitySystemItemVo> CityDictionary
    {
        get { return cityDictionary; }
    }

    public Dictionary<int, CitySystemDungeonVo> CityDungeonDictionary
    {
        get { return cityDungeonDictionary; }
    }

    public Dictionary<byte, CitySystemSweepVo> SweepDictionary
    {
        get { return sweepDictionary; }
    }

    public Dictionary<int, CitySystemChestVo> CityChsetDictionary
    {
        get { return citychestDictionary; }
    }

    public int SweepCity
    {
        get { return sweepCity; }
    }

    public short SweepTimes
    {
        get { return sweepTimes; }
    }

    public int CurrentCity { get; set; }

    /// <summary>
    /// Returns the group whose id is one above lastestGroup, caching it in nextGroup. It is
    /// recomputed only when the cache is empty or no longer above the latest group. For example,
    /// latest 3 with cached 3 looks up key 4, and gives null if group 4 does not exist. With no
    /// latest group, the cached value is returned unchanged.
    /// </summary>
    public CitySystemGroupVo NextGroup
    {
        get
        {
            if (lastestGroup == null) { return nextGroup; }

            if (nextGroup == null || lastestGroup.GroupId >= nextGroup.GroupId)
            {
                int key = lastestGroup.GroupId + 1;
                nextGroup = CityGroupDictionary.ContainsKey(key)
                    ? CityGroupDictionary[key]
                    : null;
            }

            return nextGroup;
        }
    }

    public CitySystemItemVo LastestCity
    {
        get { return lastestCity; }
    }

    public CitySystemSweepVo TotalSweepVo
    {
        get { return totalSweepVo; }
    }

    /// <summary>
    /// Banner id 0 is treated as banner 1001. Ids not loaded by InitData are read from the
    /// city_banner_color table on first use and cached under the banner's own Id.
    /// </summary>
    public CitySystemBannerVo GetBannerVo(int bannerId)
    {
        if (bannerId == 0) { return dict_bannerVo[1001]; }
        if (!dict_bannerVo.ContainsKey(bannerId))
        {
            object o = DATA.GetItemInFileById("city_banner_color", bannerId);
            City_banner_colorData data = (City_banner_colorData)o;
            CitySystemBannerVo vo = new CitySystemBannerVo(data);
            dict_bannerVo.Add(vo.Id, vo);
        }
        return dict_bannerVo[bannerId];
    }

    public Dictionary<int, CitySystemBannerVo> GetDictBannerVos()
    {
        return dict_bannerVo;
    }

    /// <summary>
    /// The load order matters. Groups must exist before cities look up BelongGroup, and cities
    /// before dungeons look up BelongCity. Otherwise the dictionary indexers throw
    /// KeyNotFoundException.
    /// </summary>
    private void InitData()
    {
        // A fresh map replaces the one from Initialize, so nodes from any earlier load are
        // dropped.
        map = new CitySystemMap();

        //初始化守关数据
        Dictionary<int, object> cityGroupItems = DATA.GetItemsByFilename("city_group") as Dictionary<int, object>;
        Dictionary<int, object>.Enumerator cityGroupItemsIt = cityGroupItems.GetEnumerator();

        CityGroupDictionary.Clear();
        while (cityGroupItemsIt.MoveNext())
        {
            CitySystemGroupVo vo = new CitySystemGroupVo();
            vo.SetData((City_groupData)cityGroupItemsIt.Current.Value);
            CityGroupDictionary.Add(vo.GroupId, vo);
        }

        //初始化宝箱数据
        Dictionary<int, object> chestItems = DATA.GetItemsByFilename("city_chest") as Dictionary<int, object>;
        Dictionary<int, object>.Enumerator chestIt = chestItems.GetEnumerator();

        CityChsetDictionary.Clear();
        while (chestIt.MoveNext())
        {
            CitySystemChestVo citysystemchectVo = new CitySystemChestVo();
            citysystemchectVo.SetData((City_chestData)chestIt.Current.Value);
            CityChsetDictionary.Add(citysystemchectVo.Id, citysystemchectVo);
        }

        //初始化城点数据
        Dictionary<int, object> cityItems = DATA.GetItemsByFilename("city") as Dictionary<int, object>;
        Dictionary<int, object>.Enumerator cityIt = cityItems.GetEnumerator();

        CityDictionary.Clear();
        while (cityIt.MoveNext())
        {
            CitySystemItemVo vo = new CitySystemItemVo();
            vo.SetData((CityData)cityIt.Current.Value);
            // A city whose group id has no city_group row throws here.
            vo.BelongGroup = CityGroupDictionary[vo.BaseData.group];
            CityDictionary.Add(vo.Id, vo);

            CitySystemNode node = new CitySystemNode();
            node.ItemVo = vo;
            node.NodeId = vo.Id;
            // Each city becomes one map node keyed by its id. map.Init runs only after all nodes
            // are added.
            map.Nodes.Add(node.NodeId, node);
        }
        map.Init();

        //初始化关卡数据
        Dictionary<int, object> cityDungeonItems = DATA.GetItemsByFilename("city_dungeon") as Dictionary<int, object>;
        Dictionary<int, object>.Enumerator cityDungeonIt = cityDungeonItems.GetEnumerator();

        CityDungeonDictionary.Clear();
        while (cityDungeonIt.MoveNext())
        {
            CitySystemDungeonVo vo = new CitySystemDungeonVo();
            vo.SetData((City_dungeonData)cityDungeonIt.Current.Value);
            // A dungeon whose city id has no city row throws here.
            vo.BelongCity = CityDictionary[vo.BaseData.city];
            CityDungeonDictionary.Add(vo.Id, vo);
        }

        //初始化条幅
        Dictionary<int, object> bannerItems = DATA.GetItemsByFilename("city_banner_color") as Dictionary<int, object>;
        Dictionary<int, object>.Enumerator bannerIt = bannerItems.GetEnumerator();

        dict_bannerVo.Clear();
        while (bannerIt.MoveNext())
        {
            City_banner_colorData data = (City_banner_colorData)bannerIt.Current.Value;
            CitySystemBannerVo vo = new CitySystemBannerVo(data);
            dict_bannerVo.Add(vo.Id, vo);
        }
    }

    /// <summary>
    /// Every id in the server lists must already exist in the config dictionaries, or the indexers
    /// throw. Entries that are not listed keep whatever state they already had.
    /// </summary>
    public void SetData(C3036_GC_GET_CITY data)
    {
        CurrentCity = data.currentCity;
        LeftTotalPraiseCount = data.leftTotalPraiseCount;
        lastestGroup = null;
        CitySystemGroupVo groupVo = null;
        for (int i = 0; i < data.cityGroupList.Length; i++)
        {
            listCityGroup item = data.cityGroupList[i];

            groupVo = CityGroupDictionary[item.group];
            groupVo.IsOpen = true;

            // Keeps the open group with the highest id as the latest group. For example, groups 1,
            // 3 and 2 leave group 3.
            if (lastestGroup == null || lastestGroup.GroupId < groupVo.GroupId)
            {
                lastestGroup = groupVo;
            }
        }

        for (int i = 0; i < data.citysList.Length; i++)
        {
            listCity item = data.citysList[i];

            CityDictionary[item.id].SetData(item);
        }

        for (int i = 0; i < data.cityDungeonList.Length; i++)
        {
            listCityDungeon item = data.cityDungeonList[i];

            CityDungeonDictionary[item.id].SetData(item);
        }

        for (int i = 0; i < data.cityChestList.Length; i++)
        {
            cityChestList item = data.cityChestList[i];

            CityChsetDictionary[item.id].SetData(item);
        }

        // The current dungeon is the lowest-id dungeon not yet passed. For example, with 101
        // passed and 102 and 103 not passed, it is 102. CheckLastCity runs only in this branch.
        var items = CityDungeonDictionary.Values.Where(i => !i.IsPass).ToList();
        if (items.Count > 0)
        {
            CurrentDungeon = items.OrderBy(i => i.Id).ToList()[0];

            //检查城开放状态
            CheckLastCity();
        }
        else
        {
            // When all dungeons are passed, the highest-id passed dungeon becomes current. If
            // there are no dungeons at all, [0] throws.
            CurrentDungeon = CityDungeonDictionary.Values.Where(i => i.IsPass).OrderByDescending(i => i.Id).ToList()[0];
            lastestCity = CurrentDungeon.BelongCity;
        }

        // IsInit is set before the broadcast, so listeners see the data as ready.
        IsInit = true;
        Messenger.Broadcast(CitySystemModuleEvent.case_box_city_init.ToString());
    }


    /// <summary>
    /// Gives every held city whose castellan is the renamed player the new name. One update event
    /// is broadcast per changed city.
    /// </summary>
    public void UpdateHoldCity(C2001_GC_PLAYER_UPDATE_NAME data)
    {
        List<CitySystemItemVo> itemVos = cityDictionary.Values.ToList<CitySystemItemVo>();
        int itemVosCount = itemVos.Count;
        for(int i =0;i< itemVosCount;i++)
        {
            if( itemVos[i].isHold && itemVos[i].CastellanId == data.playerId)
            {
                itemVos[i].CastellanName = data.name;
                Messenger.Broadcast<CitySystemItemVo>(CitySystemModuleEvent.GC_UPDATE_CITY_INFO.ToString(), itemVos[i]);
            }
        }
    }

    /// <summary>
    /// Picks the lowest-id closed city as the latest city. It is opened only when its group is open
    /// and the dungeon numbered just before its first dungeon is passed or does not exist. For
    /// example, with first dungeon 201 and dungeon 200 passed, the city opens. This relies on
    /// dungeon ids running consecutively across cities.
    /// </summary>
    private void CheckLastCity()
    {
        List<CitySystemItemVo> items = CityDictionary.Values.Where(i => !i.IsOpen).OrderBy(i => i.Id).ToList();

        if (items.Count == 0) { return; }

        lastestCity = items[0];

        if (LastestCity.BelongGroup.IsOpen)
        {
            CitySystemDungeonVo firstDungeon = LastestCity.GetFirstDugeon();

            bool suc = cityDungeonDictionary.ContainsKey(firstDungeon.Id - 1);
            if (!suc || cityDungeonDictionary[firstDungeon.Id - 1].IsPass)
            {
                LastestCity.IsOpen = true;
            }
        }
    }

    /// <summary>
    /// Marks the group open and makes it the latest group even if a higher-numbered group is
    /// already open. It then rechecks whether the next closed city can open.
    /// </summary>
    public CitySystemGroupVo OpenGroup(C3036_GC_EXPLORE data)
    {
        CityGroupDictionary[data.id].IsOpen = true;
        lastestGroup = CityGroupDictionary[data.id];
        CheckLastCity();

        return CityGroupDictionary[data.id];
    }

    public CitySystemItemVo UpdateCity(C3036_GC_UPDATE_CITY_INFO data)
    {
        CityDictionary[data.id].SetData(data);
        return CityDictionary[data.id];
    }

    /// <summary>
    /// An id that is not in the dictionary throws KeyNotFoundException rather than returning false.
    /// </summary>
    public bool isPassCityDungeon(int id)
    {
        CitySystemDungeonVo cvo = CityDungeonDictionary[id];
        if (cvo != null)
        {
            return cvo.IsPass;
        }
        return false;
    }

    /// <summary>
    /// Reads the config tables directly, so it works without Initialize. It returns an empty string
    /// when either the dungeon row or its city row is missing.
    /// </summary>
    public string getCityNameByDungeonId(int dungeonId)
    {
        object ob1 = DATA.GetItemInFileById("city_dungeon", dungeonId);
        if (ob1 == null)
        {
            return string.Empty;
        }

        City_dungeonData dData = (City_dungeonData)ob1;
        int cityId = dData.city;

        object ob2 = DATA.GetItemInFileById("city", cityId);
        if (ob2 == null)
        {
            return string.Empty;
        }

        CityData cData = (CityData)ob2;
        return cData.name;
    }

    public CitySystemDungeonVo UpdateDungeon(C3036_GC_UPDATE_CITY_DUN_STAR data)
    {
        CityDungeonDictionary[data.cityDungeon].SetData(data);
        return CityDungeonDictionary[data.cityDungeon];
    }

    public void ClearSweep()
    {

    }

    /// <summary>
    /// Both the per-entry dictionary and the total are cleared first, so the totals reflect only
    /// this message. Two entries with the same Times make Add throw ArgumentException.
    /// </summary>
    public void UpdateSweep(C3036_GC_CITY_SWEEP data)
    {
        sweepCity = data.city;
        sweepTimes = data.times;
        SweepDictionary.Clear();
        TotalSweepVo.Clear();

        for (int i = 0; i < data.citySweepList.Length; i++)
        {
            listCitySweep item = data.citySweepList[i];

            CitySystemSweepVo vo = new CitySystemSweepVo();
            vo.SetDataCitySweep(item, TotalSweepVo);
            SweepDictionary.Add(vo.Times, vo);
        }
    }

    /// <summary>
    /// Moves CurrentDungeon to the next id. If there is no next id, nothing changes. When the next
    /// dungeon belongs to another city whose group is open and which is still closed, that city is
    /// opened and added to the city map.
    /// </summary>
    public void CheckNextDungeon(int dugeonId)
    {
        // Throws KeyNotFoundException if the given dungeon id is unknown.
        CitySystemDungeonVo dunVo = cityDungeonDictionary[dugeonId];
        int nextDungeonId = dugeonId+1;
        if(!cityDungeonDictionary.ContainsKey(nextDungeonId))
        {
            return;
        }
        CurrentDungeon = cityDungeonDictionary[nextDungeonId];
        if (CurrentDungeon.BaseData.city != dunVo.BaseData.city)
        {
            if (CurrentDungeon.BelongCity.BelongGroup.IsOpen && !CurrentDungeon.BelongCity.IsOpen)
            {
                CurrentDungeon.BelongCity.IsOpen = true;
                CityMapManager.Instance.AddCity(CurrentDungeon.BelongCity.Id);
            }
        }
    }

    /// <summary>
    /// Counts cities whose castellan id equals the current player's id.
    /// </summary>
    public int GetOwnCity()
    {
        int count = 0;
        int iLen = cityDictionary.Count;
        List<CitySystemItemVo> cityDictionaryList = cityDictionary.Values.ToList<CitySystemItemVo>();
        for(int i=0;i<iLen;i++)
        {
            if (cityDictionaryList[i].CastellanId == GlobalData.PlayerVo.playerId)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Replaces the list with the city ids from the server message.
    /// </summary>
    public void InitRevenues(C3036_GC_GET_REVENUES data)
    {
        RevenuesList.Clear();
        for (int i = 0, max = data.cityIdList.Length; i < max; i++)
        {
            RevenuesList.Add(data.cityIdList[i].cityId);
        }
    }

    /// <summary>
    /// Appends the pushed city id only if the list does not already contain it.
    /// </summary>
    public void AddRevenues(C3036_GC_PUSH_ADD_REVENUE data)
    {
        if (RevenuesList.Count == 0 || !RevenuesList.Contains(data.cityId))
        {
            RevenuesList.Add(data.cityId);
        }
    }

    /// <summary>
    /// Resets only IsInit and the revenue list. The config dictionaries stay until the next
    /// Initialize rebuilds them.
    /// </summary>
    public override void Dispose(bool gc = false)
    {
        IsInit = false;
        RevenuesList.Clear();
    }
}
