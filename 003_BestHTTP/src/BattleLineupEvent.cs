/// <summary>
/// Three lineup event identifiers, numbered 0 to 2 in declared order.
/// </summary>
public enum BattleLineupEvent
{
	se_selected_strategos,
    be_card_drag,
	LineupStrategosChange,
}
