/// <summary>
/// Seven area event identifiers, numbered 0 to 6 in declared order.
/// </summary>
public enum AreaEvent
{
	ae_open_card_area,
	ae_open_friend_area,
	ae_open_general_area,
    ae_close_area,
    ae_add_troop,
    ae_remove_troop,
	CANCEL_TO_USER_CARD,
}
