/// <summary>
/// City event identifiers with implicit values from zero in declaration order; the blank lines add
/// no values.
/// </summary>
public enum CitySystemModuleEvent
{
	/// <summary>
	/// Server-reply names and UI names share one sequence, so inserting anything here shifts every
	/// later value down to cse_goto_last_owned_city_inner.
	/// </summary>
	GC_GET_CITY,
	GC_EXPLORE,
	GC_UPDATE_CITY_INFO,
	GC_UPDATE_CITY_DUN_STAR,
	cse_show_sweep_panel,
	cse_show_fight_panel,
	cse_hide_some_panel,
	sce_show_next_item,
	cse_hide_all_panel,
	cse_show_inner_city_panel,
	GC_CITY_DUNGEON_RESULT,
	GC_CITY_SWEEP,
	cse_goto_city,
	cse_change_current_city,
    cse_open_citywar,
	cse_pass_the_city,
	cse_move_to_city_directly,
    case_box_city_init,
    case_box_onClick,
    cse_goto_the_city_inner,
    cse_goto_the_city_panel,

	GC_GET_REVENUES,
    GC_PUSH_ADD_REVENUE,

    cse_GC_GIVE_UP_CITY,

    cse_update_main_salary,

    GC_GET_EMBATTLE_INFO,
    GC_EMBATTLE,

    GC_FIGHT_CONSUME_BUY,

    cse_goto_last_owned_city_inner,
	CG_CITY_REVENUE,
	CG_CITY_REVENUES,
	FIGHT_CONSUME_BUY,
	GC_CITY_MODIFY,
	GetCurCityPosition,
	HideAllPanel,
	ON_CLOSE_CITY_FIGHT,
	ON_CLOSE_CITY_SYSTEM,
	ON_MOVE_TO_CITY_DIRECTLY,
	OnChangeCurrentCity,
	OnGotoCity,
	OnMoveToLastOwnedCityAndOpen,
	OnMoveToTheCity,
	OnMoveToTheCityPanel,
	OnOpenCitywar,
	OnShowCityPanel,
	OnShowFightPanel,
	OnShowInnerCityPanel,
	RESULT_FAIL,
	SWEEP_CALL,
	ShowChildPanel,
	ShowCityPanel,
	WINDOW_OPEN_NEARPOWER_CITYPANEL,
	// the city popup's, its fight buttons' and the walking role's events, under the names the city map takes
	CITY_ROLE_MOVE_OVER = OnChangeCurrentCity,
	CitySystem_CityRelation = OnOpenCitywar,
	CitySystem_EnterCity = OnShowInnerCityPanel,
	CitySystem_Fight = OnShowFightPanel,
	ON_CITY_FIGHT_CLICK = OnShowFightPanel,
	CitySystem_OpenCityMap = OnGotoCity,
	// a sweep's row shown: the result window adds the next
	SHOW_PARENT_PANEL = SWEEP_CALL,
	// a salary's city chosen: the map goes there
	CityWarCityGoto = OnMoveToTheCity,
}
