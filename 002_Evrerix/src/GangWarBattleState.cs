
/// <summary>
/// Whether a gang war point is in battle, or its battle is over.
/// </summary>
public enum GangWarBattleState
{
    Zhandou,
    ZhandouJieShu,
}
