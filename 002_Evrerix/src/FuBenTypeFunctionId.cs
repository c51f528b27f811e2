using Civil.Data;

/// <summary>
/// The function of each dungeon collection entry: the same ids as EFunctions.
/// </summary>
public enum FuBenTypeFunctionId
{
    Colosseum = (int)EFunctions.Colosseum,
    Deadman = (int)EFunctions.Deadman,
    DiamondWar = (int)EFunctions.DiamondWar,
    EgyptMap = (int)EFunctions.EgyptMap,
    Escort = (int)EFunctions.Escort,
    Maze = 1000,
    Store = (int)EFunctions.Store,
    VipShop = (int)EFunctions.VipShop,
}
