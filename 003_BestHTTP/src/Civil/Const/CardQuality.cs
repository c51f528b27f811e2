
namespace Civil.Const
{
    /// <summary>
    /// A card's rarity, in the steps of <see cref="GameQuality"/>: C is the third.
    /// </summary>
    public enum CardQuality : byte
    {
        RARE_TYPE_C = 3,
    }
}
