
/// <summary>
/// A VIP level and the payment it takes.
/// </summary>
public class VipVO
{
    public int Level;
    public int ReachPay;
    public int UpgradeVipPay;
}
