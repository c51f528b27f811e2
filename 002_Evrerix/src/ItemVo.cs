using System.Collections.Generic;

/// <summary>
/// An item of the player: its model's data from the item tables, and its own id, count and equipment state.
/// </summary>
public class ItemVo
{
    public int pos;
    public int AttType;
    public float AttValue;
    public Dictionary<int, int> AttrDic = new Dictionary<int, int>();
    public int EquipExp;
    public int EquipStrategosId;
    public int EquipType;
    public bool IsSuit;
    public int Power;
    public int atlasType;
    public string equipDesc;
    public int equipLevel;
    public int icon;
    public string info;
    public int itemId;
    public int itemModelId;
    public int money_type;
    public string name;
    public int numb;
    public int quality;
    public bool sell;
    public int sell_price;
    public int type;
    public bool use;
    public int use_effect_num;
    public int use_effect_type;
    public int use_limit_level;
}
