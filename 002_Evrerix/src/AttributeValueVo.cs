using System.Collections.Generic;

/// <summary>
/// One attribute's value in parts (AttrValueEnum): total = (base x (1 + basePt%) + add) x (1 + addPt% + pt%),
/// unless a fixed total was set (SetTotalValue), which then stands.
/// </summary>
public class AttributeValueVo
{
    private readonly Dictionary<string, float> parts = new Dictionary<string, float>();
    private float? fixedTotal;

    public float GetValue(string part)
    {
        float v;
        return parts.TryGetValue(part, out v) ? v : 0;
    }

    public void SetValue(string part, float value)
    {
        parts[part] = value;
    }

    public float TotalAttrValue
    {
        get { return GetTotalValue(); }
        set { fixedTotal = value; }
    }

    public float GetTotalValue()
    {
        if (fixedTotal.HasValue)
            return fixedTotal.Value;
        float baseValue = GetValue(AttrValueEnum.BASE) * (1 + GetValue(AttrValueEnum.BASEPT) / 100f) + GetValue(AttrValueEnum.ADD);
        return baseValue * (1 + (GetValue(AttrValueEnum.ADDPT) + GetValue(AttrValueEnum.PT)) / 100f);
    }

    /// <summary>Adds the other value's parts (and its fixed total, if any) to this one.</summary>
    public void AddAttrValueVo(AttributeValueVo other)
    {
        if (other == null)
            return;
        foreach (KeyValuePair<string, float> p in other.parts)
            parts[p.Key] = GetValue(p.Key) + p.Value;
        if (other.fixedTotal.HasValue)
            parts[AttrValueEnum.ADD] = GetValue(AttrValueEnum.ADD) + other.fixedTotal.Value;
    }

    public void Clear()
    {
        parts.Clear();
        fixedTotal = null;
    }

    public float GetTotalAttrValue(AttributeValueVo value)
    {
        return value == null ? 0 : value.GetTotalValue();
    }

    public void SetTotalValue(AttributeValueVo value, int total)
    {
        if (value != null)
            value.TotalAttrValue = total;
    }
}
