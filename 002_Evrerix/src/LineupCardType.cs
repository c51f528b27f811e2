
/// <summary>
/// The groups of cards in a battle lineup.
/// </summary>
public enum LineupCardType
{
    TROOP,
    SKILL,
    MERCENARY,
}
