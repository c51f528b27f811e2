
/// <summary>
/// A dungeon collection entry's state from the server: counts and cooldown.
/// </summary>
public class FuBenItem
{
    public int cdTime;
    public int fuBenId;
    public int leftCount;
    public int maxCount;
}
