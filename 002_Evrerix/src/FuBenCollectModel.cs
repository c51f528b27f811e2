
/// <summary>
/// Sends the requests of the dungeon collection to the server.
/// </summary>
public class FuBenCollectModel
{
    private static FuBenCollectModel instance;

    public static FuBenCollectModel Instance
    {
        get { return instance ?? (instance = new FuBenCollectModel()); }
    }

    public void CG_GET_FUBEN_INFO()
    {
        NetService.Send(new C2067_CG_GET_FUBEN_INFO_1001());
    }
}
