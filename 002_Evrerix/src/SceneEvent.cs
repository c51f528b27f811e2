
/// <summary>
/// What GameController tells its scene listeners.
/// </summary>
public enum SceneEvent
{
    seExit,
    seDestory,
}
