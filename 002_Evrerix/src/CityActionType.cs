
/// <summary>
/// What the player does at a city of the big map.
/// </summary>
public enum CityActionType
{
    GOTO_CITY,
    ENTER_CITY,
    FIGHT_CITY,
    BATTLE_CITY,
    SWEEP_CITY,
}
