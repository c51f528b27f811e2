
/// <summary>
/// The equipment data of an item model: its row of item_equip and its attributes.
/// </summary>
public class ItemEquitVo : IAttribute
{
    private readonly AttributeVo attributes = new AttributeVo();

    public ItemEquitVo(Item_equipData data)
    {
        Data = data;
        attributes.SetData(data.attributes);
    }

    public Item_equipData Data { get; private set; }

    /// <summary>The equipment's attributes as text, one "name +value" per line (or separated as given), the name localised from "attr_" + key.</summary>
    public string GetStrDate(string separator = null)
    {
        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
        foreach (string key in attributes.Keys)
            lines.Add(LS.Str("attr_" + key) + " +" + attributes.GetAttributeValueVo(key).GetTotalValue());
        return string.Join(separator ?? "\n", lines);
    }

    public AttributeValueVo GetAttrValue(string type)
    {
        return attributes.GetAttributeValueVo(type);
    }
}
