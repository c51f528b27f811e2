/*
 * Registers handlers for the city and city war answers with NetService and exposes one send method
 * per request. Most handlers first apply the packet to the shared GlobalData.CitySystemVo (or
 * GlobalData.CityDiscoveryDataMng) and only then broadcast through Messenger, so listeners read
 * state that is already updated. Status errors are shown with AlertError or ErrorInfo.Refused.
 * Forward covers answers whose packet is simply rebroadcast, and Explored gives single and many
 * explores one shared path. Nothing is handled until Init has run on the single instance.
 */
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Sends the requests of cities and city war to the server, and hands its answers on: the city list fills the
/// city system (CitySystemVo) before the map hears of it, the city war's answers go to their events with the
/// message.
/// </summary>
public class CitySystemDataModel
{
    /// <summary>
    /// The single instance, created lazily by Instance.
    /// </summary>
    private static CitySystemDataModel instance;

    public static CitySystemDataModel Instance
    {
        get { return instance ?? (instance = new CitySystemDataModel()); }
    }

    /// <summary>
    /// Each NetService.Add ties an answer key to a handler that receives the packet as an object
    /// and casts it to that key's packet type.
    /// </summary>
    public void Init()
    {
        // SetData runs before the broadcast, so listeners of GC_GET_CITY see the new city list.
        NetService.Add(C3036_GC_GET_CITY.CmdKey, m =>
        {
            GlobalData.CitySystemVo.SetData((C3036_GC_GET_CITY)m);
            Messenger.Broadcast(CitySystemModuleEvent.GC_GET_CITY.ToString());
        });
        // Only broadcasts the event; neither the packet nor its status is read.
        NetService.Add(C3036_GC_CITY_ADD_DIAMOND.CmdKey, m => Messenger.Broadcast(CityWarEvent.GC_CITY_ADD_DIAMOND.ToString()));
        // the map's updates: a group explored, a dungeon's stars, a city's holder, a city at war, the holder's banner
        NetService.Add(C3036_GC_EXPLORE.CmdKey, m => Messenger.Broadcast<CitySystemGroupVo>(CitySystemModuleEvent.GC_EXPLORE.ToString(), GlobalData.CitySystemVo.OpenGroup((C3036_GC_EXPLORE)m)));
        // Like the explore line above, the update goes through CitySystemVo first and the returned
        // object is what listeners receive.
        NetService.Add(C3036_GC_UPDATE_CITY_DUN_STAR.CmdKey, m => Messenger.Broadcast<CitySystemDungeonVo>(CitySystemModuleEvent.GC_UPDATE_CITY_DUN_STAR.ToString(), GlobalData.CitySystemVo.UpdateDungeon((C3036_GC_UPDATE_CITY_DUN_STAR)m)));
        NetService.Add(C3036_GC_UPDATE_CITY_INFO.CmdKey, m => Messenger.Broadcast<CitySystemItemVo>(CitySystemModuleEvent.GC_UPDATE_CITY_INFO.ToString(), GlobalData.CitySystemVo.UpdateCity((C3036_GC_UPDATE_CITY_INFO)m)));
        // a city dungeon: the fight's refusal, then its result passes the dungeon and opens the next (a city whose
        // last dungeon falls plays its pass effect on the map)
        NetService.Add(C3036_GC_CITY_DUNGEON.CmdKey, m =>
        {
            // Only a nonzero status does anything here; a zero status leaves the outcome to the
            // GC_CITY_DUNGEON_RESULT handler below.
            if (((C3036_GC_CITY_DUNGEON)m).status != 0)
                ApplicationGlobal.alert.Alert.AlertError(((C3036_GC_CITY_DUNGEON)m).status);
        });
        // Applies a fought dungeon's stars, opens the next dungeon and marks the city when this
        // result is the one that passes it.
        NetService.Add(C3036_GC_CITY_DUNGEON_RESULT.CmdKey, m =>
        {
            C3036_GC_CITY_DUNGEON_RESULT msg = (C3036_GC_CITY_DUNGEON_RESULT)m;
            CitySystemVo cities = GlobalData.CitySystemVo;
            // A dungeon id missing from CityDungeonDictionary ends the handler without a
            // broadcast.
            if (!cities.CityDungeonDictionary.ContainsKey(msg.dungeonId))
                return;
            CitySystemItemVo city = cities.CityDungeonDictionary[msg.dungeonId].BelongCity;
            // IsPassed is captured before the update so the change from not passed to passed can
            // be seen afterwards.
            bool passed = city.IsPassed;
            // The dungeon is updated with a listCityDungeon that carries only the id and the new
            // star count.
            cities.CityDungeonDictionary[msg.dungeonId].SetData(new listCityDungeon { id = msg.dungeonId, star = msg.star });
            cities.CheckNextDungeon(msg.dungeonId);
            // Only the first pass marks the city. Example: a city not yet passed whose last
            // dungeon is cleared by this result turns IsPassed true, so PassCity and isJustPass
            // are set; clearing a dungeon of an already passed city again leaves them alone.
            if (!passed && city.IsPassed)
            {
                cities.PassCity = city;
                city.isJustPass = true;
            }
            // The city's id is broadcast whether or not the city was passed.
            Messenger.Broadcast<int>(CitySystemModuleEvent.GC_CITY_DUNGEON_RESULT.ToString(), city.Id);
        });
        NetService.Add(C3036_GC_FIGHT_CONSUME_BUY.CmdKey, m =>
        {
            // The event fires only when Refused reports no error for the status.
            if (!ErrorInfo.Refused(((C3036_GC_FIGHT_CONSUME_BUY)m).status))
                Messenger.Broadcast(CitySystemModuleEvent.FIGHT_CONSUME_BUY.ToString());
        });
        // The status is not checked; the sweep data is stored and the sweep result window is
        // opened and shown with 0.
        NetService.Add(C3036_GC_CITY_SWEEP.CmdKey, m =>
        {
            GlobalData.CitySystemVo.UpdateSweep((C3036_GC_CITY_SWEEP)m);
            ((SweepResultPanel)WindowStack.Instance.OpenWindow(WindowResId.SweepResultPanel)).Show(0);
        });
        // a city's discovery: its counts, and an explore's or a run of explores' finds, which the total award window
        // shows
        NetService.Add(C3036_GC_GET_EXPLORE_INFO.CmdKey, m =>
        {
            // The counts are stored before the event, so the listeners redraw from the new data.
            GlobalData.CityDiscoveryDataMng.UpdateBuyInfo((C3036_GC_GET_EXPLORE_INFO)m);
            Messenger.Broadcast(CityDiscoveryEvent.cde_GC_GET_EXPLORE_INFO.ToString());
        });
        NetService.Add(C3036_GC_EXPLORE_CITY.CmdKey, m =>
        {
            // A failed explore shows its error and returns before Explored, so the award window
            // does not open.
            C3036_GC_EXPLORE_CITY msg = (C3036_GC_EXPLORE_CITY)m;
            if (msg.status != 0)
            {
                ApplicationGlobal.alert.Alert.AlertError(msg.status);
                return;
            }
            // One explore is wrapped as a many-explore answer whose exploreList has a single entry
            // holding this explore's rewardList, so Explored handles both answers the same way.
            Explored(new C3036_GC_MANY_EXPLORE_CITY { cityId = msg.cityId, exploreCount = msg.exploreCount, exploreList = new[] { new ExploreList { rewardList = msg.rewardList } } });
        });
        NetService.Add(C3036_GC_MANY_EXPLORE_CITY.CmdKey, m => Explored((C3036_GC_MANY_EXPLORE_CITY)m));
        // an area chest claimed: its reward no longer waits
        NetService.Add(C3036_GC_RECEIVE_CITY_CHEST.CmdKey, m =>
        {
            // On success the known chest's isReceive is set to 0; a chest id missing from
            // CityChsetDictionary is ignored, and no event is broadcast.
            C3036_GC_RECEIVE_CITY_CHEST msg = (C3036_GC_RECEIVE_CITY_CHEST)m;
            CitySystemChestVo chest;
            if (msg.status != 0)
                ApplicationGlobal.alert.Alert.AlertError(msg.status);
            else if (GlobalData.CitySystemVo.CityChsetDictionary.TryGetValue(msg.chestId, out chest))
                chest.isReceive = 0;
        });
        // a held city given up: nobody holds it any more
        NetService.Add(C3036_GC_GIVE_UP_CITY.CmdKey, m =>
        {
            C3036_GC_GIVE_UP_CITY msg = (C3036_GC_GIVE_UP_CITY)m;
            if (msg.status != 0)
            {
                ApplicationGlobal.alert.Alert.AlertError(msg.status);
                return;
            }
            // The give-up is run through UpdateCity as a city update with empty castellan and gang
            // names, the same path the server's city info answer takes, and the result is
            // broadcast on that answer's event.
            CitySystemItemVo city = GlobalData.CitySystemVo.UpdateCity(new C3036_GC_UPDATE_CITY_INFO { id = msg.cityId, castellanName = string.Empty, gangName = string.Empty });
            Messenger.Broadcast<CitySystemItemVo>(CitySystemModuleEvent.GC_UPDATE_CITY_INFO.ToString(), city);
        });
        // Only a nonzero status has an effect, which is the error alert.
        NetService.Add(C3036_GC_ATTACK_CITY.CmdKey, m =>
        {
            if (((C3036_GC_ATTACK_CITY)m).status != 0)
                ApplicationGlobal.alert.Alert.AlertError(((C3036_GC_ATTACK_CITY)m).status);
        });
        // the cities whose revenue waits: the main screen's salary button follows them
        NetService.Add(C3036_GC_GET_REVENUES.CmdKey, m =>
        {
            // InitRevenues takes the whole list, while the push below uses AddRevenues for a
            // single addition, and each broadcasts its own event afterwards.
            GlobalData.CitySystemVo.InitRevenues((C3036_GC_GET_REVENUES)m);
            Messenger.Broadcast(CitySystemModuleEvent.CG_CITY_REVENUES.ToString());
        });
        NetService.Add(C3036_GC_PUSH_ADD_REVENUE.CmdKey, m =>
        {
            GlobalData.CitySystemVo.AddRevenues((C3036_GC_PUSH_ADD_REVENUE)m);
            Messenger.Broadcast(CitySystemModuleEvent.CG_CITY_REVENUE.ToString());
        });
        // a city war's result waits for the map to show it when it comes back
        NetService.Add(C3036_GC_PUSH_CITY_ATTACK.CmdKey, m => GlobalData.CitySystemVo.GC_PUSH_CITY_ATTACK = (C3036_GC_PUSH_CITY_ATTACK)m);
        // A city missing from CityDictionary skips the flag update, but both events are still
        // broadcast.
        NetService.Add(C3036_GC_PUSH_CITY_STATE.CmdKey, m =>
        {
            C3036_GC_PUSH_CITY_STATE msg = (C3036_GC_PUSH_CITY_STATE)m;
            if (GlobalData.CitySystemVo.CityDictionary.ContainsKey(msg.cityId))
                GlobalData.CitySystemVo.CityDictionary[msg.cityId].IsAttack = msg.state != 0; // under attack: no second siege
            // The city id and the at-war flag are passed boxed as objects, in that order.
            Messenger.Broadcast(CityWarEvent.CITYWAR_FIGHTING_STATUS_RES.ToString(), (object)((C3036_GC_PUSH_CITY_STATE)m).cityId, (object)(((C3036_GC_PUSH_CITY_STATE)m).state != 0));
            Messenger.Broadcast(CityWarEvent.UPDATE_CASTLLE_FLAG.ToString());
        });
        NetService.Add(C3036_GC_SET_CITY_ICON.CmdKey, m =>
        {
            // The new icon goes to each listed city that CityDictionary knows; unknown ids are
            // skipped. The cooldown time from the packet is stored even when no city matched.
            C3036_GC_SET_CITY_ICON msg = (C3036_GC_SET_CITY_ICON)m;
            foreach (listCityId city in msg.cityIdList)
                if (GlobalData.CitySystemVo.CityDictionary.ContainsKey(city.cityId))
                    GlobalData.CitySystemVo.CityDictionary[city.cityId].CityIconId = msg.iconId;
            GlobalData.CitySystemVo.SetIconCDTime = msg.time;
            Messenger.Broadcast<C3036_GC_SET_CITY_ICON>(CityWarEvent.GC_SET_CITY_ICON.ToString(), msg);
        });
        // These answers need no stored state, so their packets are only rebroadcast under the
        // given event.
        Forward<C3036_GC_PUSH_CITY_ICON>(C3036_GC_PUSH_CITY_ICON.CmdKey, CityWarEvent.GC_PUSH_CITY_ICON);
        Forward<C3036_GC_CITY_PRAISE>(C3036_GC_CITY_PRAISE.CmdKey, CityWarEvent.CG_CITY_PRAISE);
        Forward<C3036_GC_PUSH_PRAISE>(C3036_GC_PUSH_PRAISE.CmdKey, CityWarEvent.GC_PUSH_PRAISE);
        // the castellan page's revenue boxes opened: those its answer lists, then each opened one
        NetService.Add(C3036_GC_GET_CITY_SHOW.CmdKey, m => GlobalData.CitySystemVo.RevenueBoxList = ((C3036_GC_GET_CITY_SHOW)m).revenueList.Select(r => r.index).ToList());
        // Adds the opened box's index to the list the GC_GET_CITY_SHOW answer last built; this key
        // is registered again with Forward on the next line.
        NetService.Add(C3036_GC_CITY_REVENUE.CmdKey, m => GlobalData.CitySystemVo.RevenueBoxList.Add(((C3036_GC_CITY_REVENUE)m).index));
        Forward<C3036_GC_CITY_REVENUE>(C3036_GC_CITY_REVENUE.CmdKey, CityWarEvent.GC_CITY_REVENUE);
        Forward<C3036_GC_UPDATE_REVENUE_TIME>(C3036_GC_UPDATE_REVENUE_TIME.CmdKey, CityWarEvent.GC_UPDATE_REVENUE_TIME);
        // This key is also registered above, where it rebuilds RevenueBoxList from the answer's
        // revenue list.
        Forward<C3036_GC_GET_CITY_SHOW>(C3036_GC_GET_CITY_SHOW.CmdKey, CityWarEvent.CG_GET_CITY_SHOW);
        Forward<C3036_GC_GET_HOLD_STRATEGOS>(C3036_GC_GET_HOLD_STRATEGOS.CmdKey, CityWarEvent.CW_HOLD_STRATEGOS_GET);
    }

    /// <summary>
    /// Registers a handler that casts the packet to T and broadcasts it under the event's name; a T
    /// that does not match the key's packet type makes the cast throw InvalidCastException.
    /// </summary>
    private static void Forward<T>(int key, CityWarEvent evt) where T : Net.Package.ProtocolBase
    {
        NetService.Add(key, m => Messenger.Broadcast<T>(evt.ToString(), (T)m));
    }

    /// <summary>
    /// Each CG_ method builds one request packet from its arguments and sends it without waiting;
    /// its answer arrives later through a handler registered in Init.
    /// </summary>
    public void CG_ATTACK_CITY(int cityId, int strategosId)
    {
        NetService.Send(new C3036_CG_ATTACK_CITY_1019 { cityId = cityId, strategosId = strategosId });
    }

    public void CG_CITY_ADD_DIAMOND(int cityId, int diamond)
    {
        NetService.Send(new C3036_CG_CITY_ADD_DIAMOND_1041 { cityId = cityId, diamond = diamond });
    }

    public void CG_CITY_DUNGEON(int dungeonId)
    {
        NetService.Send(new C3036_CG_CITY_DUNGEON_1005 { dungeonId = dungeonId });
    }

    public void CG_CITY_PRAISE(int cityId, int type)
    {
        NetService.Send(new C3036_CG_CITY_PRAISE_1025 { cityId = cityId, type = type });
    }

    public void CG_CITY_REVENUE(int cityId, int pos)
    {
        NetService.Send(new C3036_CG_CITY_REVENUE_1039 { cityId = cityId, pos = pos });
    }

    public void CG_CITY_SWEEP(int cityId, int times)
    {
        NetService.Send(new C3036_CG_CITY_SWEEP_1008 { cityId = cityId, times = times });
    }

    public void CG_EXPLORE(int cityId)
    {
        NetService.Send(new C3036_CG_EXPLORE_1003 { cityId = cityId });
    }

    public void CG_FIGHT_CONSUME_BUY(int num)
    {
        NetService.Send(new C3036_CG_FIGHT_CONSUME_BUY_1061 { num = num });
    }

    public void CG_GET_CITY_SHOW(int cityId)
    {
        NetService.Send(new C3036_CG_GET_CITY_SHOW_1023 { cityId = cityId });
    }

    /// <summary>
    /// Takes another mode's sweep runs (each run's rewards, in order) into the city sweep that the sweep result window
    /// shows, for the place swept.
    /// </summary>
    public static void UpdateSweep(int place, listSweep[] sweeps)
    {
        // Runs are numbered from 1 in the order given: Count is read before each Add, so three
        // runs get times 1, 2 and 3, and the message's total is 3.
        List<listCitySweep> runs = new List<listCitySweep>();
        foreach (listSweep run in sweeps)
            runs.Add(new listCitySweep { times = (byte)(runs.Count + 1), rewardList = run.rewardList });
        // The swept place goes in as the city and the run count as times, then the update takes
        // the same path a city sweep answer takes.
        GlobalData.CitySystemVo.UpdateSweep(new C3036_GC_CITY_SWEEP { city = place, times = (short)runs.Count, citySweepList = runs.ToArray() });
    }

    /// <summary>
    /// Stores the finds, then broadcasts the same event as the explore info answer so the discovery
    /// views redraw, and opens the total award window.
    /// </summary>
    private static void Explored(C3036_GC_MANY_EXPLORE_CITY finds)
    {
        GlobalData.CityDiscoveryDataMng.UpdateSweep(finds);
        Messenger.Broadcast(CityDiscoveryEvent.cde_GC_GET_EXPLORE_INFO.ToString());
        WindowStack.Instance.OpenWindow(WindowResId.DiscoveryTotalAwardPanel);
    }

    public void CG_EXPLORE_CITY(int cityId)
    {
        NetService.Send(new C3036_CG_EXPLORE_CITY_1013 { cityId = cityId });
    }

    public void CG_MANY_EXPLORE_CITY(int cityId)
    {
        NetService.Send(new C3036_CG_MANY_EXPLORE_CITY_1015 { cityId = cityId });
    }

    public void CG_GET_EXPLORE_INFO(int cityId)
    {
        NetService.Send(new C3036_CG_GET_EXPLORE_INFO_1047 { cityId = cityId });
    }

    public void CG_GET_HOLD_STRATEGOS(int cityId)
    {
        NetService.Send(new C3036_CG_GET_HOLD_STRATEGOS_1017 { cityId = cityId });
    }

    public void CG_GET_REVENUES()
    {
        NetService.Send(new C3036_CG_GET_REVENUES_1051());
    }

    public void CG_GIVE_UP_CITY(int cityId)
    {
        NetService.Send(new C3036_CG_GIVE_UP_CITY_1055 { cityId = cityId });
    }

    public void CG_RECEIVE_CITY_CHEST(int chestId)
    {
        NetService.Send(new C3036_CG_RECEIVE_CITY_CHEST_1035 { chestId = chestId });
    }

    public void CG_SET_CITY_ICON(int iconId)
    {
        NetService.Send(new C3036_CG_SET_CITY_ICON_1037 { iconId = iconId });
    }

    /// <summary>
    /// The card list is put into the packet as given.
    /// </summary>
    public void CG_SET_HOLD_STRATEGOS(int cityId, int strategosId, List<int> cardList)
    {
        NetService.Send(new C3036_CG_SET_HOLD_STRATEGOS_1021 { cityId = cityId, strategosId = strategosId, cardList = cardList });
    }

    public void CG_UPDATE_CURRENT_CITY(int cityId)
    {
        NetService.Send(new C3036_CG_UPDATE_CURRENT_CITY_1099 { cityId = cityId });
    }

    public void CG_UPDATE_REVENUE_TIME(int cityId)
    {
        NetService.Send(new C3036_CG_UPDATE_REVENUE_TIME_1043 { cityId = cityId });
    }
}
