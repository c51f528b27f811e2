// Stand-in for SLua's LuaInterface layer: the LuaCSFunction callback type, its AOT attribute, and LuaDLL.luaL_error, on the KeraLua package (real Lua 5.4).
using System;

namespace LuaInterface
{
    /// <summary>A C# function callable from Lua: reads its arguments from the stack of state l, pushes its results and returns their count.</summary>
    public delegate int LuaCSFunction(IntPtr l);

    /// <summary>Marks a static method handed to native Lua; kept for the AOT platforms, it changes nothing here.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    public static class LuaDLL
    {
        /// <summary>
        /// Raises a Lua error with the message in the script that called the current C# function. The error can't
        /// unwind native frames across managed code here, so it is recorded and raised by SLua.LuaObject's call wrapper
        /// as soon as the C# function returns; the function's own return value is then ignored.
        /// </summary>
        public static int luaL_error(IntPtr l, string message)
        {
            SLua.LuaObject.RaiseOnReturn(message);
            return 0;
        }
    }
}

/// <summary>LuaDLL as the bindings that name it without a namespace reach it (a file may import both SLua and LuaInterface).</summary>
public static class LuaDLL
{
    public static int luaL_error(IntPtr l, string message) => LuaInterface.LuaDLL.luaL_error(l, message);
}
