using System.Collections.Generic;

/// <summary>
/// The player's items by item id, with each model's data from the item tables (item, item_equip).
/// </summary>
public class ItemDataManager : IDispose
{
    private readonly Dictionary<int, ItemVo> items = new Dictionary<int, ItemVo>();
    private readonly HashSet<int> newItemTypes = new HashSet<int>();

    /// <summary>An item vo of the model, filled from the item table (no player item: count 0).</summary>
    public ItemVo GetItemData(int modelId)
    {
        ItemVo vo = new ItemVo();
        vo.itemModelId = modelId;
        ItemData data = DATA.GetItemInFileById("item", modelId) as ItemData;
        if (data != null)
        {
            vo.name = data.name;
            vo.info = data.info;
            vo.icon = data.icon;
            vo.quality = data.quality;
            vo.type = data.type;
            vo.atlasType = data.altasType;
            vo.money_type = data.money_type;
            vo.sell_price = data.sell_price;
            vo.use = string.Equals(data.use, "True", System.StringComparison.OrdinalIgnoreCase);
            vo.sell = string.Equals(data.sell, "True", System.StringComparison.OrdinalIgnoreCase);
            vo.use_effect_num = data.use_effect_num;
            vo.use_effect_type = data.use_effect_type;
            vo.use_limit_level = data.use_limit_level;
        }
        vo.equipDesc = GetItemEquitById(modelId).GetStrDate("@");
        // equipment's slot (-1: no equipment); the strengthening exp an item gives is its use effect number
        Item_equipData equip = DATA.GetItemInFileById("item_equip", modelId) as Item_equipData;
        vo.EquipType = equip == null ? -1 : equip.type;
        vo.EquipExp = vo.use_effect_num;
        return vo;
    }

    /// <summary>Adds or replaces one of the player's items, marking its kind as new.</summary>
    public void Add(ItemVo item)
    {
        items[item.itemId] = item;
        newItemTypes.Add(item.type);
    }

    public void Remove(int itemId)
    {
        items.Remove(itemId);
    }

    public ItemVo GetItemById(int itemId)
    {
        ItemVo vo;
        return items.TryGetValue(itemId, out vo) ? vo : null;
    }

    public ItemVo getItemByModelId(int modelId)
    {
        foreach (ItemVo vo in items.Values)
            if (vo.itemModelId == modelId)
                return vo;
        return null;
    }

    public string getItemNameByModelId(int modelId)
    {
        return GetItemData(modelId).name;
    }

    /// <summary>How many of the model the player has, over all his items of it.</summary>
    public int GetItemNumByModelId(int modelId)
    {
        int n = 0;
        foreach (ItemVo vo in items.Values)
            if (vo.itemModelId == modelId)
                n += vo.numb;
        return n;
    }

    /// <summary>The player's items of a kind (type -1: all, as the bag's "all" tab asks), in item id order.</summary>
    public List<ItemVo> GetItems(int type)
    {
        return ItemsWhere(vo => type == -1 || vo.type == type);
    }

    /// <summary>The player's items of any of the kinds, by item id.</summary>
    public List<ItemVo> GetItems(List<int> types)
    {
        return ItemsWhere(vo => types.Contains(vo.type));
    }

    private List<ItemVo> ItemsWhere(System.Predicate<ItemVo> match)
    {
        List<ItemVo> list = new List<ItemVo>();
        foreach (ItemVo vo in items.Values)
            if (match(vo))
                list.Add(vo);
        list.Sort((a, b) => a.itemId.CompareTo(b.itemId));
        return list;
    }

    /// <summary>The player's items of either kind (the strengthening items and the equipment).</summary>
    public List<ItemVo> GetItems(int type, int otherType)
    {
        return ItemsWhere(vo => vo.type == type || vo.type == otherType);
    }

    /// <summary>Whether items of the kind came since the bag last showed it (kind -1: any, asked by the main screen);
    /// asking for a kind clears it.</summary>
    public bool GetItemTip(int type)
    {
        if (type == -1)
            return newItemTypes.Count > 0;
        return newItemTypes.Remove(type);
    }

    /// <summary>The equipment data of an item model; an item that is no equipment has none (no attributes).</summary>
    public ItemEquitVo GetItemEquitById(int modelId)
    {
        Item_equipData data = DATA.GetItemInFileById("item_equip", modelId) as Item_equipData;
        return new ItemEquitVo(data ?? new Item_equipData { id = modelId });
    }

    /// <summary>The player's item worn in a strategos equipment slot (item id), or null.</summary>
    public ItemVo GetStrategosEquipItemVo(int itemId)
    {
        return GetItemById(itemId);
    }

    /// <summary>Marks the items worn by the strategos as his, and the rest as free.</summary>
    public void SetStrategosEquipState(Civil.Data.Strategos.StrategosItemVO strategos)
    {
        foreach (ItemVo vo in items.Values)
        {
            bool worn = strategos != null && strategos.StrategosEquips.Exists(e => e.itemModelId == vo.itemModelId);
            if (worn)
                vo.EquipStrategosId = strategos.StrategosId;
            else if (strategos != null && vo.EquipStrategosId == strategos.StrategosId)
                vo.EquipStrategosId = 0;
        }
    }

    public override void Dispose(bool gc = false)
    {
        items.Clear();
        newItemTypes.Clear();
    }
}
