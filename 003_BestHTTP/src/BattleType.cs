/// <summary>
/// Battle kinds keyed by explicit ids: Normal is 0 and the others run 10001 to 10019; the unvalued
/// trailing members continue from 10020 (Battle_Cruciata) to 10028 (zhouYuAttack).
/// </summary>
public enum BattleType
{
	Normal = 0 ,
	Conquest = 10001 ,
    Friend = 10002,
    Chaos = 10003,
    City_Dungeon = 10009,
    Conquest_Robot = 10010,
    City_War = 10011,
	Newguid = 10012,
    Channel = 10013,
    Pyramid = 10014,
    Colosseum = 10015,
    Escort = 10016,
    Diamond = 10017,
    GangWar = 10018, 
	GangWar_AI = 10019,
	Battle_Cruciata,
	CITY_WAR,
	City,
	ForDiamond,
	MATCH_BATTLE,
	WAR_TYPE_ESCORT,
	bigsail,
	guanYuAttack,
	zhouYuAttack,
}
