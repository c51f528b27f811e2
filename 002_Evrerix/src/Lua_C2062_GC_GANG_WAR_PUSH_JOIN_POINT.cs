/// <summary>
/// Binds C2062_GC_GANG_WAR_PUSH_JOIN_POINT for Lua via SLua so scripts can create the message and
/// read or write its fields. reg installs a read-only static CmdKey plus seven instance properties:
/// status, point, movePoint, playerId, gangId, isJoin and isLeader. Each property is routed to its
/// own getter and setter pair. Every instance accessor recovers the message with checkSelf from
/// stack slot 1, and setters convert slot 2 to the field's own C# type before assigning. Any
/// exception in a callback is caught and reported to Lua with luaL_error.
/// </summary>
public class Lua_C2062_GC_GANG_WAR_PUSH_JOIN_POINT : SLua.LuaObject {
    public Lua_C2062_GC_GANG_WAR_PUSH_JOIN_POINT() {
    }
    /// <summary>
    /// Callable from Lua as the type's constructor; it needs no arguments and ignores any that are
    /// given.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int constructor(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = new C2062_GC_GANG_WAR_PUSH_JOIN_POINT();
            // Pushing the object makes it the single return value of the Lua call.
            SLua.LuaObject.pushValue(l, self);
            return 1;
        } catch (System.Exception e) {
            // e.ToString() carries the exception type, message and stack trace into the Lua error.
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_CmdKey(System.IntPtr l) {
        try {
            // The value is hard-coded in this binding, not read from a message object, so it
            // ignores the stack.
            SLua.LuaObject.pushValue(l, 20621038);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_status(System.IntPtr l) {
        try {
            // A wrong first argument makes the cast throw, and the exception reaches the catch
            // below rather than the Lua caller.
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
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
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            short value;
            // The value arrives from Lua and is converted to short, because status is a 16-bit
            // field.
            SLua.LuaObject.checkType(l, 2, out value);
            self.status = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_point(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            // point is an int; Lua receives its current value as one result.
            SLua.LuaObject.pushValue(l, self.point);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_point(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            int value;
            // Conversion happens before assignment, so a failed conversion leaves point unchanged.
            SLua.LuaObject.checkType(l, 2, out value);
            self.point = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_movePoint(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, self.movePoint);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_movePoint(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            int value;
            // movePoint is read as an int from slot 2, the same way as point, but it is stored in
            // its own field.
            SLua.LuaObject.checkType(l, 2, out value);
            self.movePoint = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_playerId(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            // playerId is a long, so the long overload of pushValue is used.
            SLua.LuaObject.pushValue(l, self.playerId);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_playerId(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            long value;
            // Slot 2 is read as a long to match playerId's 64-bit type.
            SLua.LuaObject.checkType(l, 2, out value);
            self.playerId = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_gangId(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, self.gangId);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_gangId(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            long value;
            // gangId is also a long and is read the same way as playerId.
            SLua.LuaObject.checkType(l, 2, out value);
            self.gangId = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_isJoin(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            // isJoin is stored as a byte, not a bool, so Lua reads it as a number.
            SLua.LuaObject.pushValue(l, self.isJoin);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_isJoin(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            byte value;
            // The setter reads slot 2 as a byte, so Lua code assigns a number here, matching what
            // the getter returns.
            SLua.LuaObject.checkType(l, 2, out value);
            self.isJoin = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_isLeader(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            // isLeader uses the same byte encoding as isJoin.
            SLua.LuaObject.pushValue(l, self.isLeader);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_isLeader(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)SLua.LuaObject.checkSelf(l);
            byte value;
            SLua.LuaObject.checkType(l, 2, out value);
            self.isLeader = value;
            // Returning 0 leaves no results on the Lua stack, which is what an assignment needs.
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    public static void reg(System.IntPtr l) {
        // The type table is keyed by the class name Lua code will use, and it must be opened
        // before any addMember call.
        SLua.LuaObject.getTypeTable(l, "C2062_GC_GANG_WAR_PUSH_JOIN_POINT");
        // CmdKey is static and read-only: it has no setter, and false marks it as a member of the
        // type.
        SLua.LuaObject.addMember(l, "CmdKey", new LuaInterface.LuaCSFunction(get_CmdKey), (LuaInterface.LuaCSFunction)null, false);
        // Each member registered with true from here on is an instance property with both
        // callbacks, so Lua can read it and assign it.
        SLua.LuaObject.addMember(l, "status", new LuaInterface.LuaCSFunction(get_status), new LuaInterface.LuaCSFunction(set_status), true);
        SLua.LuaObject.addMember(l, "point", new LuaInterface.LuaCSFunction(get_point), new LuaInterface.LuaCSFunction(set_point), true);
        SLua.LuaObject.addMember(l, "movePoint", new LuaInterface.LuaCSFunction(get_movePoint), new LuaInterface.LuaCSFunction(set_movePoint), true);
        SLua.LuaObject.addMember(l, "playerId", new LuaInterface.LuaCSFunction(get_playerId), new LuaInterface.LuaCSFunction(set_playerId), true);
        SLua.LuaObject.addMember(l, "gangId", new LuaInterface.LuaCSFunction(get_gangId), new LuaInterface.LuaCSFunction(set_gangId), true);
        // The byte flags are registered like the numeric fields; the binding gives them no
        // separate boolean handling.
        SLua.LuaObject.addMember(l, "isJoin", new LuaInterface.LuaCSFunction(get_isJoin), new LuaInterface.LuaCSFunction(set_isJoin), true);
        SLua.LuaObject.addMember(l, "isLeader", new LuaInterface.LuaCSFunction(get_isLeader), new LuaInterface.LuaCSFunction(set_isLeader), true);
        // Closes the type table and sets constructor as the creator and ProtocolBase as the parent
        // binding.
        SLua.LuaObject.createTypeMetatable(l, new LuaInterface.LuaCSFunction(constructor), typeof(C2062_GC_GANG_WAR_PUSH_JOIN_POINT), typeof(Net.Package.ProtocolBase));
    }
}
