
/// <summary>
/// The cost of refreshing the VIP shop.
/// </summary>
public class VipShopRefersh
{
    public int consume_id;
}
