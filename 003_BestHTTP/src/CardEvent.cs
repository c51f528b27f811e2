/// <summary>
/// Implicit values from zero in declaration order.
/// </summary>
public enum CardEvent
{
	ce_add_troop,
	ce_delete_troop,
	ce_select_card,
	ce_cancel_card,
	ce_use_card,
	ce_sort_card,
    ce_set_area,
	ce_use_card_ok,
    ce_add_card,
    ce_reset_card,
    ce_update_red_dot,
	ADD_CARD,
	ESTABLISH_HIS_REF,
	SELECT_CARD,
	SEND_CARD_REQ,
	SORT_CARD,
	USE_CARD_OK,
	USE_CARD_REQ,
	// a card sent to the server, under the guide's name
	USED_CARD_OK = USE_CARD_OK,
}
