
/// <summary>
/// Fixed ids the game checks against.
/// </summary>
public static class ConstGlobal
{
    /// <summary>The fight script of the battle against the tactician master.</summary>
    public const int TACTORMASTER_SCRPTID = 9001;
}
