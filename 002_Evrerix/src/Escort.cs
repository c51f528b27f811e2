
/// <summary>
/// An escort mission: the output it rewards.
/// </summary>
public class Escort
{
    public int outputId;
}
