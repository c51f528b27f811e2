
/// <summary>
/// Sends the requests of the conquest to the server.
/// </summary>
public class ConquestModel
{
    private static ConquestModel instance;

    public static ConquestModel Instance
    {
        get { return instance ?? (instance = new ConquestModel()); }
    }

    public void CG_CONQUEST_DATA()
    {
        NetService.Send(new C2006_CG_CONQUEST_DATA_1021());
    }

    public void CG_CONQUEST_INFO()
    {
        NetService.Send(new C2006_CG_CONQUEST_INFO_1001());
    }

    public void CG_CONQUEST_MATCH()
    {
        NetService.Send(new C2006_CG_CONQUEST_MATCH_1005());
    }

    public void CG_RECEIVE_COUNTDOWN_TREASURE(int treasureId)
    {
        NetService.Send(new C2006_CG_RECEIVE_COUNTDOWN_TREASURE_1017 { treasureId = treasureId });
    }

    public void CG_RECEIVE_C_WIN_TREASURE(int treasureId)
    {
        NetService.Send(new C2006_CG_RECEIVE_C_WIN_TREASURE_1013 { treasureId = treasureId });
    }

    public void CG_RECEIVE_GOLD_TREASURE(int treasureId)
    {
        NetService.Send(new C2006_CG_RECEIVE_GOLD_TREASURE_1015 { treasureId = treasureId });
    }

    public void CG_RECEIVE_WOOD_TREASURE(int treasureId)
    {
        NetService.Send(new C2006_CG_RECEIVE_WOOD_TREASURE_1011 { treasureId = treasureId });
    }

    public void CG_UPDATE_QUARTZ()
    {
        NetService.Send(new C2006_CG_UPDATE_QUARTZ_1025());
    }
}
