/// <summary>
/// The result panel after a conquest or normal battle; it shows and closes as the simple result does.
/// </summary>
public class ConquestResultControl : SimplyResult
{
}
