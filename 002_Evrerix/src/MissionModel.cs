using System.Collections.Generic;
using Civil.Data.Mission;

/// <summary>
/// The missions' requests and answers: the player's missions fill MissionDataMng.GCMissionVo and tell the main screen
/// (MissionMessage_GC_ACCEPT / _COMPLETE, MISSION_TIP) and the big map's dialogue manager (GET_MISSION,
/// CHECK_MISSION_FINISH, COMMIT_MISSION; off the big map a mission to submit waits in GC_MISSION_PUSH_STATUS_List);
/// a name given in a mission renames the player. Init registers the answers once, from GameMain.
/// </summary>
public class MissionModel
{
    private static MissionModel instance;

    public static MissionModel Instance
    {
        get { return instance ?? (instance = new MissionModel()); }
    }

    public void Init()
    {
        NetService.Add(C2013_GC_GET_MISSIONS.CmdKey, m =>
        {
            GlobalData.MissionDataMng.GCMissionVo = new GcMissionVo { Missions = new List<listMission>(((C2013_GC_GET_MISSIONS)m).missionList) };
            Changed(new listMission[0], MissionEvent.GET_MISSION);
        });
        NetService.Add(C2013_GC_ADD_MISSION.CmdKey, m => Changed(((C2013_GC_ADD_MISSION)m).missionList, MissionEvent.CHECK_MISSION_FINISH));
        NetService.Add(C2013_GC_MISSION_UPDATE.CmdKey, m => Changed(((C2013_GC_MISSION_UPDATE)m).missionList, MissionEvent.CHECK_MISSION_FINISH));
        NetService.Add(C2013_GC_SUBMIT_MISSION.CmdKey, m =>
        {
            C2013_GC_SUBMIT_MISSION msg = (C2013_GC_SUBMIT_MISSION)m;
            if (ErrorInfo.Refused(msg.status))
                return;
            Changed(new[] { new listMission { missionId = msg.missionId, missionState = GcMissionVo.MissionState_FINISH } }, null);
            if (GlobalData.MissionDataMng.GetMainMission() != null)
                Messenger.Broadcast<GcMissionVo>(MissionEvent.MissionMessage_GC_COMPLETE.ToString(), GlobalData.MissionDataMng.GCMissionVo);
        });
        NetService.Add(C2013_GC_MISSION_TALK.CmdKey, m => ErrorInfo.Refused(((C2013_GC_MISSION_TALK)m).status));
        NetService.Add(C2013_GC_MISSION_PLAYER_NAME.CmdKey, m =>
        {
            C2013_GC_MISSION_PLAYER_NAME msg = (C2013_GC_MISSION_PLAYER_NAME)m;
            if (ErrorInfo.Refused(msg.status))
                return;
            GlobalData.PlayerVo.playerName = msg.playerName;
            Messenger.Broadcast(PlayerInformationEvent.Change_Player_Name.ToString());
        });
    }


    /// <summary>Takes the missions' new states; those done are submitted (through the dialogue manager on the big map,
    /// later otherwise); the main screen shows them and the dialogue manager hears evt (none: not told; CHECK_MISSION_FINISH
    /// only while the main mission is accepted, as GET_MISSION's listener checks).</summary>
    private static void Changed(listMission[] list, MissionEvent? evt)
    {
        MissionDataManager missions = GlobalData.MissionDataMng;
        if (missions.GCMissionVo == null)
            missions.GCMissionVo = new GcMissionVo();
        List<string> done = new List<string>();
        foreach (listMission m in list)
        {
            listMission old = missions.GCMissionVo.GetMissionById(m.missionId);
            if (old == null)
                missions.GCMissionVo.Missions.Add(m);
            else
                old.missionState = m.missionState;
            if (m.missionState == GcMissionVo.MissionState_WAIT_SUBMIT)
                done.Add(m.missionId + "," + m.missionState);
        }
        bool onMap = ApplicationGlobal.gameController.GetSceneInstance() is BigMapInstance;
        if (done.Count > 0 && onMap)
            Messenger.Broadcast<List<string>>(MissionEvent.COMMIT_MISSION.ToString(), done);
        else
            missions.GC_MISSION_PUSH_STATUS_List.AddRange(done);
        Messenger.Broadcast(MissionEvent.MISSION_TIP.ToString());
        if (missions.GetMainMission() == null)
            return;
        Messenger.Broadcast<GcMissionVo>(MissionEvent.MissionMessage_GC_ACCEPT.ToString(), missions.GCMissionVo);
        if (evt == MissionEvent.GET_MISSION)
            Messenger.Broadcast<GcMissionVo>(evt.Value.ToString(), missions.GCMissionVo);
        else if (evt == MissionEvent.CHECK_MISSION_FINISH && missions.GCMissionVo.GetMissionById(missions.GetMainMission().id).missionState == GcMissionVo.MissionState_ACCEPT)
            Messenger.Broadcast(evt.Value.ToString());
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
