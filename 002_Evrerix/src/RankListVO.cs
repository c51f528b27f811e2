using System.Collections.Generic;

/// <summary>
/// A ranking list: its category, the player's place and the rows.
/// </summary>
public class RankListVO
{
    public int Category;
    public int ContValue;
    public int CurrRanking;
    public int GangCoinNum;
    public bool NeedUpdate;
    public List<RankSingleItemVO> RankList = new List<RankSingleItemVO>();
}
