/// <summary>
/// Thirty-five conquest event identifiers, numbered 0 to 34 with no explicit values. Near-duplicate
/// names are still distinct values: conq_start_match is 0 and con_start_match is 10, while
/// conq_cancel_match is 5 and CANCEL_MATCH is 21, so a handler for one doesn't catch the other.
/// </summary>
public enum ConquestEvent
{
	conq_start_match,
	conq_update_gold,
	conq_update_diamond,
	se_selected_strategos_item,
	conq_update_strategos_list,
	conq_cancel_match,
	conq_cancel_matchSuccess,
	conq_show_bigmap,
	conq_hide_bigmap,
	conq_match_success,
	con_start_match,
	con_cross_server_rankList,
	con_receive_wood_treasure,
	con_receive_con_win_treasure,
	con_receive_gold_treasure,
	con_receive_countdown_treasure,
	con_conquest_info,
	conq_conquest_timer_treasure,
	conq_push_wood_cd_timer,
	conq_push_win_cd_timer,
	con_GC_CONQUEST_STATE,
	CANCEL_MATCH,
	CONQUEST_RANK_LIST_UPDATE,
	CONQUEST_STR_ITEM_SELECT,
	PUSH_WIN_CD,
	PUSH_WOOD_CD,
	REFRESH_INFO_PANEL,
	REFRESH_VIEW,
	RESET_COUNT_DOWN,
	UPDATE_GENELOL_INFO,
	UPDATE_GLOD_TREASURE,
	UPDATE_GOLD_DIAMOND_POWER,
	UPDATE_TIMER_TREASURE,
	UPDATE_WIN_TREASURE,
	UPDATE_WOOD_TREASURE,
}
