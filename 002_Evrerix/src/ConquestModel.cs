
/// <summary>
/// The conquest's requests and answers: its info, state, chest times and post-match data fill GlobalData.ConqMng and
/// tell the conquest window (REFRESH_INFO_PANEL, RESET_COUNT_DOWN, PUSH_WOOD_CD, PUSH_WIN_CD, REFRESH_VIEW,
/// CANCEL_MATCH, and the opened chests' UPDATE_*_TREASURE). Init registers the answers once, from GameMain.
/// </summary>
public class ConquestModel
{
    private static ConquestModel instance;

    /// <summary>
    /// Lazily created on first read and shared by every caller, so the handlers registered by Init
    /// all belong to this one object.
    /// </summary>
    public static ConquestModel Instance
    {
        get { return instance ?? (instance = new ConquestModel()); }
    }

    public void Init()
    {
        // The info is stored and isFirstRequest is set before the broadcast, so listeners to
        // REFRESH_INFO_PANEL already see both.
        NetService.Add(C2006_GC_CONQUEST_INFO.CmdKey, m =>
        {
            GlobalData.ConqMng.SetData((C2006_GC_CONQUEST_INFO)m);
            GlobalData.ConqMng.isFirstRequest = true;
            Messenger.Broadcast(ConquestEvent.REFRESH_INFO_PANEL.ToString());
        });
        NetService.Add(C2006_GC_CONQUEST_STATE.CmdKey, m =>
        {
            // Only a state with status 0 updates the open time; any other status is dropped with
            // no broadcast and no alert.
            if (((C2006_GC_CONQUEST_STATE)m).status == 0)
                GlobalData.ConqMng.UpdateOpenTime((C2006_GC_CONQUEST_STATE)m);
        });
        // Like most handlers here, this one hands the message to ConqMng first and broadcasts
        // afterwards, so the window reads the updated data when the event arrives.
        NetService.Add(C2006_GC_UPDATE_QUARTZ.CmdKey, m =>
        {
            GlobalData.ConqMng.UpdateCountDown((C2006_GC_UPDATE_QUARTZ)m);
            Messenger.Broadcast(ConquestEvent.RESET_COUNT_DOWN.ToString());
        });
        NetService.Add(C2006_GC_WOOD_TREASURE_TIME.CmdKey, m =>
        {
            GlobalData.ConqMng.PushWoodTime((C2006_GC_WOOD_TREASURE_TIME)m);
            Messenger.Broadcast(ConquestEvent.PUSH_WOOD_CD.ToString());
        });
        NetService.Add(C2006_GC_C_WIN_TREASURE_TIME.CmdKey, m =>
        {
            GlobalData.ConqMng.PushWinTime((C2006_GC_C_WIN_TREASURE_TIME)m);
            Messenger.Broadcast(ConquestEvent.PUSH_WIN_CD.ToString());
        });
        // Full data and an added treasure both end in REFRESH_VIEW, so the view redraws the same
        // way after either.
        NetService.Add(C2006_GC_CONQUEST_DATA.CmdKey, m =>
        {
            GlobalData.ConqMng.Updata((C2006_GC_CONQUEST_DATA)m);
            Messenger.Broadcast(ConquestEvent.REFRESH_VIEW.ToString());
        });
        NetService.Add(C2006_GC_ADD_TREASURE.CmdKey, m =>
        {
            GlobalData.ConqMng.UpdateAddTreasure((C2006_GC_ADD_TREASURE)m);
            Messenger.Broadcast(ConquestEvent.REFRESH_VIEW.ToString());
        });
        // Each chest answer passes the message itself as the broadcast's argument, so the window
        // gets what was received along with the event.
        NetService.Add(C2006_GC_RECEIVE_WOOD_TREASURE.CmdKey, m =>
        {
            GlobalData.ConqMng.UpdateWoodTreasure((C2006_GC_RECEIVE_WOOD_TREASURE)m);
            Messenger.Broadcast(ConquestEvent.UPDATE_WOOD_TREASURE.ToString(), (C2006_GC_RECEIVE_WOOD_TREASURE)m);
        });
        NetService.Add(C2006_GC_RECEIVE_GOLD_TREASURE.CmdKey, m =>
        {
            GlobalData.ConqMng.UpdateGoldTreasure((C2006_GC_RECEIVE_GOLD_TREASURE)m);
            Messenger.Broadcast(ConquestEvent.UPDATE_GLOD_TREASURE.ToString(), (C2006_GC_RECEIVE_GOLD_TREASURE)m);
        });
        NetService.Add(C2006_GC_RECEIVE_COUNTDOWN_TREASURE.CmdKey, m =>
        {
            // When ErrorInfo.Refused reports the status as refused, the countdown chest is left as
            // it was and no event goes out; the other chest answers make no such check.
            if (ErrorInfo.Refused(((C2006_GC_RECEIVE_COUNTDOWN_TREASURE)m).status))
                return;
            GlobalData.ConqMng.UpdateTimerTreasure((C2006_GC_RECEIVE_COUNTDOWN_TREASURE)m);
            Messenger.Broadcast(ConquestEvent.UPDATE_TIMER_TREASURE.ToString(), (C2006_GC_RECEIVE_COUNTDOWN_TREASURE)m);
        });
        NetService.Add(C2006_GC_RECEIVE_C_WIN_TREASURE.CmdKey, m =>
        {
            GlobalData.ConqMng.UpdateConWinTreasure((C2006_GC_RECEIVE_C_WIN_TREASURE)m);
            Messenger.Broadcast(ConquestEvent.UPDATE_WIN_TREASURE.ToString(), (C2006_GC_RECEIVE_C_WIN_TREASURE)m);
        });
        // A removed match only broadcasts CANCEL_MATCH and changes no manager state.
        NetService.Add(C2006_GC_CONQUEST_REMOVE_MATCH.CmdKey, m => Messenger.Broadcast(ConquestEvent.CANCEL_MATCH.ToString()));
    }

    public void CG_CONQUEST_DATA()
    {
        // Its answer goes to the CONQUEST_DATA handler, which updates ConqMng and refreshes the
        // view.
        NetService.Send(new C2006_CG_CONQUEST_DATA_1021());
    }

    /// <summary>Asks for the conquest's info and whether it is open now, so matching can start.</summary>
    public void CG_CONQUEST_INFO()
    {
        // Two requests go out back to back; their answers reach the INFO and STATE handlers
        // registered in Init.
        NetService.Send(new C2006_CG_CONQUEST_INFO_1001());
        NetService.Send(new C2006_CG_CONQUEST_STATE_1003());
    }

    public void CG_CONQUEST_MATCH()
    {
        NetService.Send(new C2006_CG_CONQUEST_MATCH_1005());
    }

    public void CG_RECEIVE_COUNTDOWN_TREASURE(int treasureId)
    {
        // The treasure id picks the chest; each of these four requests is answered through its
        // matching RECEIVE handler.
        NetService.Send(new C2006_CG_RECEIVE_COUNTDOWN_TREASURE_1017 { treasureId = treasureId });
    }

    public void CG_RECEIVE_C_WIN_TREASURE(int treasureId)
    {
        NetService.Send(new C2006_CG_RECEIVE_C_WIN_TREASURE_1013 { treasureId = treasureId });
    }

    public void CG_RECEIVE_GOLD_TREASURE(int treasureId)
    {
        NetService.Send(new C2006_CG_RECEIVE_GOLD_TREASURE_1015 { treasureId = treasureId });
    }

    public void CG_RECEIVE_WOOD_TREASURE(int treasureId)
    {
        NetService.Send(new C2006_CG_RECEIVE_WOOD_TREASURE_1011 { treasureId = treasureId });
    }

    public void CG_UPDATE_QUARTZ()
    {
        // Its answer goes to the UPDATE_QUARTZ handler, which updates the count-down and
        // broadcasts RESET_COUNT_DOWN.
        NetService.Send(new C2006_CG_UPDATE_QUARTZ_1025());
    }
}
