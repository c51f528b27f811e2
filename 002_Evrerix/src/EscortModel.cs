
/// <summary>
/// Sends the requests of the escort to the server, and takes its answer (the routes on offer and the player's counts
/// and wait) into EscortManager, telling the window (UPDATA_DATA); a refused escort shows its error. Init registers
/// the answers once, from GameMain.
/// </summary>
public class EscortModel
{
    private static EscortModel instance;

    public static EscortModel Instance
    {
        get { return instance ?? (instance = new EscortModel()); }
    }

    public void Init()
    {
        NetService.Add(C2061_GC_ESCORT_SYSTEM.CmdKey, m =>
        {
            C2061_GC_ESCORT_SYSTEM msg = (C2061_GC_ESCORT_SYSTEM)m;
            EscortManager escort = GlobalData.EscortManager;
            escort.userTimes = msg.times;
            escort.freeTimes = msg.freeTimes;
            escort.cdTimes = (int)msg.cdTime;
            foreach (listEscort route in msg.escortList)
            {
                escort.EscortData[route.index] = new EscortVo { escortBattleModelId = route.battleModelId, openLeve = route.openLevel };
                escort.EscortDic[route.battleModelId] = new Escort { outputId = route.outputId };
            }
            Messenger.Broadcast(EscortEvent.UPDATA_DATA.ToString());
        });
        NetService.Add(C2061_GC_ESCORT_DUN.CmdKey, m =>
        {
            if (((C2061_GC_ESCORT_DUN)m).status != 0)
                ApplicationGlobal.alert.Alert.AlertError(((C2061_GC_ESCORT_DUN)m).status);
        });
    }

    public void CG_ESCORT_DUN(int index)
    {
        NetService.Send(new C2061_CG_ESCORT_DUN_1003 { index = index });
    }

    public void CG_ESCORT_SYSTEM()
    {
        NetService.Send(new C2061_CG_ESCORT_SYSTEM_1001());
    }
}
