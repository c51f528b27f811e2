
/// <summary>
/// Sends the requests of the escort to the server.
/// </summary>
public class EscortModel
{
    private static EscortModel instance;

    public static EscortModel Instance
    {
        get { return instance ?? (instance = new EscortModel()); }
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
