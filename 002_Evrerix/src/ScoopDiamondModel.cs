
/// <summary>
/// Sends the requests of diamond digging to the server.
/// </summary>
public class ScoopDiamondModel
{
    private static ScoopDiamondModel instance;

    public static ScoopDiamondModel Instance
    {
        get { return instance ?? (instance = new ScoopDiamondModel()); }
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
