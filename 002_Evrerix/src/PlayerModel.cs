
/// <summary>
/// Sends the requests of the player to the server.
/// </summary>
public class PlayerModel
{
    private static PlayerModel instance;

    public static PlayerModel Instance
    {
        get { return instance ?? (instance = new PlayerModel()); }
    }

    /// <summary>Whether a request of this model waits for its answer.</summary>
    public bool isRequest;

    public void CG_BUY_RATIONS()
    {
        NetService.Send(new C2001_CG_BUY_RATIONS_126());
    }

    public void CG_CROSS_SERVER_RANKLIST_LIST()
    {
        NetService.Send(new C2001_CG_CROSS_SERVER_RANKLIST_LIST_141());
    }

    public void CG_GET_RATION_CD()
    {
        NetService.Send(new C2001_CG_GET_RATION_CD_153());
    }

    public void CG_PLAYER_UPDATE_ICON(int iconId)
    {
        NetService.Send(new C2001_CG_PLAYER_UPDATE_ICON_119 { iconId = iconId });
    }

    public void CG_PLAYER_UPDATE_NAME(string playerName)
    {
        NetService.Send(new C2001_CG_PLAYER_UPDATE_NAME_121 { playerName = playerName });
    }
}
