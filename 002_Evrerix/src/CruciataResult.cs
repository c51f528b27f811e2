/// <summary>
/// The result panel after a cruciata (crusade) fight; it shows and closes as the simple result does.
/// </summary>
public class CruciataResult : SimplyResult
{
}
