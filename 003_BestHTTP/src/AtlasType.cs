/// <summary>
/// Implicit values start at zero, with General as zero.
/// </summary>
public enum AtlasType
{
    General,
    GeneralSkill,
    Card,
    TroopSkill,
    MagicCard,
    FarmLand
}
