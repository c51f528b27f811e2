/*
 * Holds one exploration sweep round's rewards and, in a second instance, their running totals
 * across rounds. SetData sorts each reward into goods or cards and merges it into the total
 * object, which needs InitTotal before the first call. The card and goods item classes read star,
 * quality and item data from lookups and offer Clone, so the totals stay separate from per-round
 * entries.
 */
using System.Collections.Generic;
using UnityEngine;
using Civil.Data.Card;

//扫荡UI数据类
public class DiscoverySweepVo
{
    public int index;//挂机
    public int exp;
    public int gold;
    public int diamond;
    public int meritoriousCoin;//功勋币
    public int gangCoin;//帮贡
    public int strategosModelId;//统领
    public int strategosExp;
    public List<CardVO> cards = new List<CardVO>();
    public List<ItemVo> list = new List<ItemVo>();
    public Dictionary<int, SweepsCardItemVo> TotalCardItemVos;
    public Dictionary<int, SweepsGoodItemVo> TotalGoodItemVos;
    public List<SweepsCardItemVo> CardList = new List<SweepsCardItemVo>();
    public List<SweepsGoodItemVo> GoodList = new List<SweepsGoodItemVo>();

    /// <summary>
    /// InitTotal must have run on totalVo; the totals are shared by every round that is passed the
    /// same totalVo.
    /// </summary>
    public void SetData(ExploreList value, DiscoverySweepVo totalVo)
    {
        CardList.Clear();
        GoodList.Clear();

        SweepsCardItemVo cardVo;
        SweepsGoodItemVo goodVo;
        for (int i = 0; i < value.rewardList.Length; i++)
        {
            var c = value.rewardList[i];
            int b = -1;
            // Type 5 becomes a card, types 1 to 4 and 6 to 8 become goods, and other types are
            // skipped.
            switch (c.type)
            {
                case 1: b = 0; break;
                case 2: b = 0; break;
                case 3: b = 0; break;
                case 4: b = 0; break;
                case 5: b = 1; break;
                case 6: b = 0; break;
                case 7: b = 0; break;
                case 8: b = 0; break;
            }
            if (b == -1)
                continue;
            switch (b)
            {
                case 0:
                    goodVo = new SweepsGoodItemVo();
                    goodVo.SetData(c);
                    GoodList.Add(goodVo);
                    // Goods are summed per model id across rounds, so 4 and then 6 of the same
                    // item total 10; the stored clone keeps the round's own entry unchanged.
                    if (totalVo.TotalGoodItemVos.ContainsKey(goodVo.GoodModelId))
                    {
                        totalVo.TotalGoodItemVos[goodVo.GoodModelId].GoodNum += goodVo.GoodNum;
                    }
                    else
                    {
                        totalVo.TotalGoodItemVos.Add(goodVo.GoodModelId, goodVo.Clone());
                    }
                    break;

                case 1:
                    cardVo = new SweepsCardItemVo();
                    cardVo.SetData(c);
                    CardList.Add(cardVo);
                    // A card model is recorded once; repeats add nothing to the total.
                    if (!totalVo.TotalCardItemVos.ContainsKey(cardVo.CardModelId))
                    {
                        totalVo.TotalCardItemVos.Add(cardVo.CardModelId, cardVo.Clone());
                    }
                    break;
            }
        }
    }
    public void InitTotal()
    {
        TotalCardItemVos = new Dictionary<int, SweepsCardItemVo>();
        TotalGoodItemVos = new Dictionary<int, SweepsGoodItemVo>();
    }
    /// <summary>
    /// After Dispose, CardList and GoodList are null, so calling SetData on this object throws.
    /// </summary>
    public void Dispose()
    {
        if (TotalCardItemVos != null)
        {
            TotalCardItemVos.Clear();
            TotalCardItemVos = null;
        }
        if (TotalGoodItemVos != null)
        {
            TotalGoodItemVos.Clear();
            TotalGoodItemVos = null;
        }
        CardList.Clear();
        CardList = null;
        GoodList.Clear();
        GoodList = null;
    }
    /// <summary>
    /// InitTotal must have run first; this empties only the totals and leaves this round's lists.
    /// </summary>
    public void Clear()
    {
        TotalCardItemVos.Clear();
        TotalGoodItemVos.Clear();
    }

}


public class SweepsCardItemVo
{
    public int CardModelId;
    public int CardStar;
    public int CardQuality;

    /// <summary>
    /// There is no try/catch, so a failed skill lookup throws out of the SetData loop before the
    /// card is added.
    /// </summary>
    public void SetData(RewardList value)
    {
        var cardData = new CardVO();
        cardData.CardModelId = value.id;
        cardData.FixedData = Civil.Data.Skill.SkillDataManager.GetCardSkill(cardData.CardModelId);
        cardData.CardStar = (short)cardData.FixedData.Star;
        cardData.CardQuality = (byte)cardData.FixedData.QualityLevel;

        CardModelId = value.id;
        CardStar = (short)cardData.FixedData.Star;
        CardQuality = cardData.CardQuality;
    }
    public SweepsCardItemVo Clone()
    {
        return new SweepsCardItemVo() { CardModelId = CardModelId, CardQuality = CardQuality, CardStar = CardStar };
    }
}


public class SweepsGoodItemVo
{
    public int GoodModelId;
    public int GoodNum;
    public byte GoodQuality;
    public long GoodOverTime;

    public void SetData(RewardList value)
    {
        var goodData = GlobalData.ItemDataMng.GetItemData(value.id);
        // Writes the reward count onto the item data object that GetItemData returned.
        goodData.numb = value.count;

        GoodModelId = value.id;
        GoodNum = value.count;
        GoodQuality = (byte)goodData.quality;
    }
    public SweepsGoodItemVo Clone()
    {
        return new SweepsGoodItemVo() { GoodModelId = GoodModelId, GoodNum = GoodNum, GoodQuality = GoodQuality, GoodOverTime = GoodOverTime };
    }
}
