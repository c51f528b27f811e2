
/// <summary>
/// The kinds of entry in the dungeon collection: a battle, or a shop.
/// </summary>
public enum FuBenType
{
    Battle,
    Store,
}
