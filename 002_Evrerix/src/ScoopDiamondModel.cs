
/// <summary>
/// Diamond digging's requests and answers: its counts and wait, and a dig's damage and share, fill ScoopDiamondVo
/// and tell the window (UPDATE_DIAMOND_INFO) and the result (SCOOP_SINGLE_RESULT); a refused dig shows its error.
/// Init registers the answers once, from GameMain.
/// </summary>
public class ScoopDiamondModel
{
    private static ScoopDiamondModel instance;

    public static ScoopDiamondModel Instance
    {
        get { return instance ?? (instance = new ScoopDiamondModel()); }
    }

    public void Init()
    {
        NetService.Add(C2058_GC_BATTLE_DIGDIAMOND_SYSTEM.CmdKey, m =>
        {
            GlobalData.ScoopDiamondVo.BattleDiamondData((C2058_GC_BATTLE_DIGDIAMOND_SYSTEM)m);
            Messenger.Broadcast(ScoopDiamondEvent.UPDATE_DIAMOND_INFO.ToString());
        });
        NetService.Add(C2058_GC_BATTLE_DIGDIAMOND_FIGHT_FINSH.CmdKey, m =>
        {
            GlobalData.ScoopDiamondVo.BattleFightFinshData((C2058_GC_BATTLE_DIGDIAMOND_FIGHT_FINSH)m);
            Messenger.Broadcast(ScoopDiamondEvent.SCOOP_SINGLE_RESULT.ToString());
        });
        NetService.Add(C2058_GC_BATTLE_DIGDIAMOND.CmdKey, m =>
        {
            if (((C2058_GC_BATTLE_DIGDIAMOND)m).status != 0)
                ApplicationGlobal.alert.Alert.AlertError(((C2058_GC_BATTLE_DIGDIAMOND)m).status);
        });
    }

    public void CG_BATTLE_DIGDIAMOND()
    {
        NetService.Send(new C2058_CG_BATTLE_DIGDIAMOND_1003());
    }

    public void CG_BATTLE_DIGDIAMOND_SYSTEM()
    {
        NetService.Send(new C2058_CG_BATTLE_DIGDIAMOND_SYSTEM_1001());
    }
}
