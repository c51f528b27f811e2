/// <summary>
/// Maps C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE onto Lua through SLua. Scripts get a constructor, a
/// read-only CmdKey on the type, and read-write instance fields status, score, gangScore and state.
/// reg fills the type table with these accessors and links ProtocolBase as the parent. Getters push
/// the field and report one result, while setters take the new value from stack slot 2 and report
/// none. Exceptions in any callback are turned into Lua errors.
/// </summary>
public class Lua_C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE : SLua.LuaObject {
    public Lua_C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE() {
    }
    /// <summary>
    /// Marked so that ahead-of-time builds can expose this static method to native Lua as a
    /// callback.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int constructor(System.IntPtr l) {
        try {
            // Creates the message with its default field values; Lua sets the fields afterwards
            // through the setters.
            C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE self = new C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE();
            SLua.LuaObject.pushValue(l, self);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_CmdKey(System.IntPtr l) {
        try {
            // The constant is pushed without an instance, which is why reg registers CmdKey as
            // static.
            SLua.LuaObject.pushValue(l, 20621032);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_status(System.IntPtr l) {
        try {
            // The cast throws InvalidCastException if slot 1 holds a different object, and the
            // catch reports that to Lua.
            C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE self = (C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, self.status);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_status(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE self = (C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE)SLua.LuaObject.checkSelf(l);
            short value;
            // status takes a short, so the value in slot 2 is converted to that type.
            SLua.LuaObject.checkType(l, 2, out value);
            self.status = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_score(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE self = (C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE)SLua.LuaObject.checkSelf(l);
            // score is an int; the getter returns the current field value as one Lua result.
            SLua.LuaObject.pushValue(l, self.score);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_score(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE self = (C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE)SLua.LuaObject.checkSelf(l);
            int value;
            // The new score from slot 2 replaces the field outright; nothing is added to the old
            // value.
            SLua.LuaObject.checkType(l, 2, out value);
            self.score = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_gangScore(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE self = (C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, self.gangScore);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_gangScore(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE self = (C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE)SLua.LuaObject.checkSelf(l);
            int value;
            // gangScore is set independently of score, and neither setter touches the other field.
            SLua.LuaObject.checkType(l, 2, out value);
            self.gangScore = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_state(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE self = (C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE)SLua.LuaObject.checkSelf(l);
            // state is an int field separate from status, which is a short.
            SLua.LuaObject.pushValue(l, self.state);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_state(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE self = (C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE)SLua.LuaObject.checkSelf(l);
            int value;
            // The field is assigned only after a successful conversion, so bad input leaves state
            // as it was.
            SLua.LuaObject.checkType(l, 2, out value);
            self.state = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    public static void reg(System.IntPtr l) {
        // Opens the table for this class name; the addMember calls that follow add their members
        // to it.
        SLua.LuaObject.getTypeTable(l, "C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE");
        // No setter and a false flag make CmdKey a read-only member of the type.
        SLua.LuaObject.addMember(l, "CmdKey", new LuaInterface.LuaCSFunction(get_CmdKey), (LuaInterface.LuaCSFunction)null, false);
        SLua.LuaObject.addMember(l, "status", new LuaInterface.LuaCSFunction(get_status), new LuaInterface.LuaCSFunction(set_status), true);
        SLua.LuaObject.addMember(l, "score", new LuaInterface.LuaCSFunction(get_score), new LuaInterface.LuaCSFunction(set_score), true);
        SLua.LuaObject.addMember(l, "gangScore", new LuaInterface.LuaCSFunction(get_gangScore), new LuaInterface.LuaCSFunction(set_gangScore), true);
        // This is the last instance property, and all four instance fields accept both reads and
        // writes.
        SLua.LuaObject.addMember(l, "state", new LuaInterface.LuaCSFunction(get_state), new LuaInterface.LuaCSFunction(set_state), true);
        // The final step sets the constructor and the ProtocolBase parent for the Lua type.
        SLua.LuaObject.createTypeMetatable(l, new LuaInterface.LuaCSFunction(constructor), typeof(C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE), typeof(Net.Package.ProtocolBase));
    }
}
