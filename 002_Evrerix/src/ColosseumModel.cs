
/// <summary>
/// The colosseum's requests and answers: its counts, wait and reward fill ColosseumManager and tell the window
/// (INFO_UPDATE); a refused fight shows its error. Init registers the answers once, from GameMain.
/// </summary>
public class ColosseumModel
{
    private static ColosseumModel instance;

    public static ColosseumModel Instance
    {
        get { return instance ?? (instance = new ColosseumModel()); }
    }

    public void Init()
    {
        NetService.Add(C2060_GC_COLOSSEUM_SYSTEM.CmdKey, m =>
        {
            C2060_GC_COLOSSEUM_SYSTEM msg = (C2060_GC_COLOSSEUM_SYSTEM)m;
            ColosseumManager colosseum = GlobalData.ColosseumManager;
            colosseum.Times = msg.times;
            colosseum.FreeTimes = msg.freeTimes;
            colosseum.CdTimes = msg.cdTime;
            colosseum.OutPutId = msg.outputId;
            Messenger.Broadcast(ColosseumEvent.INFO_UPDATE.ToString());
        });
        NetService.Add(C2060_GC_COLOSSEUM_DUN.CmdKey, m =>
        {
            if (((C2060_GC_COLOSSEUM_DUN)m).status != 0)
                ApplicationGlobal.alert.Alert.AlertError(((C2060_GC_COLOSSEUM_DUN)m).status);
        });
    }

    public void CG_COLOSSEUM_DUN()
    {
        NetService.Send(new C2060_CG_COLOSSEUM_DUN_1003());
    }

    public void CG_COLOSSEUM_SYSTEM()
    {
        NetService.Send(new C2060_CG_COLOSSEUM_SYSTEM_1001());
    }
}
