
/// <summary>
/// An enemy of a cruciata fort, as its tip shows it.
/// </summary>
public class CruciataEnemyData
{
    public int iconId;
    public string info;
    public string name;
    public int quality;
    public int star;
}
