
/// <summary>
/// The goods that strengthen equipment: equipment itself, or refinement stones.
/// </summary>
public enum GoodsType
{
    EQUIP = 1,
    EquipRfinementStone = 2,
}
