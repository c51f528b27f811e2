
/// <summary>
/// Sends the requests of the VIP shop to the server.
/// </summary>
public class VipShopModel
{
    private static VipShopModel instance;

    public static VipShopModel Instance
    {
        get { return instance ?? (instance = new VipShopModel()); }
    }

    public void CG_VIP_SHOP_BUY(int index)
    {
        NetService.Send(new C2063_CG_VIP_SHOP_BUY_1003 { index = index });
    }

    public void CG_VIP_SHOP_INFO()
    {
        NetService.Send(new C2063_CG_VIP_SHOP_INFO_1001());
    }

    public void CG_VIP_SHOP_REFRESH()
    {
        NetService.Send(new C2063_CG_VIP_SHOP_REFRESH_1007());
    }

    public void CG_VIP_SHOP_RESIDENT()
    {
        NetService.Send(new C2063_CG_VIP_SHOP_RESIDENT_1005());
    }
}
