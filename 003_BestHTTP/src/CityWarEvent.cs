/// <summary>
/// City war event identifiers with implicit values from zero in declaration order; new events
/// belong at the end.
/// </summary>
public enum CityWarEvent
{
	cwe_Select_Strategos,
	cwe_GC_GET_HOLD_STRATEGOS,
	cwe_GC_ATTACK_CITY,
	cwe_GC_SET_HOLD_STRATEGOS,
	cwe_GC_GET_CITY_SHOW,
	cwe_GC_CITY_PRAISE,
	cwe_GC_SET_CITY_NOTICE,
	cwe_Select_Card,
	cwe_Delete_Card,
	cwe_GC_PUSH_CITY_ATTACK,
	cwe_GC_PUSH_PRAISE,
	cwe_FIGHTING,
	cwe_CAPTURE,
	cwe_DRAG_CARD,
	cwe_GC_CITY_REVENUE,
	cwe_GC_CITY_ADD_DIAMOND,
	cwe_GC_UPDATE_REVENUE_TIME,
	cwe_GC_SET_CITY_ICON,
	cwe_GC_PUSH_CITY_ICON,
	cwe_Player_Icon,
	CG_CITY_PRAISE,
	CG_GET_CITY_SHOW,
	CITYWAR_CAPTURE_RES,
	CITYWAR_FIGHTING_STATUS_RES,
	CW_DELETE_LINEUP_CARD,
	CW_DRAG_CARD_IN_LINEUP,
	CW_HOLD_STRATEGOS_GET,
	CW_HOLD_STRATEGOS_SET,
	CW_SELCET_CARD,
	GC_CITY_ADD_DIAMOND,
	GC_CITY_REVENUE,
	GC_PUSH_CITY_ICON,
	GC_PUSH_PRAISE,
	GC_SET_CITY_ICON,
	GC_UPDATE_REVENUE_TIME,
	UPDATE_CASTLLE_FLAG,
	// a city taken in the city war: its banner changes on the map
	CHANGE_CITY_BANNER = CITYWAR_CAPTURE_RES,
	// a city's holder and lineup, for the siege window too
	SHOW_CITY_SIEGE_WINDOW = CW_HOLD_STRATEGOS_GET,
	// a card dragged in the defence lineup (the drag item's name for it)
	CG_REVENUE = CW_DRAG_CARD_IN_LINEUP,
}
