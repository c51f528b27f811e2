
/// <summary>
/// A city of the big sail: where it lies, its state and the player's score there.
/// </summary>
public class BigSailCityVO
{
    public int locId;
    public int state;
    public int score;
}
