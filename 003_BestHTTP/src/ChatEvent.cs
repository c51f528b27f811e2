/// <summary>
/// Chat event identifiers with implicit values from zero in declaration order; new events belong at
/// the end.
/// </summary>
public enum ChatEvent 
{
	chat_friend_click,
	chat_friend_select,
	chat_name_click,
	chat_update_msg_list,
	chat_update_world_list,
	chat_update_country_list,
	chat_update_private_list,
	chat_update_system_list,
	chat_update_player_info,
	chat_open_url_by_playerid,
	chat_open_channel,
	chat_update_cryptolalia_Record,
	chat_broadcast_dispose_timely,
	chat_goto_embattle,
	chat_new_brocast,
	chat_new_system_msg,
	ACTION_URL_OPEN,
	ADD_TO_PRIVATE,
	NEW_CHAT_SYSTEMMSG,
	UpdateChatPanel,
	UpdateSystemTalkWindow,
	// a friend picked for a private chat, under the name the private chat takes
	SelectFriend = ADD_TO_PRIVATE,
}
