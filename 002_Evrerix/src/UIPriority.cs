
/// <summary>
/// The order in which UIPriorityManager runs queued UI actions: the lowest value first.
/// </summary>
public enum UIPriority
{
    CameraOrStep = 1,
    OpenCity,
    MissionDialogue,
    RoleLevelup,
    MissionReward,
    SweepReward,
    AchievementReward,
    RechargeGift,
}
