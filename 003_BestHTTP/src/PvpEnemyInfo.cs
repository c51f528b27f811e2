/// <summary>
/// The PvP opponent the battle reports, kept by the scene data.
/// </summary>
public class PvpEnemyInfo
{
}
