using Civil.Data.Vip;

/// <summary>
/// The VIP requests and answers: the levels whose gift can be got, a gift got and the player's new VIP level (with
/// the diamonds recharged) reach VipManager and ShopData and are told as RoleEvent.GC_VIP_*. Init registers the
/// answers once, from GameMain.
/// </summary>
public class VipModel
{
    private static VipModel instance;

    public static VipModel Instance
    {
        get { return instance ?? (instance = new VipModel()); }
    }

    public void Init()
    {
        NetService.Add(C2024_GC_VIP_GOODS_LIST.CmdKey, GC_VIP_GOODS_LIST);
        NetService.Add(C2024_GC_VIP_RECEIVE_GOODS.CmdKey, GC_VIP_RECEIVE_GOODS);
        NetService.Add(C2024_GC_VIP_UPGRADE_PUSH.CmdKey, GC_VIP_UPGRADE_PUSH);
    }

    private void GC_VIP_GOODS_LIST(object val)
    {
        VipManager vips = GlobalData.VipMng;
        vips.CanGetRewardVips.Clear();
        foreach (listVipGoods goods in ((C2024_GC_VIP_GOODS_LIST)val).vipGoodsList)
        {
            VipVO vip = vips.Vips.Find(v => v.Level == goods.vipLevel);
            if (vip != null)
                vips.CanGetRewardVips.Add(vip);
        }
        Messenger.Broadcast(RoleEvent.GC_VIP_GOODS_LIST.ToString());
    }

    private void GC_VIP_RECEIVE_GOODS(object val)
    {
        C2024_GC_VIP_RECEIVE_GOODS msg = (C2024_GC_VIP_RECEIVE_GOODS)val;
        if (msg.status != 0)
        {
            ApplicationGlobal.alert.Alert.ShowSingleButtonWin(ErrorInfo.GetInfo(msg.status));
            return;
        }
        GlobalData.VipMng.CanGetRewardVips.RemoveAll(v => v.Level == msg.vipLevel);
        Messenger.Broadcast<int>(RoleEvent.GC_VIP_RECEIVE_GOODS.ToString(), msg.vipLevel);
    }

    private void GC_VIP_UPGRADE_PUSH(object val)
    {
        C2024_GC_VIP_UPGRADE_PUSH msg = (C2024_GC_VIP_UPGRADE_PUSH)val;
        GlobalData.VipMng.CurrentVipLevel = msg.vipLevel;
        GlobalData.ShopData.RechargeDiamond = msg.rechargeDiamond;
        Messenger.Broadcast(RoleEvent.GC_VIP_UPGRADE_PUSH.ToString());
    }

    public void CG_VIP_RECEIVE_GOODS(int vipLevel)
    {
        NetService.Send(new C2024_CG_VIP_RECEIVE_GOODS_8009 { vipLevel = vipLevel });
    }
}
