/*
 * Holds global, mutable static values shared across the game. The class is marked CustomLuaClass,
 * and nothing in it resets the values.
 */
using UnityEngine;

[CustomLuaClass]
public class GameCommonValue  {
    public static int OpenBox = -1;
    public static BattleType Battle;
    public static bool IsInCityWar = false;
    public static bool OpenRecharge = true;
    public static bool hasEquipData = false;
    public static bool CanOpenRechargeGift = true;
    public static long Skillcd = 0;
    public static int UseSkillId = 0;
}
