
/// <summary>
/// A slot of the VIP shop: its goods and whether they were bought.
/// </summary>
public class VipShopItem
{
    public int ItemId;
    public int index;
    public int state;
}
