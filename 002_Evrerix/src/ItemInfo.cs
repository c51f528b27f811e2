/// <summary>
/// Item kinds as the item table's type column numbers them, for the reward displays.
/// </summary>
public class ItemInfo
{
    /// <summary>The item table's type of each kind, in the numbering of <see cref="ItemType"/>.</summary>
    public static class ItemType1
    {
        public const int armBox = (int)ItemType.equip;
        public const int decorate = (int)ItemType.strengthen_equip;
        public const int card_debris = (int)ItemType.card_soul;
        public const int skill_debris = (int)ItemType.card_equip_piece;
        public const int equip_debris = (int)ItemType.T_ARMS_PIECE;
        public const int law_stone = (int)ItemType.matrixstone;
    }
}
