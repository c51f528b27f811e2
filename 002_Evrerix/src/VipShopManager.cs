using System.Collections.Generic;

/// <summary>
/// The VIP shop: its goods, its slots, the refresh costs, and the player's refresh and resident state.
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

    public override void Dispose(bool gc = false)
    {
        VipShopItemDic.Clear();
        IsBuy = refreshTime = resident = 0;
        leftRefreshTime = 0;
    }
}
