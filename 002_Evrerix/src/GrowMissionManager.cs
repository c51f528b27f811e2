using System.Collections.Generic;

/// <summary>
/// The player's growth missions: those whose reward waits and those still open, by id.
/// </summary>
public class GrowMissionManager : IDispose
{
    public Dictionary<int, GrowMissionVO> RewardMissions = new Dictionary<int, GrowMissionVO>();
    public Dictionary<int, GrowMissionVO> UnfinishedMissions = new Dictionary<int, GrowMissionVO>();

    public bool HasCanGetRewardMission
    {
        get { return RewardMissions.Count > 0; }
    }

    public override void Dispose(bool gc = false)
    {
        RewardMissions.Clear();
        UnfinishedMissions.Clear();
    }
}
