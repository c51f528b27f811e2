using System.Collections.Generic;

/// <summary>
/// Where each item can be got, from the output_goto table (a row's item_id is the item it serves; its target_id is the place's target).
/// </summary>
public class OutputGoToManager : IDispose
{
    private Dictionary<int, OutputGoToVo> byItem;

    /// <summary>The places the item can be got at, or null when there are none.</summary>
    public OutputGoToVo GetDataByItemId(int itemId)
    {
        if (byItem == null)
        {
            byItem = new Dictionary<int, OutputGoToVo>();
            Dictionary<int, object> table = DATA.GetItemsByFilename("output_goto") as Dictionary<int, object>;
            foreach (object row in table.Values)
            {
                Output_gotoData data = (Output_gotoData)row;
                OutputGoToVo vo;
                if (!byItem.TryGetValue(data.item_id, out vo))
                    byItem[data.item_id] = vo = new OutputGoToVo();
                vo.Add(data);
            }
        }
        OutputGoToVo found;
        return byItem.TryGetValue(itemId, out found) ? found : null;
    }

    public override void Dispose(bool gc = false)
    {
        byItem = null;
    }
}
