
/// <summary>
/// The goods that strengthen equipment: equipment itself, or refinement stones; the item types the strengthen window
/// takes from the bag (GetItems(10, 7), type 10 always usable).
/// </summary>
public enum GoodsType
{
    EQUIP = 7,
    EquipRfinementStone = 10,
}
