
/// <summary>
/// A fort of the cruciata map: its place, state, stars, cost, rewards and how often it was fought.
/// </summary>
public class FortData
{
    public int cost;
    public short fightCount;
    public int icon;
    public int id;
    public bool isDialog;
    public bool isShowStar;
    public string name;
    public int output;
    public int power;
    public int star;
    public FortState state;
    public int zoneId;
}
