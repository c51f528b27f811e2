
/// <summary>
/// Goods of a store: the store table row, and whether they were bought.
/// </summary>
public class StoreItemVO
{
    public Store_goodsData BaseData;
    public int goodsId;
    public int isBuy;
}
