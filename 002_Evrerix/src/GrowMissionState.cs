
/// <summary>
/// The state of a growth mission.
/// </summary>
public enum GrowMissionState
{
    Doing,
    Finish,
}
