
/// <summary>
/// A growth mission: its task row, its state, and whether its completion was shown.
/// </summary>
public class GrowMissionVO
{
    public TaskData StaticData;
    public GrowMissionState State;
    public bool FinishShow;
}
