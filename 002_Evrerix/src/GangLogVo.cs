
/// <summary>
/// A line of the gang log: the member's job and what happened.
/// </summary>
public class GangLogVo
{
    public int job;
    public string log;
}
