
/// <summary>
/// The recharge gifts' requests and answers: the gifts on offer and a new one reach the main screen's gift list
/// ("recharge_gift_get", "recharge_gift_add"); a bought gift leaves it ("recharge_gift_delete"). Init registers
/// the answers once, from GameMain.
/// </summary>
public class RechargeGiftController
{
    private static RechargeGiftController instance;

    public static RechargeGiftController Instance
    {
        get { return instance ?? (instance = new RechargeGiftController()); }
    }

    public void Init()
    {
        NetService.Add(C2066_GC_GET_RECHARGE_GIFTS.CmdKey, GC_GET_RECHARGE_GIFTS);
        NetService.Add(C2066_GC_ADD_RECHARGE_GIFT.CmdKey, GC_ADD_RECHARGE_GIFT);
        NetService.Add(C2066_GC_BUY_RECHARGE_GIFT.CmdKey, GC_BUY_RECHARGE_GIFT);
    }

    private void GC_GET_RECHARGE_GIFTS(object val)
    {
        Messenger.Broadcast<listRechargeGift[]>("recharge_gift_get", ((C2066_GC_GET_RECHARGE_GIFTS)val).giftList);
    }

    private void GC_ADD_RECHARGE_GIFT(object val)
    {
        C2066_GC_ADD_RECHARGE_GIFT msg = (C2066_GC_ADD_RECHARGE_GIFT)val;
        // the new gift opens its window by itself on the big map (RechargeGiftSmallPanel)
        GlobalData.RechargeGiftVo.showGiftId = msg.giftId;
        GlobalData.RechargeGiftVo.showGiftEndTime = msg.endTime;
        Messenger.Broadcast<listRechargeGift>("recharge_gift_add", new listRechargeGift { giftId = msg.giftId, endTime = msg.endTime });
    }

    private void GC_BUY_RECHARGE_GIFT(object val)
    {
        C2066_GC_BUY_RECHARGE_GIFT msg = (C2066_GC_BUY_RECHARGE_GIFT)val;
        if (msg.status != 0)
        {
            ApplicationGlobal.alert.Alert.ShowSingleButtonWin(ErrorInfo.GetInfo(msg.status));
            return;
        }
        Messenger.Broadcast<int>("recharge_gift_delete", msg.giftId);
    }

    public void CG_BUY_RECHARGE_GIFT(int giftId)
    {
        NetService.Send(new C2066_CG_BUY_RECHARGE_GIFT_1003 { giftId = giftId });
    }
}
