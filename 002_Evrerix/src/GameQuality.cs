
/// <summary>
/// Item and card qualities, from none (0) to legend (5).
/// </summary>
public static class GameQuality
{
    public const byte EMPTY = 0;
    public const byte NORMAL = 1;
    public const byte UNIQUE = 2;
    public const byte SCARCE = 3;
    public const byte EPIC = 4;
    public const byte LEGEND = 5;
}
