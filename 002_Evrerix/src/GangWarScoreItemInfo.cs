
/// <summary>
/// A row of the gang war ranking: a player or a gang rank record, and which it is.
/// </summary>
public class GangWarScoreItemInfo
{
    public object info;
    public int type;
}
