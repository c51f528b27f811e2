
/// <summary>
/// Sends the requests of recharge gifts to the server.
/// </summary>
public class RechargeGiftController
{
    private static RechargeGiftController instance;

    public static RechargeGiftController Instance
    {
        get { return instance ?? (instance = new RechargeGiftController()); }
    }

    public void CG_BUY_RECHARGE_GIFT(int giftId)
    {
        NetService.Send(new C2066_CG_BUY_RECHARGE_GIFT_1003 { giftId = giftId });
    }
}
