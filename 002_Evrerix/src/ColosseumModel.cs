
/// <summary>
/// Sends the requests of the colosseum to the server.
/// </summary>
public class ColosseumModel
{
    private static ColosseumModel instance;

    public static ColosseumModel Instance
    {
        get { return instance ?? (instance = new ColosseumModel()); }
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
