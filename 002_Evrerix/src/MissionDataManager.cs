using System.Collections.Generic;
using Civil.Data.Mission;

/// <summary>
/// The player's missions, the dialogues of their talks, and the mission state changes the server pushed that are
/// still to be handled ("missionId,state" each).
/// </summary>
public class MissionDataManager : IDispose
{
    public GcMissionVo GCMissionVo;
    public List<string> GC_MISSION_PUSH_STATUS_List = new List<string>();
    public Dictionary<int, List<DialogueData>> Dialogues = new Dictionary<int, List<DialogueData>>();

    /// <summary>Groups the dialogue table's lines by their talk, in id order.</summary>
    public override void Initialize()
    {
        Dialogues.Clear();
        Dictionary<int, object> rows = DATA.GetItemsByFilename("dialogue") as Dictionary<int, object>;
        List<int> ids = new List<int>(rows.Keys);
        ids.Sort();
        foreach (int id in ids)
        {
            DialogueData line = (DialogueData)rows[id];
            if (!Dialogues.ContainsKey(line.talk_id))
                Dialogues[line.talk_id] = new List<DialogueData>();
            Dialogues[line.talk_id].Add(line);
        }
    }

    /// <summary>The lines of a talk, empty when there are none.</summary>
    public List<DialogueData> GetDialogueById(int talkId)
    {
        List<DialogueData> lines;
        return Dialogues.TryGetValue(talkId, out lines) ? lines : new List<DialogueData>();
    }

    public TaskData GetMissionById(int missionId)
    {
        return DATA.GetItemInFileById("task", missionId) as TaskData;
    }

    /// <summary>The task of the player's main mission now (accepted or waiting to be submitted; else the last he had),
    /// or null when he has none.</summary>
    public TaskData GetMainMission()
    {
        if (GCMissionVo == null)
            return null;
        List<listMission> main = GCMissionVo.GetMissionByType(GcMissionVo.MissionType_MAIN);
        foreach (listMission m in main)
            if (m.missionState == GcMissionVo.MissionState_ACCEPT || m.missionState == GcMissionVo.MissionState_WAIT_SUBMIT)
                return GetMissionById(m.missionId);
        return main.Count > 0 ? GetMissionById(main[main.Count - 1].missionId) : null;
    }

    public override void Dispose(bool gc = false)
    {
        GCMissionVo = null;
        GC_MISSION_PUSH_STATUS_List.Clear();
    }
}
