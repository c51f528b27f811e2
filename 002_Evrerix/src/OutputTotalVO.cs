using System.Collections.Generic;

/// <summary>
/// What a battle or a reward gave in total: resources, new cards and new items.
/// </summary>
public class OutputTotalVO
{
    public int Debris;
    public int Diamond;
    public int Exp;
    public int GangCoin;
    public int Gold;
    public int Ration;
    public int Source;
    public List<Civil.Data.Card.CardVO> newCardList = new List<Civil.Data.Card.CardVO>();
    public List<ItemVo> newItemList = new List<ItemVo>();

    /// <summary>The conquest fight's result as the server sent it.</summary>
    public C2006_GC_PVP_FINISH PvpFinish;

    public void SetData(C2006_GC_PVP_FINISH finish)
    {
        PvpFinish = finish;
    }

    public void Clear()
    {
        Debris = Diamond = Exp = GangCoin = Gold = Ration = Source = 0;
        newCardList.Clear();
        newItemList.Clear();
        PvpFinish = null;
    }
}
