
/// <summary>
/// The treasure chests of the conquest, by the item model of the chest (its name, how to open it and its output).
/// </summary>
public class TreasureDataManager : IDispose
{
    public TreasureItemVo GetTreasureById(int id)
    {
        ItemData item = DATA.GetItemInFileById("item", id) as ItemData;
        if (item == null)
            return null;
        TreasureItemVo vo = new TreasureItemVo();
        vo.treasureName = item.name;
        vo.treasureOpenTips = item.info;
        vo.treasureOutPutId = item.use_effect_num;
        return vo;
    }
}
