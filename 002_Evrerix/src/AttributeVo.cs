using System.Collections.Generic;

/// <summary>
/// A set of attributes by key (AttrEnums). SetData reads a table's attribute text: entries "key_value" or
/// "key_value_part" (part an AttrValueEnum key, base where left out), separated by commas. An attribute id
/// (1 up) stands for the keys in AttrEnums' order: hp, atk, as, ms, sd, crit, dg, bk, cthm, bkhm, drpt, legAtk,
/// legDef, homeHp.
/// </summary>
public class AttributeVo
{
    private readonly Dictionary<string, AttributeValueVo> values = new Dictionary<string, AttributeValueVo>();

    public static string KeyOfId(int id)
    {
        string[] keys = { AttrEnums.HP, AttrEnums.ATK, AttrEnums.AS, AttrEnums.MS, AttrEnums.SD, AttrEnums.CRIT, AttrEnums.DG,
            AttrEnums.BK, AttrEnums.CTHM, AttrEnums.BKHM, AttrEnums.DRPT, AttrEnums.LEGATK, AttrEnums.LEGDEF, AttrEnums.HOMEHP };
        return id >= 1 && id <= keys.Length ? keys[id - 1] : id.ToString();
    }

    /// <summary>The attribute's value, made empty the first time it is asked for.</summary>
    public AttributeValueVo GetAttributeValueVo(string key)
    {
        AttributeValueVo v;
        if (!values.TryGetValue(key, out v))
            values[key] = v = new AttributeValueVo();
        return v;
    }

    public AttributeValueVo GetAttributeValueVo(int id)
    {
        return GetAttributeValueVo(KeyOfId(id));
    }

    /// <summary>The keys that have a value, in the order they were set.</summary>
    public IEnumerable<string> Keys
    {
        get { return values.Keys; }
    }

    public void SetData(string attributes)
    {
        values.Clear();
        if (string.IsNullOrEmpty(attributes))
            return;
        foreach (string entry in attributes.Split(','))
        {
            string[] p = entry.Trim().Split('_');
            float value;
            if (p.Length < 2 || !float.TryParse(p[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                continue;
            GetAttributeValueVo(p[0]).SetValue(p.Length > 2 ? p[2] : AttrValueEnum.BASE, value);
        }
    }
}
