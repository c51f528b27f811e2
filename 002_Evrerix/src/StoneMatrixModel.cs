
/// <summary>
/// The stone matrix's requests and its matrix answer: the runes of the answer's matrix fill StoneDataMng and tell the
/// matrix window ("StoneMatrixEvent_GetSystemInfo") and the red tip. Init registers the answer once, from GameMain.
/// </summary>
public class StoneMatrixModel
{
    private static StoneMatrixModel instance;

    public static StoneMatrixModel Instance
    {
        get { return instance ?? (instance = new StoneMatrixModel()); }
    }

    public void Init()
    {
        NetService.Add(C2064_GC_LAW_SYSTEM.CmdKey, m =>
        {
            C2064_GC_LAW_SYSTEM msg = (C2064_GC_LAW_SYSTEM)m;
            GlobalData.StoneDataMng.SetMainInfo(msg.lawList.Length > 0 ? msg.lawList[0].runeList : null);
            Messenger.Broadcast("StoneMatrixEvent_GetSystemInfo");
            Messenger.Broadcast("StoneMatrixEvent_UpdateRedTips");
        });
    }

    public void CG_LAW_SYSTEM()
    {
        NetService.Send(new C2064_CG_LAW_SYSTEM_1001());
    }
}
