using System.Collections.Generic;

/// <summary>
/// The law stones: their rows (table law_stone_attr) by model, and the player's matrix of runes, each with its
/// equipment slots. The stone module's rules are rows of the common table, as its other values are (2064001, the
/// powder's rate; 2064002, the powder's long-press rate): composing a rune type's stones to a level follows row ComposeRuleBase + type x 10 + level, "the
/// rate each stone adds, the highest rate[, the consume id it costs]" (no row: no rate, no cost); the matrix's slots
/// open at the player levels of row SlotOpenLevels, "slot 0's level, slot 1's, ..." (a slot past the list is open).
/// </summary>
public class StoneDataManager : IDispose
{
    public const int ComposeRuleBase = 2064100;
    public const int SlotOpenLevels = 2064003;
    public const int SlotsPerRune = 6;

    public Dictionary<int, Law_stone_attrData> attrDic = new Dictionary<int, Law_stone_attrData>();
    private listRune[] runes = new listRune[0];

    public override void Initialize()
    {
        attrDic.Clear();
        Dictionary<int, object> table = DATA.GetItemsByFilename("law_stone_attr") as Dictionary<int, object>;
        foreach (KeyValuePair<int, object> row in table)
            attrDic[row.Key] = (Law_stone_attrData)row.Value;
    }

    public Law_stone_attrData GetData(int modelId)
    {
        Law_stone_attrData data;
        return attrDic.TryGetValue(modelId, out data) ? data : null;
    }

    /// <summary>The common row's rule of composing a rune type's stones to a level (no row: empty).</summary>
    private static string[] ComposeRule(int type, int level)
    {
        return CommonValue.GetValueList(ComposeRuleBase + type * 10 + level);
    }

    /// <summary>The rate num stones give when composed to that level.</summary>
    public float GetPercent(int type, int level, int num)
    {
        string[] rule = ComposeRule(type, level);
        return rule.Length > 0 ? num * float.Parse(rule[0]) : 0;
    }

    /// <summary>The highest rate of composing stones of that level (to the next).</summary>
    public float GetMaxPercent(int type, int level, int num)
    {
        string[] rule = ComposeRule(type, level + 1);
        return rule.Length > 1 ? float.Parse(rule[1]) : 0;
    }

    /// <summary>The consume id of composing to that level, or -1 where composing costs nothing.</summary>
    public int GetConsumeId(int level, int type)
    {
        string[] rule = ComposeRule(type, level);
        return rule.Length > 2 ? int.Parse(rule[2]) : -1;
    }

    /// <summary>The player level that opens the slot, or -1 where it is open from the start.</summary>
    public int OpenLevel(int index)
    {
        string[] levels = CommonValue.GetValueList(SlotOpenLevels);
        return index < levels.Length ? int.Parse(levels[index]) : -1;
    }

    /// <summary>The player's runes as the server last sent them.</summary>
    public listRune[] GetMainInfo()
    {
        return runes;
    }

    public void SetMainInfo(listRune[] list)
    {
        runes = list ?? new listRune[0];
    }

    /// <summary>Puts the stone into a rune's slot (runes counted from 1).</summary>
    public void PutIn(byte rune, byte index, int modelId)
    {
        listEquip slot = Slot(rune, index);
        if (slot != null)
            slot.itemId = modelId;
    }

    public void GetOut(byte rune, byte index)
    {
        listEquip slot = Slot(rune, index);
        if (slot != null)
            slot.itemId = 0;
    }

    private listEquip Slot(byte rune, byte index)
    {
        foreach (listRune r in runes)
        {
            if (r.runeType != rune)
                continue;
            if (r.equipList == null || r.equipList.Length < SlotsPerRune)
            {
                listEquip[] slots = new listEquip[SlotsPerRune];
                for (int i = 0; i < slots.Length; i++)
                    slots[i] = r.equipList != null && i < r.equipList.Length ? r.equipList[i] : new listEquip();
                r.equipList = slots;
            }
            return index < r.equipList.Length ? r.equipList[index] : null;
        }
        return null;
    }

    public override void Dispose(bool gc = false)
    {
        runes = new listRune[0];
    }
}
