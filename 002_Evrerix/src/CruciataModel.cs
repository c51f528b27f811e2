
/// <summary>
/// Sends the requests of the cruciata to the server.
/// </summary>
public class CruciataModel
{
    private static CruciataModel instance;

    public static CruciataModel Instance
    {
        get { return instance ?? (instance = new CruciataModel()); }
    }

    /// <summary>Whether a request of this model waits for its answer.</summary>
    public bool isRequest;

    public void CG_CHAOS_CHEST(int section_id)
    {
        NetService.Send(new C2019_CG_CHAOS_CHEST_1016 { section_id = section_id });
    }

    public void CG_REQUEST_FIGHT(int chaos_id)
    {
        NetService.Send(new C2019_CG_REQUEST_FIGHT_1003 { chaos_id = chaos_id });
    }

    public void CG_SWEEP(int chaos_id, int times)
    {
        NetService.Send(new C2019_CG_SWEEP_1008 { chaos_id = chaos_id, times = (short)times });
    }

    public void CG_SYSTEM_INFO()
    {
        NetService.Send(new C2019_CG_SYSTEM_INFO_1001());
    }
}
