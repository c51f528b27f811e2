using System.Collections.Generic;

/// <summary>
/// The outputs (rewards) by id, and the totals the last battle and the last conquest gave. An output's entries
/// come from the output table rows of that output id.
/// </summary>
public class OutPutDataManager : IDispose
{
    public OutputTotalVO OutputTotal = new OutputTotalVO();
    public OutputTotalVO ConquestTotal = new OutputTotalVO();
    private readonly Dictionary<string, OutputDataVO> outputs = new Dictionary<string, OutputDataVO>();

    /// <summary>The entries of the output: those set for it, else its rows of the output table (none for an unknown id).</summary>
    public OutputDataVO GetNewOutPut(string outputId)
    {
        OutputDataVO vo;
        if (outputId != null && outputs.TryGetValue(outputId, out vo))
            return vo;
        vo = new OutputDataVO();
        int id;
        if (outputId == null || !int.TryParse(outputId, out id))
            return vo;
        foreach (object row in ((Dictionary<int, object>)DATA.GetItemsByFilename("output")).Values)
        {
            OutputData data = (OutputData)row;
            if (data.outputId != id)
                continue;
            vo.NewOwnLists.Add(new OutputDataBaseVO
            {
                Id = data.id, ItemType = (OutputType)data.type, Name = data.name, Number = data.number,
                Quality = (byte)data.quality, outputid = data.itemId,
            });
        }
        return vo;
    }

    /// <summary>Adds what the server's reward list gave to the totals the battle results and the reward summary show.</summary>
    public void AddRewards(RewardList[] rewards)
    {
        OutputTotalVO total = OutputTotal;
        foreach (RewardList reward in rewards ?? new RewardList[0])
        {
            switch ((RewardType)reward.type)
            {
                case RewardType.ITEM:
                    ItemVo item = GlobalData.ItemDataMng.GetItemData(reward.id);
                    item.numb = reward.count;
                    total.newItemList.Add(item);
                    break;
                case RewardType.GOLD:
                    total.Gold += reward.count;
                    break;
                case RewardType.DIAMOND:
                    total.Diamond += reward.count;
                    break;
                case RewardType.EXP:
                    total.Exp += reward.count;
                    break;
                case RewardType.CARD:
                    total.newCardList.Add(new Civil.Data.Card.CardVO { CardModelId = reward.id });
                    break;
                case RewardType.GANG_COIN:
                    total.GangCoin += reward.count;
                    break;
                case RewardType.Ration:
                    total.Ration += reward.count;
                    break;
                case RewardType.Debris:
                    total.Debris += reward.count;
                    break;
            }
        }
    }

    public void SetOutput(string outputId, OutputDataVO vo)
    {
        outputs[outputId] = vo;
    }

    public override void Dispose(bool gc = false)
    {
        outputs.Clear();
        OutputTotal = new OutputTotalVO();
        ConquestTotal = new OutputTotalVO();
    }
}
