
/// <summary>
/// A goods entry of the VIP shop: its cost and output.
/// </summary>
public class VipShop
{
    public int consume_id;
    public int output_id;
}
