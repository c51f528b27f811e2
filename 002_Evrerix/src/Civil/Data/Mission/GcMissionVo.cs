using System.Collections.Generic;

namespace Civil.Data.Mission
{
    /// <summary>
    /// The player's missions as the server sent them (id and state); a mission's type comes from its task row.
    /// </summary>
    public class GcMissionVo
    {
        public const int MissionType_MAIN = 0;
        // the server's states: accepted 3 (the main screen and the dialogue manager compare with 3), done and waiting to
        // be submitted 4, finished 5 (what the dialogue manager writes once it has submitted)
        public const byte MissionState_ACCEPT = 3;
        public const byte MissionState_WAIT_SUBMIT = 4;
        public const byte MissionState_FINISH = 5;

        public List<listMission> Missions = new List<listMission>();

        public listMission GetMissionById(int missionId)
        {
            return Missions.Find(m => m.missionId == missionId);
        }

        public List<listMission> GetMissionByState(byte state)
        {
            return Missions.FindAll(m => m.missionState == state);
        }

        public List<listMission> GetMissionByType(int type)
        {
            return Missions.FindAll(m => TypeOf(m) == type);
        }

        public List<listMission> GetMissionByTypeState(int type, byte state)
        {
            return Missions.FindAll(m => TypeOf(m) == type && m.missionState == state);
        }

        /// <summary>A mission the player has finished: done and submitted, or no longer in his list.</summary>
        public bool IsFinish(int missionId)
        {
            listMission m = GetMissionById(missionId);
            return m == null || m.missionState == MissionState_FINISH;
        }

        private static int TypeOf(listMission m)
        {
            TaskData task = DATA.GetItemInFileById("task", m.missionId) as TaskData;
            return task == null ? -1 : task.type;
        }
    }
}
