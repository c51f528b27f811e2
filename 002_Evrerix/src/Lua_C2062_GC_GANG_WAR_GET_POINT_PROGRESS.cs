/// <summary>
/// Lets Lua scripts build and edit C2062_GC_GANG_WAR_GET_POINT_PROGRESS messages through SLua. reg
/// fills a type table that maps Lua reads and writes of CmdKey, status, gangId and progressList
/// onto the static callbacks here. Each instance callback takes its object and argument from the
/// Lua stack, touches one field and pushes any result. Each callback catches .NET exceptions and
/// reports their text as a Lua error.
/// </summary>
public class Lua_C2062_GC_GANG_WAR_GET_POINT_PROGRESS : SLua.LuaObject {
    public Lua_C2062_GC_GANG_WAR_GET_POINT_PROGRESS() {
    }
    /// <summary>
    /// The attribute lets ahead-of-time compiled builds pass this static method to native Lua as a
    /// LuaCSFunction; its int result is the count of values left on the Lua stack.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int constructor(System.IntPtr l) {
        try {
            // Any arguments from Lua are ignored; the object always comes from the parameterless
            // constructor.
            C2062_GC_GANG_WAR_GET_POINT_PROGRESS self = new C2062_GC_GANG_WAR_GET_POINT_PROGRESS();
            SLua.LuaObject.pushValue(l, self);
            return 1;
        } catch (System.Exception e) {
            // The full exception text becomes the Lua error message; 0 means no results were
            // pushed.
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_CmdKey(System.IntPtr l) {
        try {
            // The value is a constant, so no checkSelf is needed and it can be read from the type
            // without an instance.
            SLua.LuaObject.pushValue(l, 20621022);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_status(System.IntPtr l) {
        try {
            // checkSelf reads the object in stack slot 1; if that slot holds another type, the
            // explicit cast throws InvalidCastException and the catch turns it into a Lua error.
            C2062_GC_GANG_WAR_GET_POINT_PROGRESS self = (C2062_GC_GANG_WAR_GET_POINT_PROGRESS)SLua.LuaObject.checkSelf(l);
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
            C2062_GC_GANG_WAR_GET_POINT_PROGRESS self = (C2062_GC_GANG_WAR_GET_POINT_PROGRESS)SLua.LuaObject.checkSelf(l);
            short value;
            // Slot 2 holds the value assigned from Lua, converted to the field's short type.
            SLua.LuaObject.checkType(l, 2, out value);
            self.status = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_gangId(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_GET_POINT_PROGRESS self = (C2062_GC_GANG_WAR_GET_POINT_PROGRESS)SLua.LuaObject.checkSelf(l);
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
            C2062_GC_GANG_WAR_GET_POINT_PROGRESS self = (C2062_GC_GANG_WAR_GET_POINT_PROGRESS)SLua.LuaObject.checkSelf(l);
            long value;
            SLua.LuaObject.checkType(l, 2, out value);
            self.gangId = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_progressList(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_GET_POINT_PROGRESS self = (C2062_GC_GANG_WAR_GET_POINT_PROGRESS)SLua.LuaObject.checkSelf(l);
            // Casting to object[] is a reference conversion with no copy; it selects pushValue's
            // object-array overload.
            SLua.LuaObject.pushValue(l, (object[])self.progressList);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_progressList(System.IntPtr l) {
        try {
            C2062_GC_GANG_WAR_GET_POINT_PROGRESS self = (C2062_GC_GANG_WAR_GET_POINT_PROGRESS)SLua.LuaObject.checkSelf(l);
            listProgress[] value;
            // The generic overload converts the Lua value into a listProgress[]; assigning it
            // replaces the whole array rather than editing elements.
            SLua.LuaObject.checkType<listProgress[]>(l, 2, out value);
            self.progressList = value;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    public static void reg(System.IntPtr l) {
        SLua.LuaObject.getTypeTable(l, "C2062_GC_GANG_WAR_GET_POINT_PROGRESS");
        // A null setter makes CmdKey read-only from Lua, and false registers it on the type itself
        // rather than on each instance.
        SLua.LuaObject.addMember(l, "CmdKey", new LuaInterface.LuaCSFunction(get_CmdKey), (LuaInterface.LuaCSFunction)null, false);
        SLua.LuaObject.addMember(l, "status", new LuaInterface.LuaCSFunction(get_status), new LuaInterface.LuaCSFunction(set_status), true);
        SLua.LuaObject.addMember(l, "gangId", new LuaInterface.LuaCSFunction(get_gangId), new LuaInterface.LuaCSFunction(set_gangId), true);
        SLua.LuaObject.addMember(l, "progressList", new LuaInterface.LuaCSFunction(get_progressList), new LuaInterface.LuaCSFunction(set_progressList), true);
        // Binds constructor as Lua's way to create instances and names Net.Package.ProtocolBase as
        // the parent type of this binding.
        SLua.LuaObject.createTypeMetatable(l, new LuaInterface.LuaCSFunction(constructor), typeof(C2062_GC_GANG_WAR_GET_POINT_PROGRESS), typeof(Net.Package.ProtocolBase));
    }
}
