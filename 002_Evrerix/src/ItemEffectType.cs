
/// <summary>
/// What using an item does, as the item table numbers it.
/// </summary>
public enum ItemEffectType
{
    UseType = 1,
    BoxType = 2,
    InMyBag = 3,
    AuctionType = 4,
}
