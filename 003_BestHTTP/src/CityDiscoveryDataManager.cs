/*
 * Loads the city discovery tables once and serves them: reward lists per city, and two dialogue
 * libraries, each grouped by dialogue id. It also keeps the latest explore state from server
 * packets: the city, the buy count, the explore count, and a multi-explore (sweep) result list
 * with a running total. Initialize must run first. It builds the maps, fills them through
 * InitData, and creates the total that UpdateSweep adds to.
 */
using Assets.Scripts.Game;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CityDiscoveryDataManager : IDispose
{
    private Dictionary<int, CityDiscoveryAwardVo> map_awards;
    private Dictionary<int, List<CityDiscoveryDialogueVo>> map_dialogue0;
    private Dictionary<int, List<CityDiscoveryDialogueVo>> map_dialogue1;
    private int sweepsTan;
    private int buycount;
    /// <summary>
    /// Sweep results keyed by 1-based position in the last multi-explore packet.
    /// </summary>
    private Dictionary<int, DiscoverySweepVo> sweepsDictionary = new Dictionary<int, DiscoverySweepVo>();
    private DiscoverySweepVo totalSweepVo;  

    public CityDiscoveryDataManager()
    {
    }

    /// <summary>
    /// The maps must exist before InitData fills them, and totalSweepVo must exist before
    /// UpdateSweep hands it to each result.
    /// </summary>
    public override void Initialize()
    {
        this.map_awards = new Dictionary<int, CityDiscoveryAwardVo>();
        this.map_dialogue0 = new Dictionary<int, List<CityDiscoveryDialogueVo>>();
        this.map_dialogue1 = new Dictionary<int, List<CityDiscoveryDialogueVo>>();
        this.InitData();
        this.totalSweepVo = new DiscoverySweepVo();
        this.TotalSweepVo.InitTotal();
    }

    /// <summary>
    /// Returns null for a city with no city_award row.
    /// </summary>
    public CityDiscoveryAwardVo GetAwardByCityId(int cityId)
    {
        return (this.map_awards.ContainsKey(cityId)) ? this.map_awards[cityId] : null;
    }

    public Dictionary<int, DiscoverySweepVo> SweepDictionary { get { return this.sweepsDictionary; } }

    public DiscoverySweepVo TotalSweepVo { get { return this.totalSweepVo; } }

    public int SweepsTan { get { return this.sweepsTan; } }

    public int BuyTimes { get { return this.buycount; } }

    public int exploreCount
    { get; set; }

    /// <summary>
    /// Picks a random group from library 0 or 1. Random.Range with ints excludes the max, so with 3
    /// groups it adds 0 to 2 to 1001 or 2001; group ids must therefore run on from there without
    /// gaps. Other types return null.
    /// </summary>
    public List<CityDiscoveryDialogueVo> GetDialogueByDialogueType(int type)
    {
        List<CityDiscoveryDialogueVo> list = null;
        switch (type)
        {
            case 0:
                int randomNum0 = UnityEngine.Random.Range(0, this.map_dialogue0.Count);
                list = this.map_dialogue0[randomNum0 + 1001];
                break;
            case 1:
                int randomNum1 = UnityEngine.Random.Range(0, this.map_dialogue1.Count);
                list = this.map_dialogue1[randomNum1 + 2001];
                break;
        }
        return (list == null) ? null : list;
    }

    public void UpdateBuyInfo(C3036_GC_GET_EXPLORE_INFO data)
    {
        // The packet's cityId is stored in sweepsTan, the value SweepsTan exposes.
        this.sweepsTan = data.cityId;
        this.buycount = data.buyCount;
        this.exploreCount = data.exploreCount;
    }

    /// <summary>
    /// Replaces the previous sweep results. The dictionary and total are cleared, then each explore
    /// entry becomes a result numbered 1, 2, … and adds itself into TotalSweepVo through SetData.
    /// </summary>
    public void UpdateSweep(C3036_GC_MANY_EXPLORE_CITY data)
    {
        this.sweepsTan = data.cityId;
        this.exploreCount = data.exploreCount;
        this.sweepsDictionary.Clear();
        this.TotalSweepVo.Clear();
        int num = data.exploreList.Length;
        for (int i = 0; i < num; i++)
        {
            ExploreList exploreList = data.exploreList[i];
            DiscoverySweepVo sweepVo = new DiscoverySweepVo();
            sweepVo.index = i + 1;
            sweepVo.SetData(exploreList, this.TotalSweepVo);
            this.sweepsDictionary.Add(sweepVo.index, sweepVo);
        }
    }

    private void InitData()
    {
        // Each city_award row becomes a CityDiscoveryAwardVo; a city id appearing twice makes
        // Dictionary.Add throw.
        Dictionary<int,object> cityAwardData = (Dictionary<int,object>)DATA.GetItemsByFilename("city_award");
        var it = cityAwardData.GetEnumerator();
        CityDiscoveryAwardVo vo;
        City_awardData data;
        while (it.MoveNext())
        {
            data = (City_awardData)it.Current.Value;
            vo = new CityDiscoveryAwardVo();
            vo.ParseXML(data);
            this.map_awards.Add(vo.CityId, vo);
        }

        Dictionary<int, object> cityDialogueData = (Dictionary<int, object>)DATA.GetItemsByFilename("city_dialogue");
        CityDiscoveryDialogueVo dialogueVo;
        var it1 = cityDialogueData.GetEnumerator();
        City_dialogueData data1;
        while (it1.MoveNext())
        {
            data1 = (City_dialogueData)it1.Current.Value;
            dialogueVo = new CityDiscoveryDialogueVo();
            dialogueVo.ParseXML(data1);
            // Rows are split by library id 0 or 1 and grouped under their dialogue id, keeping
            // table order within a group; rows with any other library id are not stored.
            if (dialogueVo.LibId.Equals(0))
            {
                if (!this.map_dialogue0.ContainsKey(dialogueVo.DialogueId))
                {
                    List<CityDiscoveryDialogueVo> list = new List<CityDiscoveryDialogueVo>();
                    list.Add(dialogueVo);
                    this.map_dialogue0.Add(dialogueVo.DialogueId, list);
                }
                else
                {
                    this.map_dialogue0[dialogueVo.DialogueId].Add(dialogueVo);
                }
            }
            else if (dialogueVo.LibId.Equals(1))
            {
                if (!this.map_dialogue1.ContainsKey(dialogueVo.DialogueId))
                {
                    List<CityDiscoveryDialogueVo> list = new List<CityDiscoveryDialogueVo>();
                    list.Add(dialogueVo);
                    this.map_dialogue1.Add(dialogueVo.DialogueId, list);
                }
                else
                {
                    this.map_dialogue1[dialogueVo.DialogueId].Add(dialogueVo);
                }
            }
        }
    }

    /// <summary>
    /// Clears the sweep results and disposes the total; the award and dialogue maps stay as loaded.
    /// </summary>
    public override void Dispose(bool gc = false)
    {
        this.sweepsDictionary.Clear();
        this.totalSweepVo.Dispose();
    }
}
