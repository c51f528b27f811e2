
/// <summary>
/// The VIP shop's requests and answers: the shop's state and goods (at its opening and after a refresh), a bought
/// slot, the permanent purchase and the shop's opening fill VipShopManager and tell the shop window and the main
/// screen (VipShopEvent). Init registers the answers once, from GameMain.
/// </summary>
public class VipShopModel
{
    /// <summary>
    /// Made on first use of Instance and kept for the whole run, so the handlers that Init
    /// registers all belong to this one object.
    /// </summary>
    private static VipShopModel instance;

    public static VipShopModel Instance
    {
        get { return instance ?? (instance = new VipShopModel()); }
    }

    public void Init()
    {
        // Maps each answer's CmdKey to its handler below; the CG_ methods at the end send the
        // requests whose answers come back here.
        NetService.Add(C2063_GC_VIP_SHOP_INFO.CmdKey, GC_VIP_SHOP_INFO);
        NetService.Add(C2063_GC_VIP_SHOP_REFRESH.CmdKey, GC_VIP_SHOP_REFRESH);
        NetService.Add(C2063_GC_VIP_SHOP_BUY.CmdKey, GC_VIP_SHOP_BUY);
        NetService.Add(C2063_GC_VIP_SHOP_RESIDENT.CmdKey, GC_VIP_SHOP_RESIDENT);
        NetService.Add(C2063_GC_VIP_SHOP_CAN_BUY.CmdKey, GC_VIP_SHOP_CAN_BUY);
    }

    private void GC_VIP_SHOP_INFO(object val)
    {
        C2063_GC_VIP_SHOP_INFO msg = (C2063_GC_VIP_SHOP_INFO)val;
        // The opening answer carries no status, so it always replaces the shop's state. The
        // refresh answer goes through SetShop only after its status passes Failed.
        SetShop(msg.isBuy, msg.refreshTime, msg.resident, msg.leftRefreshTime, msg.itemList);
    }

    private void GC_VIP_SHOP_REFRESH(object val)
    {
        C2063_GC_VIP_SHOP_REFRESH msg = (C2063_GC_VIP_SHOP_REFRESH)val;
        if (Failed(msg.status))
            return;
        SetShop(msg.isBuy, msg.refreshTime, msg.resident, msg.leftRefreshTime, msg.itemList);
    }

    private void SetShop(byte isBuy, byte refreshTime, byte resident, int leftRefreshTime, listVipShopItem[] items)
    {
        VipShopManager shop = GlobalData.VipShopManager;
        shop.IsBuy = isBuy;
        shop.refreshTime = refreshTime;
        shop.resident = resident;
        shop.leftRefreshTime = leftRefreshTime;
        // Slots are cleared and rebuilt, not merged, so a slot missing from the new list is gone
        // afterwards. A repeated index keeps its last entry. Opening and refresh both end in
        // VIP_SHOP_BUY_REFERSH.
        shop.VipShopItemDic.Clear();
        foreach (listVipShopItem item in items)
            shop.VipShopItemDic[item.index] = new VipShopItem { index = item.index, ItemId = item.itemId, state = item.state };
        Messenger.Broadcast(VipShopEvent.VIP_SHOP_BUY_REFERSH.ToString());
    }

    private void GC_VIP_SHOP_BUY(object val)
    {
        C2063_GC_VIP_SHOP_BUY msg = (C2063_GC_VIP_SHOP_BUY)val;
        if (Failed(msg.status))
            return;
        VipShopItem item;
        // Only the bought slot is marked, with state 1. An index not in the dictionary changes
        // nothing, but the buy event is still broadcast.
        if (GlobalData.VipShopManager.VipShopItemDic.TryGetValue(msg.index, out item))
            item.state = 1;
        Messenger.Broadcast(VipShopEvent.VIP_SHOP_BUY_BUY.ToString());
    }

    private void GC_VIP_SHOP_RESIDENT(object val)
    {
        // Unlike the other failures, this one shows no alert; listeners learn of it through the
        // failure event instead.
        if (((C2063_GC_VIP_SHOP_RESIDENT)val).status != 0)
        {
            Messenger.Broadcast(VipShopEvent.VIP_SHOP_BUY_RESIDENT_FAILURE.ToString());
            return;
        }
        GlobalData.VipShopManager.resident = 1;
        Messenger.Broadcast(VipShopEvent.VIP_SHOP_BUY_RESIDENT.ToString());
    }

    // the shop opened for the player (or closed again)
    private void GC_VIP_SHOP_CAN_BUY(object val)
    {
        C2063_GC_VIP_SHOP_CAN_BUY msg = (C2063_GC_VIP_SHOP_CAN_BUY)val;
        GlobalData.VipShopManager.IsBuy = msg.isBuy;
        GlobalData.VipShopManager.leftRefreshTime = msg.leftRefreshTime;
        // Only an isBuy of 1 adds the opening tip. The left-time event is sent for any value, so
        // listeners also hear when the shop closes.
        if (msg.isBuy == 1)
            Messenger.Broadcast(VipShopEvent.Vip_Relic_Open_Tips.ToString());
        Messenger.Broadcast(VipShopEvent.VIP_SHOP_BUY_LEFTTIME.ToString());
    }

    private bool Failed(short status)
    {
        // Status 0 is success. Any other code is shown as a one-button alert from ErrorInfo, and
        // the caller returns without touching the shop.
        if (status == 0)
            return false;
        ApplicationGlobal.alert.Alert.ShowSingleButtonWin(ErrorInfo.GetInfo(status));
        return true;
    }

    public void CG_VIP_SHOP_BUY(int index)
    {
        // index is the slot's key in VipShopItemDic, the same key GC_VIP_SHOP_BUY uses to mark the
        // slot bought.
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
