
/// <summary>
/// The recharge shop's requests and answers: the shop's goods (with the diamonds recharged) fill ShopData and open
/// the shop (SHOP_ENTER_SHOP). Init registers the answer once, from GameMain.
/// </summary>
public class ShopModel
{
    private static ShopModel instance;

    public static ShopModel Instance
    {
        get { return instance ?? (instance = new ShopModel()); }
    }

    public void Init()
    {
        NetService.Add(C2018_GC_GET_GOODS.CmdKey, GC_GET_GOODS);
    }

    private void GC_GET_GOODS(object val)
    {
        GlobalData.ShopData.SetShopData((C2018_GC_GET_GOODS)val);
        GlobalData.ShopData.IsRequest = true;
        Messenger.Broadcast(ShopEvent.SHOP_ENTER_SHOP.ToString());
    }

    public void CG_SHOP_JOIN()
    {
        NetService.Send(new C2018_CG_SHOP_JOIN_1099());
    }
}
