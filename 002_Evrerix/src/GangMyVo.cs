
/// <summary>
/// The player's gang, as the gang hall shows it.
/// </summary>
public class GangMyVo
{
    public string ChairmanName;
    public int GangCoin;
    public string Notice;
    public int Job;
    public bool HasApply;
    public int CurrentNum;
    public int IconId;
    public int Level;
    public int MaxNum;
    public string Name;
    public int TotalContribute;
}
