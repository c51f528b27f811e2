
/// <summary>
/// Troop kinds, as the troop table numbers them.
/// </summary>
public static class TroopType
{
    public const int NONE = 0;
    public const int FOOT = 1;
    public const int SHOOTER = 2;
    public const int HOSre = 3;
    public const int SIEGE = 4;
    public const int ANIMAL = 5;
    public const int WALL = 6;
    public const int KEEP = 7;
    public const int GRANARY = 8;
    public const int MANAGMENT = 9;
    public const int SHADE = 10;
    public const int Count = 11;
}
