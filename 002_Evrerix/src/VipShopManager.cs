using System.Collections.Generic;

/// <summary>
/// The VIP shop: its goods (vip_shop rows by id), the refresh prices (vip_shop_refresh rows by the refresh's
/// number), the player's slots, and whether the shop is open, permanent and how many refreshes are left.
/// </summary>
public class VipShopManager : IDispose
{
    public Dictionary<int, VipShop> VipShopDic = new Dictionary<int, VipShop>();
    public Dictionary<int, VipShopItem> VipShopItemDic = new Dictionary<int, VipShopItem>();
    public Dictionary<int, VipShopRefersh> VipShopRefershDic = new Dictionary<int, VipShopRefersh>();
    public byte IsBuy;
    public byte refreshTime;
    public byte resident;
    public int leftRefreshTime;

    public override void Initialize()
    {
        foreach (object row in Rows("vip_shop"))
        {
            Vip_shopData data = (Vip_shopData)row;
            VipShopDic[data.id] = new VipShop { consume_id = data.consume_id, output_id = data.output_id };
        }
        foreach (object row in Rows("vip_shop_refresh"))
        {
            Vip_shop_refreshData data = (Vip_shop_refreshData)row;
            VipShopRefershDic[data.times] = new VipShopRefersh { consume_id = data.consume_id };
        }
    }

    private static IEnumerable<object> Rows(string table)
    {
        Dictionary<int, object> rows = DATA.GetItemsByFilename(table) as Dictionary<int, object>;
        return rows != null ? rows.Values : (IEnumerable<object>)new object[0];
    }

    public override void Dispose(bool gc = false)
    {
        VipShopItemDic.Clear();
        IsBuy = refreshTime = resident = 0;
        leftRefreshTime = 0;
    }
}
