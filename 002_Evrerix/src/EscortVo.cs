
/// <summary>
/// The escort system's settings: the battle model and the level it opens at.
/// </summary>
public class EscortVo
{
    public int escortBattleModelId;
    public int openLeve;
}
