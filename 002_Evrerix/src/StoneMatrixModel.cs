
/// <summary>
/// Sends the requests of the stone matrix to the server.
/// </summary>
public class StoneMatrixModel
{
    private static StoneMatrixModel instance;

    public static StoneMatrixModel Instance
    {
        get { return instance ?? (instance = new StoneMatrixModel()); }
    }

    public void CG_LAW_SYSTEM()
    {
        NetService.Send(new C2064_CG_LAW_SYSTEM_1001());
    }
}
