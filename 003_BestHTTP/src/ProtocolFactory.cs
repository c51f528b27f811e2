/// <summary>
/// Maps an integer command key to a newly built message object of a matching type, returned as
/// Net.Package.ProtocolBase. The one static method is a flat switch. Each case label names one key
/// and constructs one concrete type with its parameterless constructor, and a key without a label
/// yields null. No field or state is kept, so calls can come in any order, and each call that
/// matches returns a new instance. In every case here, a key begins with the same four digits as
/// the C-prefix of the class it creates, and cases with the same prefix sit together.
/// </summary>
public class ProtocolFactory
{
	/// <summary>
	/// Returns a new object of the type registered for cmdKey, or null when no label matches. For
	/// example, 20166802 yields a C2016_GC_ACHIEVEMENT, while 20166803 has no label and falls past
	/// the switch to the final return null. Every case builds its object with new, so asking for
	/// the same key twice gives two distinct objects, and nothing is cached or reused here. The key
	/// is used exactly as passed: zero, negative and other unlisted values match no label and give
	/// null.
	/// </summary>
	public static Net.Package.ProtocolBase CreateProtocol(int cmdKey) 
	{
		// Case labels must be distinct constants, so the compiler rejects a repeated key. The
		// order in which cases are written does not affect which one is chosen, and every case
		// ends in return, so no case falls through to the next. To register a type, add one case
		// with its key. The type must convert implicitly to Net.Package.ProtocolBase and have an
		// accessible parameterless constructor, or the method will not compile.
		switch (cmdKey)
		{
			// The C2016 keys are 20166802, 20166804, 20166805 and 20166807, so 20166803 and
			// 20166806 fall through to null.
			case 20166802:
				return new C2016_GC_ACHIEVEMENT(); 

			case 20166804:
				return new C2016_GC_REPLACE_ACHIEVEMENT(); 

			case 20166805:
				return new C2016_GC_UPDATE_ACHIEVEMENT(); 

			case 20166807:
				return new C2016_GC_ACHIEVEMENT_NEW(); 

			// The C2050 group has every even key from 20501002 to 20501036, so an odd key in that
			// range, such as 20501003, gives null.
			case 20501002:
				return new C2050_GC_GET_OPEN_ACTIVITYS(); 

			case 20501004:
				return new C2050_GC_ACTIVITY_IS_OPEN(); 

			case 20501006:
				return new C2050_GC_GET_ACTIVITY_INFO(); 

			case 20501008:
				return new C2050_GC_GET_ACTIVITY_TASKS(); 

			case 20501010:
				return new C2050_GC_SUBMIT_ACTIVITY_TASK(); 

			case 20501012:
				return new C2050_GC_GET_BUY_INFO(); 

			case 20501014:
				return new C2050_GC_ACTIVITY_BUY_GOODS(); 

			case 20501016:
				return new C2050_GC_CONTINUOUS(); 

			case 20501018:
				return new C2050_GC_CONTINUOUS_RECEIVE(); 

			case 20501020:
				return new C2050_GC_PUSH_ACTIVITY_STATE(); 

			case 20501022:
				return new C2050_GC_CUMULATIVE(); 

			case 20501024:
				return new C2050_GC_CUMULATIVE_RECEIVE(); 

			// C2050_GC_FRIST_RECHARGE_CHECK and C2050_GC_FRIST_RECHARGE_RECEIVE are separate types
			// from the C2025 classes with the same suffixes further down. Each is reached only
			// through its own key, so a key from one group never yields a type from the other.
			case 20501026:
				return new C2050_GC_FRIST_RECHARGE_CHECK(); 

			case 20501028:
				return new C2050_GC_FRIST_RECHARGE_RECEIVE(); 

			case 20501030:
				return new C2050_GC_GET_RECHARGE_BACK_INFO(); 

			case 20501032:
				return new C2050_GC_GET_RECHARGE_BACK_REWARD(); 

			case 20501034:
				return new C2050_GC_LUCKY_DRAW_LIST(); 

			case 20501036:
				return new C2050_GC_LUCKY_DRAW(); 

			// The C2032 keys are irregular: 20323206 and 20323207 are adjacent, and 20323211 to
			// 20323213 run consecutively. Keys such as 20323208 and 20323210 have no case and
			// return null.
			case 20323202:
				return new C2032_GC_BATTLE_ACTIVITY_INFO(); 

			case 20323204:
				return new C2032_GC_BATTLE_ACTIVITY_RANKLIST(); 

			case 20323206:
				return new C2032_GC_REQUEST_START_BATTLE(); 

			case 20323207:
				return new C2032_GC_MASTER_BATTLE_RESULT(); 

			case 20323209:
				return new C2032_GC_TOWER_UPGRADE(); 

			case 20323211:
				return new C2032_GC_CHANGE_STRATEGOS(); 

			case 20323212:
				return new C2032_GC_ADD_MONERY_REWARD(); 

			case 20323213:
				return new C2032_GC_WAVE_END(); 

			case 20323215:
				return new C2032_GC_WAVE_BEGIN(); 

			case 20323216:
				return new C2032_GC_GZ_RESULT(); 

			// In the C2051 group, 20511004, 20511005 and 20511006 are consecutive, and 20511007
			// and 20511010 are missing, so those two give null.
			case 20511002:
				return new C2051_GC_CHANNEL(); 

			case 20511004:
				return new C2051_GC_CHANNEL_FIGHT(); 

			case 20511005:
				return new C2051_GC_CHANNEL_FIGHT_FINISH(); 

			case 20511006:
				return new C2051_GC_CHANNEL_FIGHT_RESULT(); 

			case 20511008:
				return new C2051_GC_CHANNEL_SWEEP(); 

			case 20511009:
				return new C2051_GC_CHANNEL_SWEEP_DETAIL(); 

			case 20511011:
				return new C2051_GC_CHANNEL_BUY(); 

			case 20511012:
				return new C2051_GC_CHANNEL_DATA(); 

			// The C2037 keys step by two from 20371002 to 20371008.
			case 20371002:
				return new C2037_GC_BM_GET_EVENT(); 

			case 20371004:
				return new C2037_GC_BM_GET_REWARD(); 

			case 20371006:
				return new C2037_GC_BM_GET_ALL_REWARD(); 

			case 20371008:
				return new C2037_GC_BM_PUSH_NEW_EVENT(); 

			// Only two C2041 keys exist, 20411002 and 20411004. Any other 2041-prefixed value
			// returns null.
			case 20411002:
				return new C2041_GC_BM_PUSH(); 

			case 20411004:
				return new C2041_GC_BM_SWAP(); 

			// The C2007 keys start at 20076031, not at the 1002 ending used by many groups, and
			// then step from 20076036 by two. 20076058 is skipped, so 20076056 is followed by
			// 20076060.
			case 20076031:
				return new C2007_GC_CARD_INFO(); 

			case 20076036:
				return new C2007_GC_ADD_CARD(); 

			case 20076038:
				return new C2007_GC_CARD_STAR_LEVEL(); 

			case 20076040:
				return new C2007_GC_CARD_ITEM_COMPOSE(); 

			case 20076042:
				return new C2007_GC_CARD_BEGINNER(); 

			case 20076044:
				return new C2007_GC_CARD_EQUIP(); 

			case 20076046:
				return new C2007_GC_CARD_FREE_DEAL(); 

			case 20076048:
				return new C2007_GC_CARD_DEAL(); 

			case 20076050:
				return new C2007_GC_CARD_CONVERT(); 

			case 20076052:
				return new C2007_GC_CARD_REMOVE_RED_DOT(); 

			case 20076054:
				return new C2007_GC_CARD_SWORD(); 

			case 20076056:
				return new C2007_GC_GET_STRATEGOS_ADD(); 

			case 20076060:
				return new C2007_GC_CARD_FAST_EQUIP(); 

			// The C2019 keys are 20191002 and 20191004 to 20191007, then 20191009, 20191013 and
			// 20191017. Values in those gaps, for example 20191011, return null.
			case 20191002:
				return new C2019_GC_CHAOS_SYSTEM_INFO(); 

			case 20191004:
				return new C2019_GC_REQUEST_FIGHT(); 

			case 20191005:
				return new C2019_GC_FINISH_SECTION(); 

			case 20191006:
				return new C2019_GC_FINISH_DUN(); 

			case 20191007:
				return new C2019_GC_RESULT(); 

			case 20191009:
				return new C2019_GC_SWEEP(); 

			case 20191013:
				return new C2019_GC_UPDATE_SWEEP(); 

			case 20191017:
				return new C2019_GC_CHAOS_CHEST(); 

			// The C2010 keys start at 20106306 and end at 20106314. 20106308, 20106311 and
			// 20106313 are not listed.
			case 20106306:
				return new C2010_GC_CHAT_SEND(); 

			case 20106307:
				return new C2010_GC_CHAT_PUSH(); 

			case 20106309:
				return new C2010_GC_CHAT_CRYPTOLALIA(); 

			case 20106310:
				return new C2010_GC_CHAT_SYSTEM_PUSH(); 

			case 20106312:
				return new C2010_GC_SEND_FAST_CHAT(); 

			case 20106314:
				return new C2010_GC_RESPONSE_FAST_CHAT(); 

			// C3036 is one of the largest groups and the only one here with a leading 3. Its keys
			// mostly step by two, but 30361006, 30361007 and 30361009 to 30361011 break the
			// pattern.
			case 30361002:
				return new C3036_GC_GET_CITY(); 

			case 30361004:
				return new C3036_GC_EXPLORE(); 

			case 30361006:
				return new C3036_GC_CITY_DUNGEON(); 

			case 30361007:
				return new C3036_GC_CITY_DUNGEON_RESULT(); 

			case 30361009:
				return new C3036_GC_CITY_SWEEP(); 

			case 30361010:
				return new C3036_GC_UPDATE_CITY_DUN_STAR(); 

			case 30361011:
				return new C3036_GC_UPDATE_CITY_INFO(); 

			// 30361012 has no case, so the step from 30361011 goes straight to 30361014.
			case 30361014:
				return new C3036_GC_EXPLORE_CITY(); 

			case 30361016:
				return new C3036_GC_MANY_EXPLORE_CITY(); 

			case 30361018:
				return new C3036_GC_GET_HOLD_STRATEGOS(); 

			case 30361020:
				return new C3036_GC_ATTACK_CITY(); 

			case 30361022:
				return new C3036_GC_SET_HOLD_STRATEGOS(); 

			case 30361024:
				return new C3036_GC_GET_CITY_SHOW(); 

			case 30361026:
				return new C3036_GC_CITY_PRAISE(); 

			case 30361028:
				return new C3036_GC_SET_CITY_NOTICE(); 

			case 30361030:
				return new C3036_GC_PUSH_CITY_STATE(); 

			case 30361032:
				return new C3036_GC_PUSH_CITY_ATTACK(); 

			case 30361034:
				return new C3036_GC_PUSH_PRAISE(); 

			case 30361036:
				return new C3036_GC_RECEIVE_CITY_CHEST(); 

			case 30361038:
				return new C3036_GC_SET_CITY_ICON(); 

			case 30361040:
				return new C3036_GC_CITY_REVENUE(); 

			case 30361042:
				return new C3036_GC_CITY_ADD_DIAMOND(); 

			case 30361044:
				return new C3036_GC_UPDATE_REVENUE_TIME(); 

			case 30361046:
				return new C3036_GC_PUSH_CITY_ICON(); 

			case 30361048:
				return new C3036_GC_GET_EXPLORE_INFO(); 

			// 30361050 is not listed. The step from 30361048 goes straight to 30361052, and a
			// request for 30361050 gives null.
			case 30361052:
				return new C3036_GC_GET_REVENUES(); 

			case 30361054:
				return new C3036_GC_PUSH_ADD_REVENUE(); 

			case 30361056:
				return new C3036_GC_GIVE_UP_CITY(); 

			case 30361058:
				return new C3036_GC_GET_EMBATTLE_INFO(); 

			case 30361060:
				return new C3036_GC_EMBATTLE(); 

			case 30361062:
				return new C3036_GC_FIGHT_CONSUME_BUY(); 

			// The C2030 group begins at the odd key 20301001, then uses 20301004 and 20301006.
			// 20301002 and 20301003 fall through.
			case 20301001:
				return new C2030_GC_CITY_SHOP(); 

			case 20301004:
				return new C2030_GC_CITY_SHOP_BUY_ITEM(); 

			case 20301006:
				return new C2030_GC_CITY_SHOP_REFRESH(); 

			// The C2060 keys are 20601002, 20601004 and 20601008. 20601006 is not listed and
			// returns null.
			case 20601002:
				return new C2060_GC_COLOSSEUM_SYSTEM(); 

			case 20601004:
				return new C2060_GC_COLOSSEUM_DUN(); 

			case 20601008:
				return new C2060_GC_COLOSSEUM_DUN_RESULT(); 

			// The C2006 keys step by two from 20061002 to 20061026, then add the consecutive
			// 20061027 and 20061028.
			case 20061002:
				return new C2006_GC_CONQUEST_INFO(); 

			case 20061004:
				return new C2006_GC_CONQUEST_STATE(); 

			case 20061006:
				return new C2006_GC_CONQUEST_MATCH(); 

			case 20061008:
				return new C2006_GC_CONQUEST_REMOVE_MATCH(); 

			case 20061010:
				return new C2006_GC_CONQUEST_OPPONENT(); 

			case 20061012:
				return new C2006_GC_RECEIVE_WOOD_TREASURE(); 

			case 20061014:
				return new C2006_GC_RECEIVE_C_WIN_TREASURE(); 

			case 20061016:
				return new C2006_GC_RECEIVE_GOLD_TREASURE(); 

			case 20061018:
				return new C2006_GC_RECEIVE_COUNTDOWN_TREASURE(); 

			case 20061020:
				return new C2006_GC_ADD_TREASURE(); 

			case 20061022:
				return new C2006_GC_CONQUEST_DATA(); 

			case 20061024:
				return new C2006_GC_PVP_FINISH(); 

			case 20061026:
				return new C2006_GC_UPDATE_QUARTZ(); 

			case 20061027:
				return new C2006_GC_WOOD_TREASURE_TIME(); 

			case 20061028:
				return new C2006_GC_C_WIN_TREASURE_TIME(); 

			// The C2055, C2056 and C2057 groups each use the endings 1002, 1004, 1006 and 1008,
			// with matching suffixes. Only the prefix digits of the key tell them apart, so
			// 20551004 and 20561004 create different types.
			case 20551002:
				return new C2055_GC_CONVERT_BANANA_SYSTEM(); 

			case 20551004:
				return new C2055_GC_CONVERT_BANANA(); 

			case 20551006:
				return new C2055_GC_CONVERT_BANANA_ONE(); 

			case 20551008:
				return new C2055_GC_CONVERT_BANANA_MORE(); 

			case 20561002:
				return new C2056_GC_CONVERT_FARMLAND_SYSTEM(); 

			case 20561004:
				return new C2056_GC_CONVERT_FARMLAND(); 

			case 20561006:
				return new C2056_GC_CONVERT_FARMLAND_ONE(); 

			case 20561008:
				return new C2056_GC_CONVERT_FARMLAND_MORE(); 

			case 20571002:
				return new C2057_GC_CONVERT_JEWEL_SYSTEM(); 

			case 20571004:
				return new C2057_GC_CONVERT_JEWEL(); 

			case 20571006:
				return new C2057_GC_CONVERT_JEWEL_ONE(); 

			case 20571008:
				return new C2057_GC_CONVERT_JEWEL_MORE(); 

			// C2053 has two keys, and C2054 below has three, ending in 1002, 1004 and 1005.
			case 20531002:
				return new C2053_GC_LOSER_DIAL(); 

			case 20531004:
				return new C2053_GC_LOSER_TURN(); 

			case 20541002:
				return new C2054_GC_RICH_DIAL(); 

			case 20541004:
				return new C2054_GC_RICH_TURN(); 

			case 20541005:
				return new C2054_GC_RICH_REPLACE_DIAL(); 

			// The C2058 keys are 20581002, 20581004 and 20581005. A key ending in 1003 or 1006
			// gives null.
			case 20581002:
				return new C2058_GC_BATTLE_DIGDIAMOND_SYSTEM(); 

			case 20581004:
				return new C2058_GC_BATTLE_DIGDIAMOND(); 

			case 20581005:
				return new C2058_GC_BATTLE_DIGDIAMOND_FIGHT_FINSH(); 

			// The C2029 keys begin at 20298101 and run 8101, 8103, 8105, 8106 and 8107, so
			// 20298102 and 20298104 fall through.
			case 20298101:
				return new C2029_GC_EMAIL_NUM(); 

			case 20298103:
				return new C2029_GC_EMAIL_LIST(); 

			case 20298105:
				return new C2029_GC_EMAIL_DELETE(); 

			case 20298106:
				return new C2029_GC_EMAIL_PUSH(); 

			case 20298107:
				return new C2029_GC_EMAIL_REFRESH(); 

			// C2052_GC_EMBATTLE_UPDATE is a separate type from C2008_GC_EMBATTLE_UPDATE further
			// down, and each has its own key, 20528102 here and 20086020 there.
			case 20528102:
				return new C2052_GC_EMBATTLE_UPDATE(); 

			// The C2061 keys are 20611002, 20611004 and 20611005.
			case 20611002:
				return new C2061_GC_ESCORT_SYSTEM(); 

			case 20611004:
				return new C2061_GC_ESCORT_DUN(); 

			case 20611005:
				return new C2061_GC_ESCORT_DUN_RESULT(); 

			// The C2047 keys step by two from 20471002 to 20471012, with no odd keys between.
			case 20471002:
				return new C2047_GC_GET_FARM_INFO(); 

			case 20471004:
				return new C2047_GC_PLANT_SEED(); 

			case 20471006:
				return new C2047_GC_RECEIVE_PLANT(); 

			case 20471008:
				return new C2047_GC_OPEN_LAND(); 

			case 20471010:
				return new C2047_GC_QUICK_FINISH(); 

			case 20471012:
				return new C2047_GC_CLEAN_PLANT(); 

			// C2004 is the largest group, with nearly consecutive keys from 20041001 to 20041065.
			// The gaps are 20041004, 20041006, 20041008, 20041010, 20041024, 20041027, 20041036,
			// 20041038, 20041045, 20041053, 20041056 and 20041063, and each of them returns null.
			case 20041001:
				return new C2004_GC_FIGHT_INIT(); 

			case 20041002:
				return new C2004_GC_ADD_CONTROL(); 

			case 20041003:
				return new C2004_GC_CASE_SKILL(); 

			case 20041005:
				return new C2004_GC_CASE_ATTACK(); 

			case 20041007:
				return new C2004_GC_CASE_CARD(); 

			case 20041009:
				return new C2004_GC_CASE_GENERAL(); 

			case 20041011:
				return new C2004_GC_CASE_RELIEF(); 

			case 20041012:
				return new C2004_GC_ADD_BUFF(); 

			case 20041013:
				return new C2004_GC_REMOVE_BUFF(); 

			case 20041014:
				return new C2004_GC_TRIGGER(); 

			case 20041015:
				return new C2004_GC_TROOP_ATTR(); 

			case 20041016:
				return new C2004_GC_SNEER(); 

			case 20041017:
				return new C2004_GC_TROOP_DIE(); 

			case 20041018:
				return new C2004_GC_UPDATE_HP(); 

			case 20041019:
				return new C2004_GC_INIT_CARDS(); 

			case 20041020:
				return new C2004_GC_ADD_CARDS(); 

			case 20041021:
				return new C2004_GC_INIT_GENERAL(); 

			case 20041022:
				return new C2004_GC_INIT_RELIEF_SKILL(); 

			case 20041023:
				return new C2004_GC_UPDATE_PROVISION(); 

			// 20041024 has no case, so the run 20041012 to 20041023 ends here and resumes at
			// 20041025.
			case 20041025:
				return new C2004_GC_SURRENDER(); 

			case 20041026:
				return new C2004_GC_WIN(); 

			case 20041028:
				return new C2004_GC_STAND_TO(); 

			case 20041029:
				return new C2004_GC_BEGIN_FIGHT(); 

			case 20041030:
				return new C2004_GC_READY_FIGHT_END(); 

			case 20041031:
				return new C2004_GC_SKILL_ADD_TROOP(); 

			case 20041032:
				return new C2004_GC_FIGHT_INIT_END(); 

			case 20041033:
				return new C2004_GC_ADD_FIGHT_STATE(); 

			case 20041034:
				return new C2004_GC_REMOVE_FIGHT_STATE(); 

			case 20041035:
				return new C2004_GC_PHYSICAL_EFFECT(); 

			// 20041036 and 20041038 are absent on either side of 20041037.
			case 20041037:
				return new C2004_GC_FULL_FOOD(); 

			case 20041039:
				return new C2004_GC_ENEMY_GENERAL(); 

			case 20041040:
				return new C2004_GC_ENEMY_SKILL(); 

			case 20041041:
				return new C2004_GC_ENEMY_CARD(); 

			case 20041042:
				return new C2004_GC_TROOP_DIALOG(); 

			case 20041043:
				return new C2004_GC_ENEMY_EMBATTLE(); 

			case 20041044:
				return new C2004_GC_GUIDANCE_START(); 

			case 20041046:
				return new C2004_GC_GUIDANCE_END(); 

			case 20041047:
				return new C2004_GC_BETRAY(); 

			case 20041048:
				return new C2004_GC_UPDATE_WAVE(); 

			case 20041049:
				return new C2004_GC_STAB(); 

			case 20041050:
				return new C2004_GC_CHARGE(); 

			case 20041051:
				return new C2004_GC_SEND_MESSAGE(); 

			case 20041052:
				return new C2004_GC_CAN_TRIGGER_SKILL(); 

			// 20041053 is skipped between 20041052 and 20041054, and 20041056 between 20041055 and
			// 20041057.
			case 20041054:
				return new C2004_GC_TRIGGER_SKILL(); 

			case 20041055:
				return new C2004_GC_NEXT_FIGHT_STATE(); 

			case 20041057:
				return new C2004_GC_BATTLE_WIN(); 

			case 20041058:
				return new C2004_GC_BATTLE_ING_ABNORMAL(); 

			case 20041059:
				return new C2004_GC_IMMUNE_EFFECT(); 

			case 20041060:
				return new C2004_GC_PUSH_SKILL(); 

			case 20041061:
				return new C2004_GC_BATTLE_TIP(); 

			// 20041063 is skipped, so 20041062 is followed by 20041064.
			case 20041062:
				return new C2004_GC_BUFF(); 

			case 20041064:
				return new C2004_GC_BUFF_USE(); 

			case 20041065:
				return new C2004_GC_ADD_SCENE_SPECIAL(); 

			// The C2009 keys run from 20096077 to 20096126 with irregular gaps. For example,
			// 20096078, 20096080 and 20096084 have no case.
			case 20096077:
				return new C2009_GC_FRIEND(); 

			case 20096079:
				return new C2009_GC_FRIEND_RECOMMEND(); 

			case 20096081:
				return new C2009_GC_FRIEND_INFO(); 

			case 20096082:
				return new C2009_GC_FRIEND_LINE_ON(); 

			case 20096083:
				return new C2009_GC_FRIEND_LINE_DOWN(); 

			case 20096085:
				return new C2009_GC_FRIEND_ADD(); 

			case 20096086:
				return new C2009_GC_FRIEND_ADD_PUSH(); 

			case 20096088:
				return new C2009_GC_FRIEND_ADD_AGREE(); 

			case 20096090:
				return new C2009_GC_FRIEND_ADD_REFUSE(); 

			case 20096091:
				return new C2009_GC_FRIEND_ADD_REFUSE_PUSH(); 

			case 20096093:
				return new C2009_GC_FRIEND_ADD_LIST(); 

			case 20096095:
				return new C2009_GC_FRIEND_CLEAR_ADD_LIST(); 

			case 20096097:
				return new C2009_GC_FRIEND_REMOVE(); 

			case 20096098:
				return new C2009_GC_FRIEND_REMOVE_PUSH(); 

			case 20096100:
				return new C2009_GC_FRIEND_PVP(); 

			case 20096101:
				return new C2009_GC_FRIEND_PVP_PUSH(); 

			case 20096103:
				return new C2009_GC_FRIEND_PVP_FEEDBACK(); 

			case 20096104:
				return new C2009_GC_FRIEND_PVP_FEEDBACK_PUSH(); 

			case 20096106:
				return new C2009_GC_FRIEND_PVP_AGREE(); 

			case 20096107:
				return new C2009_GC_FRIEND_PVP_AGREE_PUSH(); 

			case 20096108:
				return new C2009_GC_FRIEND_PVP_START(); 

			case 20096109:
				return new C2009_GC_FRIEND_PVP_FINISH(); 

			case 20096111:
				return new C2009_GC_FRIEND_PVP_REFUSE(); 

			case 20096112:
				return new C2009_GC_FRIEND_PVP_REFUSE_PUSH(); 

			// The run jumps from 20096114 to 20096118, so 20096115 to 20096117 return null.
			// 20096119 and 20096124 are also missing later in this group.
			case 20096114:
				return new C2009_GC_FRIEND_PVP_ALL_REFUSE(); 

			case 20096118:
				return new C2009_GC_FRIEND_FIND(); 

			case 20096120:
				return new C2009_GC_FRIEND_DETAIL(); 

			case 20096121:
				return new C2009_GC_FRIEND_UPPER_LIMIT(); 

			case 20096122:
				return new C2009_GC_FRIEND_UPDATE_NAME(); 

			case 20096123:
				return new C2009_GC_FRIEND_READ_BATTLE_FAIL(); 

			case 20096125:
				return new C2009_GC_FRIEND_APPLY_AGREE_ALL(); 

			case 20096126:
				return new C2009_GC_FRIEND_AGREE_ALL(); 

			// These C2025 keys, 20258201, 20258202 and 20258204, create types distinct from the
			// same-suffix C2050 classes near the top.
			case 20258201:
				return new C2025_GC_FRIST_RECHARGE_CHECK(); 

			case 20258202:
				return new C2025_GC_FRIST_RECHARGE_PUSH(); 

			case 20258204:
				return new C2025_GC_FRIST_RECHARGE_RECEIVE(); 

			// C2067 has a single key. Any other 2067-prefixed value returns null.
			case 20671002:
				return new C2067_GC_GET_FUBEN_INFO(); 

			// Every even key from 20351002 to 20351084 has a case in the C2035 group, 42 in all,
			// and no odd key does. For example, 20351003 returns null.
			case 20351002:
				return new C2035_GC_GET_GANG_LIST(); 

			case 20351004:
				return new C2035_GC_GET_GANG(); 

			case 20351006:
				return new C2035_GC_GET_APPLYES(); 

			case 20351008:
				return new C2035_GC_APPLY_GANG(); 

			case 20351010:
				return new C2035_GC_CREATE_GANG(); 

			case 20351012:
				return new C2035_GC_HANDLE_APPLYES(); 

			case 20351014:
				return new C2035_GC_APPOINT(); 

			case 20351016:
				return new C2035_GC_GANG_KICK(); 

			case 20351018:
				return new C2035_GC_SET_INFO(); 

			case 20351020:
				return new C2035_GC_GET_SHOP(); 

			case 20351022:
				return new C2035_GC_GANG_BUY(); 

			case 20351024:
				return new C2035_GC_PUSH_APPLYES(); 

			case 20351026:
				return new C2035_GC_PUSH_JOB(); 

			case 20351028:
				return new C2035_GC_PUSH_KICK(); 

			case 20351030:
				return new C2035_GC_PUSH_NEW_MEMBER(); 

			case 20351032:
				return new C2035_GC_PUSH_GANG_INFO(); 

			case 20351034:
				return new C2035_GC_GANG_SEARCH(); 

			case 20351036:
				return new C2035_GC_PUSH_NEW_APPLY(); 

			case 20351038:
				return new C2035_GC_PUSH_ONLINE(); 

			case 20351040:
				return new C2035_GC_GANG_DISMISS(); 

			case 20351042:
				return new C2035_GC_CANCEL_GANG_DISMISS(); 

			case 20351044:
				return new C2035_GC_PUSH_DISMISS(); 

			case 20351046:
				return new C2035_GC_PUSH_NEW_GANG(); 

			case 20351048:
				return new C2035_GC_GANG_EXIT(); 

			case 20351050:
				return new C2035_GC_PUSH_MEMBER_NAME(); 

			case 20351052:
				return new C2035_GC_GET_GANG_HALL(); 

			case 20351054:
				return new C2035_GC_GET_GANG_LEVEL_INFO(); 

			case 20351056:
				return new C2035_GC_GANG_LEVEL_UP(); 

			case 20351058:
				return new C2035_GC_GET_MEMBERS(); 

			case 20351060:
				return new C2035_GC_OTHER_GANGS(); 

			case 20351062:
				return new C2035_GC_GANG_WORSHIP(); 

			case 20351064:
				return new C2035_GC_GANG_TASKS(); 

			case 20351066:
				return new C2035_GC_GANG_SUBMIT_TASK(); 

			case 20351068:
				return new C2035_GC_GANG_REFRESH_TASK(); 

			case 20351070:
				return new C2035_GC_GANG_GET_MERCENARY(); 

			case 20351072:
				return new C2035_GC_GANG_HOLD_MERCENARY(); 

			case 20351074:
				return new C2035_GC_GANG_BACK_MERCENARY(); 

			case 20351076:
				return new C2035_GC_GANG_GET_ALL_MERCENARY(); 

			case 20351078:
				return new C2035_GC_GANG_RENT_MERCENARY(); 

			case 20351080:
				return new C2035_GC_GANG_ACCEPT_TASK(); 

			case 20351082:
				return new C2035_GC_CANCEL_APPLY_GANG(); 

			case 20351084:
				return new C2035_GC_GET_GANG_MERCENARY(); 

			// The C2062 keys step by two from 20621002 to 20621022, then resume at 20621030 and
			// continue by two to 20621044. 20621024, 20621026 and 20621028 give null.
			case 20621002:
				return new C2062_GC_APPLY_GANG_WAR(); 

			case 20621004:
				return new C2062_GC_GET_GANG_WAR_ATTACK_INFO(); 

			case 20621006:
				return new C2062_GC_JOIN_GANG_WAR_SECEN(); 

			case 20621008:
				return new C2062_GC_GANG_WAR_START_MOVE(); 

			case 20621010:
				return new C2062_GC_GANG_WAR_END_MOVE(); 

			case 20621012:
				return new C2062_GC_GANG_WAR_START_FIGHT(); 

			case 20621014:
				return new C2062_GC_GANG_WAR_GET_PLAYER_RANK(); 

			case 20621016:
				return new C2062_GC_GANG_WAR_GET_GANG_RANK(); 

			case 20621018:
				return new C2062_GC_EXIT_GANG_WAR_SECEN(); 

			case 20621020:
				return new C2062_GC_GANG_WAR_GET_POINT_INFO(); 

			case 20621022:
				return new C2062_GC_GANG_WAR_GET_POINT_PROGRESS(); 

			case 20621030:
				return new C2062_GC_GANG_WAR_PUSH_POINT_CHANGE(); 

			case 20621032:
				return new C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE(); 

			case 20621034:
				return new C2062_GC_GANG_WAR_PUSH_REQUEST_FAIL(); 

			case 20621036:
				return new C2062_GC_GET_GANG_WAR_STATE(); 

			case 20621038:
				return new C2062_GC_GANG_WAR_PUSH_JOIN_POINT(); 

			case 20621040:
				return new C2062_GC_GANG_WAR_PUSH_POINT_STATE(); 

			case 20621042:
				return new C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT(); 

			case 20621044:
				return new C2062_GC_GANG_WAR_PUSH_STATE(); 

			// C2034 uses two odd keys, 20346571 and 20346573. 20346572 is not listed.
			case 20346571:
				return new C2034_GC_GOLDENTOUCH_MAIN(); 

			case 20346573:
				return new C2034_GC_GOLDENTOUCH_USE(); 

			// The C2023 keys run 20231002 to 20231005, then 20231009 and 20231011. 20231006 to
			// 20231008 and 20231010 fall through.
			case 20231002:
				return new C2023_GC_CONTAINER(); 

			case 20231003:
				return new C2023_GC_UPDATE_ITEM_NUMB(); 

			case 20231004:
				return new C2023_GC_ADD_ITEM(); 

			case 20231005:
				return new C2023_GC_REMOVE_ITEM(); 

			case 20231009:
				return new C2023_GC_SELL(); 

			case 20231011:
				return new C2023_GC_USE(); 

			// The C2064 group skips 20641006, going from 20641004 to 20641008.
			case 20641002:
				return new C2064_GC_LAW_SYSTEM(); 

			case 20641004:
				return new C2064_GC_LAW_EQUIP(); 

			case 20641008:
				return new C2064_GC_LAW_COMPOSE(); 

			case 20641010:
				return new C2064_GC_LAW_RESOLVE(); 

			case 20641012:
				return new C2064_GC_LAW_CLEAR_EQUIP(); 

			// C2021 has two adjacent keys, 20218002 and 20218003.
			case 20218002:
				return new C2021_GC_LEVEL_INFO(); 

			case 20218003:
				return new C2021_GC_LEVEL_GET_EXP(); 

			// The C2014 keys start at 20146602 and jump to 20146612. They step by two to 20146624,
			// jump to 20146632, then become irregular, with 20146638 and 20146639 adjacent and
			// 20146646 and 20146647 adjacent.
			case 20146602:
				return new C2014_GC_MAINMAP_JOIN(); 

			case 20146612:
				return new C2014_GC_MAINMAP_LEAVE(); 

			case 20146614:
				return new C2014_GC_MAINMAP_QUARTS_OPEN(); 

			case 20146616:
				return new C2014_GC_MAINMAP_QUARTS_UPGRADE(); 

			case 20146618:
				return new C2014_GC_MAINMAP_QUARTS_COLLECT(); 

			case 20146620:
				return new C2014_GC_MAINMAP_QUARTS_GARRISON(); 

			case 20146622:
				return new C2014_GC_MAINMAP_QUARTS_DODGE(); 

			case 20146624:
				return new C2014_GC_MAINMAP_QUARTS_INFO(); 

			case 20146632:
				return new C2014_GC_MAINMAP_CORPS_VGTK(); 

			case 20146634:
				return new C2014_GC_MAINMAP_CORPS_FAILED(); 

			case 20146636:
				return new C2014_GC_MAINMAP_CORPS_WIN(); 

			case 20146638:
				return new C2014_GC_MAINMAP_CORPS_CANCEL(); 

			case 20146639:
				return new C2014_GC_MAINMAP_CORPS_PUSH(); 

			case 20146641:
				return new C2014_GC_QUART_START_UPGRADE(); 

			case 20146643:
				return new C2014_GC_QUART_CHECK_UPGRADE(); 

			case 20146644:
				return new C2014_GC_MAINMAP_CORPS_BATTLEEND(); 

			case 20146646:
				return new C2014_GC_MAINMAP_QUART_BATTLE(); 

			case 20146647:
				return new C2014_GC_MAINMAP_QUART_BATTLE_RESULT(); 

			// The C2013 keys step by two from 20131002 to 20131014.
			case 20131002:
				return new C2013_GC_GET_MISSIONS(); 

			case 20131004:
				return new C2013_GC_SUBMIT_MISSION(); 

			case 20131006:
				return new C2013_GC_MISSION_UPDATE(); 

			case 20131008:
				return new C2013_GC_ADD_MISSION(); 

			case 20131010:
				return new C2013_GC_MISSION_TALK(); 

			case 20131012:
				return new C2013_GC_MISSION_PLAYER_NAME(); 

			case 20131014:
				return new C2013_GC_FRISH_BATTLE(); 

			// C2022 uses the two odd keys 20228021 and 20228023.
			case 20228021:
				return new C2022_GC_NEWGUID_SAVE(); 

			case 20228023:
				return new C2022_GC_NEWGUID_REQUEST(); 

			// The C2001 keys are mostly near 20010100 to 20010156, but 20010201 sits among them as
			// the second case. Written order has no effect, so it is matched like any other label.
			case 20010100:
				return new C2001_GC_HEART(); 

			case 20010201:
				return new C2001_GC_PLATFORM_AUTH(); 

			case 20010103:
				return new C2001_GC_PLAYER(); 

			case 20010105:
				return new C2001_GC_CREATE(); 

			case 20010107:
				return new C2001_GC_DELETE(); 

			case 20010109:
				return new C2001_GC_LOGIN(); 

			case 20010110:
				return new C2001_GC_GS_DOWN(); 

			case 20010111:
				return new C2001_GC_UPDATE_GOLD(); 

			case 20010112:
				return new C2001_GC_UPDATE_DIAMOND(); 

			case 20010113:
				return new C2001_GC_BASIS(); 

			case 20010114:
				return new C2001_GC_SYSTEM_OPEN(); 

			// From 20010113 to 20010117 the keys are consecutive. After that the group mostly
			// steps by two, with the adjacent pair 20010138 and 20010139 and a run to 20010156.
			case 20010115:
				return new C2001_GC_OUTPUT(); 

			case 20010116:
				return new C2001_GC_ADD_SYSOPEN(); 

			case 20010117:
				return new C2001_GC_UPDATE_RATION(); 

			case 20010120:
				return new C2001_GC_PLAYER_UPDATE_ICON(); 

			case 20010122:
				return new C2001_GC_PLAYER_UPDATE_NAME(); 

			case 20010123:
				return new C2001_GC_CONSUME(); 

			case 20010125:
				return new C2001_GC_PLAYER_SYSTEM_ATTR(); 

			case 20010127:
				return new C2001_GC_BUY_RATIONS(); 

			case 20010129:
				return new C2001_GC_CONN_REAUTH(); 

			case 20010132:
				return new C2001_GC_CONN_HEART(); 

			case 20010134:
				return new C2001_GC_FIGHT_DROPS(); 

			case 20010136:
				return new C2001_GC_ACTIVITY_NOTICE(); 

			case 20010138:
				return new C2001_GC_REWARDS(); 

			case 20010139:
				return new C2001_GC_PLAYER_INFO(); 

			case 20010140:
				return new C2001_GC_PUSH_SWORD(); 

			case 20010142:
				return new C2001_GC_CROSS_SERVER_RANKLIST_LIST(); 

			case 20010144:
				return new C2001_GC_OUTPUT_REWARD(); 

			case 20010146:
				return new C2001_GC_CDK(); 

			case 20010148:
				return new C2001_GC_FACEBOOK(); 

			case 20010150:
				return new C2001_GC_RE_LOGIN(); 

			case 20010152:
				return new C2001_GC_SERVER_CLOSE(); 

			case 20010154:
				return new C2001_GC_GET_RATION_CD(); 

			case 20010156:
				return new C2001_GC_UPLOAD_LOGS(); 

			// 20591007 is written before 20591006, but placement has no effect on matching, and
			// each key still yields its own type.
			case 20591002:
				return new C2059_GC_PYRAMID_SYSTEM(); 

			case 20591004:
				return new C2059_GC_PYRAMID_DUN(); 

			case 20591007:
				return new C2059_GC_PYRAMID_DUN_RESULT(); 

			case 20591006:
				return new C2059_GC_PYRAMID_CHEST(); 

			// C2017 has only the key 20171002.
			case 20171002:
				return new C2017_GC_RANKLIST_LIST(); 

			// The C2066 keys step by two from 20661002 to 20661006.
			case 20661002:
				return new C2066_GC_GET_RECHARGE_GIFTS(); 

			case 20661004:
				return new C2066_GC_BUY_RECHARGE_GIFT(); 

			case 20661006:
				return new C2066_GC_ADD_RECHARGE_GIFT(); 

			// The C2018 keys step by two from 20181002 to 20181006.
			case 20181002:
				return new C2018_GC_GET_GOODS(); 

			case 20181004:
				return new C2018_GC_GET_MONTH_CARD_INFO(); 

			case 20181006:
				return new C2018_GC_RECEIVE_MONTH_CARD_REWARD(); 

			// C2020 has the single key 20201020.
			case 20201020:
				return new C2020_GC_REMINDER(); 

			// The C2002 keys are 20021002, 20021004 to 20021006, 20021008, 20021009 and 20021014.
			// 20021014 is written between 20021006 and 20021008, which has no effect on matching.
			case 20021002:
				return new C2002_GC_MOVE(); 

			case 20021004:
				return new C2002_GC_STOP(); 

			case 20021005:
				return new C2002_GC_DELETE_VISUAL(); 

			case 20021006:
				return new C2002_GC_ADD_TROOP(); 

			case 20021014:
				return new C2002_GC_ADD_SCENE_SKILL(); 

			case 20021008:
				return new C2002_GC_PATH_MOVE(); 

			case 20021009:
				return new C2002_GC_SERVER_STOP(); 

			// The C2026 keys step by two from 20268031 to 20268037.
			case 20268031:
				return new C2026_GC_SETTING(); 

			case 20268033:
				return new C2026_GC_SETTING_OPTION(); 

			case 20268035:
				return new C2026_GC_CDKEY(); 

			case 20268037:
				return new C2026_GC_GM_MSG(); 

			// The C2046 keys step by two from 20461002 to 20461006.
			case 20461002:
				return new C2046_GC_STORE_GET_GOODS(); 

			case 20461004:
				return new C2046_GC_STORE_BUY_GOODS(); 

			case 20461006:
				return new C2046_GC_STORE_REFRESH_GOODS(); 

			// The C2008 keys are 20086002, 20086004 to 20086006, then even keys to 20086014, and
			// then 20086018 to 20086024. 20086016 is not listed.
			case 20086002:
				return new C2008_GC_STRATEGOS(); 

			case 20086004:
				return new C2008_GC_COMPOUND(); 

			case 20086005:
				return new C2008_GC_ADD_STRATEGOS(); 

			case 20086006:
				return new C2008_GC_UPDATE_STRATEGOS(); 

			case 20086008:
				return new C2008_GC_ADD_STAR(); 

			case 20086010:
				return new C2008_GC_SKILL_UPGRADE(); 

			case 20086012:
				return new C2008_GC_STRATEGOS_MAIN(); 

			case 20086014:
				return new C2008_GC_STRATEGOS_UPGRADE_LEVEL_ITEM(); 

			case 20086018:
				return new C2008_GC_STRATEGOS_EQUIP(); 

			case 20086020:
				return new C2008_GC_EMBATTLE_UPDATE(); 

			case 20086022:
				return new C2008_GC_STRATEGOS_EQUIP_UNINSTALL(); 

			case 20086024:
				return new C2008_GC_EQUIP_ADVANCED(); 

			// The C2015 keys step by two from 20156702 to 20156712.
			case 20156702:
				return new C2015_GC_TECH_JOIN(); 

			case 20156704:
				return new C2015_GC_TECH_RECORD(); 

			case 20156706:
				return new C2015_GC_TECH_UPGRADE(); 

			case 20156708:
				return new C2015_GC_TECH_RESET(); 

			case 20156710:
				return new C2015_GC_TECH_CORPS_LIST(); 

			case 20156712:
				return new C2015_GC_TECH_OPEN_CORPS(); 

			// 20248100 is written before 20248008 and 20248010. It is still matched by its exact
			// value, and 20248009 falls through.
			case 20248100:
				return new C2024_GC_VIP_UPGRADE_PUSH(); 

			case 20248008:
				return new C2024_GC_VIP_GOODS_LIST(); 

			case 20248010:
				return new C2024_GC_VIP_RECEIVE_GOODS(); 

			// The C2063 keys are 20631002, 20631004, 20631006, 20631008 and 20631009.
			case 20631002:
				return new C2063_GC_VIP_SHOP_INFO(); 

			case 20631004:
				return new C2063_GC_VIP_SHOP_BUY(); 

			case 20631006:
				return new C2063_GC_VIP_SHOP_RESIDENT(); 

			case 20631008:
				return new C2063_GC_VIP_SHOP_REFRESH(); 

			case 20631009:
				return new C2063_GC_VIP_SHOP_CAN_BUY(); 
		}

		// Every key without a label reaches this line, so a null result means the key is not
		// registered. The switch itself never throws for an unknown key.
		return null;
	}
}
