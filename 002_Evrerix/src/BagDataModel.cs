
/// <summary>
/// Sends the requests of the bag to the server.
/// </summary>
public class BagDataModel
{
    private static BagDataModel instance;

    public static BagDataModel Instance
    {
        get { return instance ?? (instance = new BagDataModel()); }
    }

    public void CG_SELL(int itemId, int num)
    {
        NetService.Send(new C2023_CG_SELL_1008 { itemId = itemId, num = num });
    }

    public void CG_USE(int itemId, int num)
    {
        NetService.Send(new C2023_CG_USE_1010 { itemId = itemId, num = num });
    }
}
