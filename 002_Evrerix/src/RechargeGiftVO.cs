
/// <summary>
/// The recharge gift on show: its id and when it ends (server time, ms).
/// </summary>
public class RechargeGiftVO : IDispose
{
    public int showGiftId;
    public long showGiftEndTime;

    public override void Dispose(bool gc = false)
    {
        showGiftId = 0;
        showGiftEndTime = 0;
    }
}
