
/// <summary>
/// The events of the task guide, broadcast through Messenger by name.
/// </summary>
public enum TaskGuideEvent
{
    TASK_CONFIRM_RECOMMEND_CARDLARGE_ACTION,
}
