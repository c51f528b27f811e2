
/// <summary>
/// A row of a ranking list.
/// </summary>
public class RankSingleItemVO
{
    public int DanGrading;
    public int Icon;
    public long PlayerId;
    public string PlayerName;
    public int Ranking;
    public int Score;
    public byte Status;
    public int Type;
}
