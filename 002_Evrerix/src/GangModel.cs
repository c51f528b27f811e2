
/// <summary>
/// Sends the requests of the gang to the server.
/// </summary>
public class GangModel
{
    private static GangModel instance;

    public static GangModel Instance
    {
        get { return instance ?? (instance = new GangModel()); }
    }

    public void CG_GANG_BACK_MERCENARY(int index)
    {
        NetService.Send(new C2035_CG_GANG_BACK_MERCENARY_1073 { index = index });
    }

    public void CG_GANG_GET_MERCENARY()
    {
        NetService.Send(new C2035_CG_GANG_GET_MERCENARY_1069());
    }

    public void CG_GANG_HOLD_MERCENARY(int index, int cardModelId)
    {
        NetService.Send(new C2035_CG_GANG_HOLD_MERCENARY_1071 { index = index, cardModelId = cardModelId });
    }

    public void CG_GET_GANG_HALL()
    {
        NetService.Send(new C2035_CG_GET_GANG_HALL_1051());
    }

    public void CG_GET_GANG_MERCENARY()
    {
        NetService.Send(new C2035_CG_GET_GANG_MERCENARY_1083());
    }
}
