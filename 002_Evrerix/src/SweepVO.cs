using System.Collections.Generic;

/// <summary>
/// The rewards of one sweep: resources, cards and items.
/// </summary>
public class SweepVO
{
    public List<Civil.Data.Card.CardVO> cards = new List<Civil.Data.Card.CardVO>();
    public int diamond;
    public int exp;
    public int gold;
    public int index;
    public List<ItemVo> list = new List<ItemVo>();
    public int meritoriousCoin;
    public int strategosExp;
}
