/// <summary>
/// Gives Lua scripts access to C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT messages through SLua. reg
/// registers a read-only static CmdKey and the instance properties status, attackPoint and count.
/// Each property maps to a getter and setter here that reads the object from stack slot 1 and, for
/// setters, the new value from slot 2. Getters push one value and return 1; setters return 0.
/// Failures inside a callback are caught and raised as Lua errors holding the exception text.
/// </summary>
public class Lua_C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT : SLua.LuaObject {
    public Lua_C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT() {
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int constructor(System.IntPtr l) {
        try {
            // The new instance is pushed as the only result, so a Lua call to the type yields one
            // object.
            C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT self = new C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT();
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
            // Returns the same constant on every call, with or without an object, because it never
            // reads the stack.
            SLua.LuaObject.pushValue(l, 20621042);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_status(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT)SLua.LuaObject.checkSelf(l);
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
            C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT)SLua.LuaObject.checkSelf(l);
            short value;
            SLua.LuaObject.checkType(l, 2, out value);
            self.status = value;
            // Nothing is pushed for an assignment, hence 0 results.
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_attackPoint(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT)SLua.LuaObject.checkSelf(l);
            // attackPoint is an int and is pushed back to Lua as a single value.
            SLua.LuaObject.pushValue(l, self.attackPoint);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_attackPoint(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT)SLua.LuaObject.checkSelf(l);
            int value;
            // The int is read from slot 2 before the object is touched, so the field changes only
            // once conversion has succeeded.
            SLua.LuaObject.checkType(l, 2, out value);
            self.attackPoint = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_count(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, self.count);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_count(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT self = (C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT)SLua.LuaObject.checkSelf(l);
            int value;
            SLua.LuaObject.checkType(l, 2, out value);
            self.count = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    public static void reg(System.IntPtr l) {
        // Opens the type table under the Lua-visible class name; the addMember calls below fill it
        // and createTypeMetatable at the end completes it.
        SLua.LuaObject.getTypeTable(l, "C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT");
        // With no setter and false for the instance flag, CmdKey lives on the type and cannot be
        // assigned from Lua.
        SLua.LuaObject.addMember(l, "CmdKey", new LuaInterface.LuaCSFunction(get_CmdKey), (LuaInterface.LuaCSFunction)null, false);
        // The true flag makes status, attackPoint and count per-object properties, read and
        // written through the callbacks above.
        SLua.LuaObject.addMember(l, "status", new LuaInterface.LuaCSFunction(get_status), new LuaInterface.LuaCSFunction(set_status), true);
        SLua.LuaObject.addMember(l, "attackPoint", new LuaInterface.LuaCSFunction(get_attackPoint), new LuaInterface.LuaCSFunction(set_attackPoint), true);
        SLua.LuaObject.addMember(l, "count", new LuaInterface.LuaCSFunction(get_count), new LuaInterface.LuaCSFunction(set_count), true);
        // ProtocolBase is given as the parent type, so this binding sits beneath that type's
        // binding in Lua.
        SLua.LuaObject.createTypeMetatable(l, new LuaInterface.LuaCSFunction(constructor), typeof(C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT), typeof(Net.Package.ProtocolBase));
    }
}
