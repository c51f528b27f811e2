
/// <summary>
/// Sends the requests of missions to the server.
/// </summary>
public class MissionModel
{
    private static MissionModel instance;

    public static MissionModel Instance
    {
        get { return instance ?? (instance = new MissionModel()); }
    }

    public void CG_MISSION_PLAYER_NAME(int missionId, string playerName)
    {
        NetService.Send(new C2013_CG_MISSION_PLAYER_NAME_1011 { missionId = missionId, playerName = playerName });
    }

    public void CG_MISSION_TALK(int talkId, int missionId)
    {
        NetService.Send(new C2013_CG_MISSION_TALK_1009 { talkId = talkId, missionId = missionId });
    }

    public void CG_SUBMIT_MISSION(int missionId)
    {
        NetService.Send(new C2013_CG_SUBMIT_MISSION_1003 { missionId = missionId });
    }
}
