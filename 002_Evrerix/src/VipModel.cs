
/// <summary>
/// Sends the requests of VIP rewards to the server.
/// </summary>
public class VipModel
{
    private static VipModel instance;

    public static VipModel Instance
    {
        get { return instance ?? (instance = new VipModel()); }
    }

    public void CG_VIP_RECEIVE_GOODS(int vipLevel)
    {
        NetService.Send(new C2024_CG_VIP_RECEIVE_GOODS_8009 { vipLevel = vipLevel });
    }
}
