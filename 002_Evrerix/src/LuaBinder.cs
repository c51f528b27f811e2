using System;

/// <summary>
/// The Lua bindings of the game's classes, registered into a Lua state in this order. ProtocolBase and DataBase,
/// the parents the bindings name, have no binding of their own.
/// </summary>
public static class LuaBinder
{
    public static void Bind(IntPtr l)
    {
        Lua_WindowResId.reg(l);
        Lua_RechargeData.reg(l);
        Lua_C2004_GC_WIN.reg(l);
        Lua_C2006_CG_CONQUEST_DATA_1021.reg(l);
        Lua_C2006_CG_CONQUEST_INFO_1001.reg(l);
        Lua_C2006_CG_CONQUEST_MATCH_1005.reg(l);
        Lua_C2006_CG_CONQUEST_STATE_1003.reg(l);
        Lua_C2006_CG_RECEIVE_COUNTDOWN_TREASURE_1017.reg(l);
        Lua_C2006_CG_RECEIVE_C_WIN_TREASURE_1013.reg(l);
        Lua_C2006_CG_RECEIVE_GOLD_TREASURE_1015.reg(l);
        Lua_C2006_CG_RECEIVE_WOOD_TREASURE_1011.reg(l);
        Lua_C2006_CG_UPDATE_QUARTZ_1025.reg(l);
        Lua_C2006_GC_ADD_TREASURE.reg(l);
        Lua_C2006_GC_CONQUEST_OPPONENT.reg(l);
        Lua_C2006_GC_CONQUEST_REMOVE_MATCH.reg(l);
        Lua_C2006_GC_CONQUEST_STATE.reg(l);
        Lua_C2006_GC_C_WIN_TREASURE_TIME.reg(l);
        Lua_C2006_GC_PVP_FINISH.reg(l);
        Lua_C2006_GC_RECEIVE_COUNTDOWN_TREASURE.reg(l);
        Lua_C2062_GC_GANG_WAR_GET_POINT_PROGRESS.reg(l);
        Lua_C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT.reg(l);
        Lua_C2062_GC_GANG_WAR_PUSH_JOIN_POINT.reg(l);
        Lua_C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE.reg(l);
    }
}
