
/// <summary>
/// Whether the gang war is being fought, or is over: the server's war states 2 and 3.
/// </summary>
public enum GangWarBattleState
{
    Zhandou = 2,
    ZhandouJieShu = 3,
}
