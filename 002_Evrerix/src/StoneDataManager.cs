using System.Collections.Generic;

/// <summary>
/// The law stones: their rows (table law_stone_attr) by model, and the player's matrix of runes, each with its
/// equipment slots. Composing rules: each stone put in adds PercentPerStone to the success rate, up to 100;
/// composing to a level costs the consume of id ComposeConsumeBase + level (none below level 2). Slot i of a rune
/// opens at player level SlotOpenLevel x (i + 1).
/// </summary>
public class StoneDataManager : IDispose
{
    public const int PercentPerStone = 20;
    public const int ComposeConsumeBase = 2064100;
    public const int SlotOpenLevel = 10;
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

    public float GetPercent(int type, int level, int num)
    {
        return System.Math.Min(100, num * PercentPerStone);
    }

    public float GetMaxPercent(int type, int level, int num)
    {
        return 100;
    }

    /// <summary>The consume id of composing to that level, or -1 where composing costs nothing.</summary>
    public int GetConsumeId(int level, int type)
    {
        return level < 2 ? -1 : ComposeConsumeBase + level;
    }

    public int OpenLevel(int index)
    {
        return SlotOpenLevel * (index + 1);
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
