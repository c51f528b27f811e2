
/// <summary>
/// The kind of the last cruciata fight.
/// </summary>
public class CruciataResult
{
    public int FightType;
}
