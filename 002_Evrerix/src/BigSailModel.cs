/*
 * Keeps GlobalData.BigSailVO in step with the server. The CG_ methods send requests, and the
 * handlers that Init registers write the answers into the VO and then broadcast an event for the
 * windows. Several answers share SetCity and SetCounts. A sweep's detail reads the selectFortId
 * that CG_CHANNEL_SWEEP stores, so that request has to come before its answer.
 */
using Civil.Data.BigSail;

/// <summary>
/// Sends the requests of the big sail to the server, and takes its answers into BigSailVO: its cities and the score
/// that conquers one ("BigSailEvent_NetUpdateInfo"), the fight counts and bought fights ("BigSailEvent_UpdateCount"),
/// a fight's result ("BigSailEvent_FightResult") and a sweep's runs, which the sweep result window shows. Init
/// registers the answers once, from GameMain.
/// </summary>
public class BigSailModel
{
    private static BigSailModel instance;

    public static BigSailModel Instance
    {
        // Creates the model on first access; every later read returns that same object.
        get { return instance ?? (instance = new BigSailModel()); }
    }

    public void Init()
    {
        // SetCity overwrites by id, so a city missing from the list keeps its old entry. The event
        // is broadcast once, after every city has been written.
        NetService.Add(C2051_GC_CHANNEL.CmdKey, m =>
        {
            C2051_GC_CHANNEL msg = (C2051_GC_CHANNEL)m;
            GlobalData.BigSailVO.MaxConquer = msg.maxConquer;
            foreach (listChannel city in msg.channelList)
                SetCity(city.cityId, city.state, city.score);
            Messenger.Broadcast("BigSailEvent_NetUpdateInfo");
        });
        NetService.Add(C2051_GC_CHANNEL_DATA.CmdKey, m =>
        {
            C2051_GC_CHANNEL_DATA msg = (C2051_GC_CHANNEL_DATA)m;
            SetCounts(msg.leftCount, msg.maxCount, msg.buyCount);
        });
        NetService.Add(C2051_GC_CHANNEL_BUY.CmdKey, m =>
        {
            C2051_GC_CHANNEL_BUY msg = (C2051_GC_CHANNEL_BUY)m;
            // A refused purchase leaves the stored counts as they were.
            if (!ErrorInfo.Refused(msg.status))
                SetCounts(msg.leftCount, msg.maxCount, msg.buyCount);
        });
        // The fight answer only carries a status. The city's new state comes through the
        // FIGHT_FINISH and FIGHT_RESULT handlers instead.
        NetService.Add(C2051_GC_CHANNEL_FIGHT.CmdKey, m => ErrorInfo.Refused(((C2051_GC_CHANNEL_FIGHT)m).status));
        NetService.Add(C2051_GC_CHANNEL_FIGHT_FINISH.CmdKey, m =>
        {
            C2051_GC_CHANNEL_FIGHT_FINISH msg = (C2051_GC_CHANNEL_FIGHT_FINISH)m;
            SetCity(msg.cityId, msg.state, msg.score);
            Messenger.Broadcast("BigSailEvent_NetUpdateInfo");
        });
        NetService.Add(C2051_GC_CHANNEL_FIGHT_RESULT.CmdKey, m =>
        {
            C2051_GC_CHANNEL_FIGHT_RESULT msg = (C2051_GC_CHANNEL_FIGHT_RESULT)m;
            // Each result replaces the previous object. GotFightResult goes back to false only
            // when CG_CHANNEL_FIGHT sends a new fight.
            GlobalData.BigSailVO.fightResult = new BigSailFightResult { cityId = msg.cityId, state = msg.state, score = msg.score };
            GlobalData.BigSailVO.GotFightResult = true;
            Messenger.Broadcast("BigSailEvent_FightResult");
        });
        NetService.Add(C2051_GC_CHANNEL_SWEEP.CmdKey, m => ErrorInfo.Refused(((C2051_GC_CHANNEL_SWEEP)m).status));
        NetService.Add(C2051_GC_CHANNEL_SWEEP_DETAIL.CmdKey, m =>
        {
            // Reads the fort stored by CG_CHANNEL_SWEEP, not an id from the answer.
            CitySystemDataModel.UpdateSweep(GlobalData.BigSailVO.selectFortId, ((C2051_GC_CHANNEL_SWEEP_DETAIL)m).sweepList);
            ((SweepResultPanel)WindowStack.Instance.OpenWindow(WindowResId.SweepResultPanel)).Show(2);
        });
    }

    private static void SetCity(int cityId, int state, int score)
    {
        // Replaces the whole entry. locId is set to the city id, so GetLocCityDic ends up keyed by
        // city id too.
        GlobalData.BigSailVO.SetCity(cityId, new BigSailCityVO { locId = cityId, state = state, score = score });
    }

    private static void SetCounts(int left, int max, int bought)
    {
        BigSailVO sail = GlobalData.BigSailVO;
        sail.leftCount = left;
        sail.maxCount = max;
        sail.curBuyCount = bought;
        // The flag and the event follow the field writes, so listeners read the new counts.
        sail.GotCountInfo = true;
        Messenger.Broadcast("BigSailEvent_UpdateCount");
    }


    public void CG_CHANNEL()
    {
        NetService.Send(new C2051_CG_CHANNEL_1001());
    }

    public void CG_CHANNEL_BUY()
    {
        NetService.Send(new C2051_CG_CHANNEL_BUY_1010());
    }

    public void CG_CHANNEL_FIGHT(int cityId)
    {
        GlobalData.BigSailVO.lastFightId = cityId;
        GlobalData.BigSailVO.enterFight = true;
        GlobalData.BigSailVO.GotFightResult = false; // the result shown is the one this fight sends
        NetService.Send(new C2051_CG_CHANNEL_FIGHT_1003 { cityId = cityId });
    }

    public void CG_CHANNEL_SWEEP(int cityId, int times)
    {
        // Stored for the sweep detail handler, which builds its result from this city.
        GlobalData.BigSailVO.selectFortId = cityId;
        NetService.Send(new C2051_CG_CHANNEL_SWEEP_1007 { cityId = cityId, times = times });
    }
}
