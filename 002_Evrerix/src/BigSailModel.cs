
/// <summary>
/// Sends the requests of the big sail to the server.
/// </summary>
public class BigSailModel
{
    private static BigSailModel instance;

    public static BigSailModel Instance
    {
        get { return instance ?? (instance = new BigSailModel()); }
    }

    public void CG_CHANNEL()
    {
        NetService.Send(new C2051_CG_CHANNEL_1001());
    }

    public void CG_CHANNEL_BUY()
    {
        NetService.Send(new C2051_CG_CHANNEL_BUY_1010());
    }

    public void CG_CHANNEL_FIGHT(int cityId)
    {
        NetService.Send(new C2051_CG_CHANNEL_FIGHT_1003 { cityId = cityId });
    }

    public void CG_CHANNEL_SWEEP(int cityId, int times)
    {
        NetService.Send(new C2051_CG_CHANNEL_SWEEP_1007 { cityId = cityId, times = times });
    }
}
