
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

    public AttributeValueVo GetAttrValue(string type)
    {
        return attributes.GetAttributeValueVo(type);
    }
}
