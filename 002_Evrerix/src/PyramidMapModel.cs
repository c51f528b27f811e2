
/// <summary>
/// Sends the requests of the pyramid to the server.
/// </summary>
public class PyramidMapModel
{
    private static PyramidMapModel instance;

    public static PyramidMapModel Instance
    {
        get { return instance ?? (instance = new PyramidMapModel()); }
    }

    public void CG_PYRAMID_CHEST(int boxId)
    {
        NetService.Send(new C2059_CG_PYRAMID_CHEST_1005 { boxId = boxId });
    }

    public void CG_PYRAMID_DUN(int modelId)
    {
        NetService.Send(new C2059_CG_PYRAMID_DUN_1003 { modelId = modelId });
    }

    public void CG_PYRAMID_SYSTEM()
    {
        NetService.Send(new C2059_CG_PYRAMID_SYSTEM_1001());
    }
}
