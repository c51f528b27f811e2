
/// <summary>
/// Sends the requests of the recharge shop to the server.
/// </summary>
public class ShopModel
{
    private static ShopModel instance;

    public static ShopModel Instance
    {
        get { return instance ?? (instance = new ShopModel()); }
    }

    public void CG_SHOP_JOIN()
    {
        NetService.Send(new C2018_CG_SHOP_JOIN_1099());
    }
}
