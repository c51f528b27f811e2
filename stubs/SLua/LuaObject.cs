// Stand-in for SLua's runtime (LuaObject, LuaState, LuaTable, LuaFunction) on the KeraLua package: real Lua 5.4 type tables, metatables and object userdata.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;
using LuaInterface;

namespace SLua
{
    /// <summary>
    /// The base of the generated bindings. A binding's reg(l) opens a type table (getTypeTable), fills it with
    /// properties and methods (addMember) and seals it (createTypeMetatable): the type's name becomes a global
    /// that constructs instances when called and holds the static members; instances are userdata whose
    /// metatable looks members up in the type's table, then in its parent type's.
    /// </summary>
    public class LuaObject
    {
        const string Boot = @"
local reg, helpers = {}, {}
local ERR = ...
local function lookup(cls, k)
  while cls do
    local m = cls.members[k]
    if m ~= nil then return m end
    cls = cls.parent and reg[cls.parent]
  end
end
local function check(a, ...)
  if a == ERR then error((...), 2) end
  return a, ...
end
local function wrap(f)
  if f == nil then return nil end
  return function(...) return check(f(...)) end
end
function helpers.newclass(name) return { name = name, members = {} } end
function helpers.addprop(cls, name, get, set, instance)
  cls.members[name] = { get = wrap(get), set = wrap(set), instance = instance }
end
function helpers.addmethod(cls, name, f, instance)
  cls.members[name] = { method = wrap(f), instance = instance }
end
function helpers.seal(cls, fullname, parent, ctor, gc)
  cls.parent = parent
  reg[fullname] = cls
  local inst = { __slua = true, __name = fullname, __gc = gc }
  inst.__index = function(self, k)
    local m = lookup(cls, k)
    if m == nil then return nil end
    if m.method then return m.method end
    if m.get then return m.get(self) end
  end
  inst.__newindex = function(self, k, v)
    local m = lookup(cls, k)
    if m == nil or m.set == nil then error(string.format(""%s.%s is missing or read-only"", cls.name, tostring(k)), 2) end
    m.set(self, v)
  end
  inst.__tostring = function(self) return fullname end
  local static = setmetatable({}, {
    __index = function(t, k)
      local m = lookup(cls, k)
      if m == nil then return nil end
      if m.method then return m.method end
      if m.get and not m.instance then return m.get(t) end
    end,
    __newindex = function(t, k, v)
      local m = lookup(cls, k)
      if m == nil or m.set == nil or m.instance then error(string.format(""%s.%s is missing or read-only"", cls.name, tostring(k)), 2) end
      m.set(t, v)
    end,
    __call = function(t, ...) return wrap(ctor)(t, ...) end,
  })
  local g, path = _G, {}
  for part in string.gmatch(cls.name, '[^%.]+') do path[#path + 1] = part end
  for i = 1, #path - 1 do g[path[i]] = g[path[i]] or {}; g = g[path[i]] end
  g[path[#path]] = static
  return inst
end
return helpers
";
        /// <summary>What one Lua state holds on the C# side: the objects its userdata stand for.</summary>
        internal sealed class StateData
        {
            internal readonly Dictionary<int, object> objects = new Dictionary<int, object>();
            internal readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
            internal int nextId = 1;
            internal readonly Dictionary<Type, string> metatables = new Dictionary<Type, string>();
        }

        static readonly Dictionary<IntPtr, StateData> states = new Dictionary<IntPtr, StateData>();
        static readonly List<KeraLua.LuaFunction> keepAlive = new List<KeraLua.LuaFunction>();
        static readonly Dictionary<LuaCSFunction, KeraLua.LuaFunction> trampolines = new Dictionary<LuaCSFunction, KeraLua.LuaFunction>();
        [ThreadStatic] static string pendingError;
        static readonly KeraLua.LuaFunction gcFunction = CollectUserData;

        internal static Lua Main(IntPtr l) => Lua.FromIntPtr(l).MainThread;

        internal static StateData Data(IntPtr l)
        {
            var main = Main(l);
            if (!states.TryGetValue(main.Handle, out var d))
            {
                states[main.Handle] = d = new StateData();
                Init(main);
            }
            return d;
        }
        internal static void Forget(IntPtr l) => states.Remove(l);

        static void Init(Lua L)
        {
            L.NewTable();
            L.PushCopy(-1);
            L.SetField((int)LuaRegistry.Index, "__slua_err");
            if (L.LoadString(Boot, "slua") != LuaStatus.OK) throw new LuaException(L.ToString(-1));
            L.Insert(-2);
            if (L.PCall(1, 1, 0) != LuaStatus.OK) throw new LuaException(L.ToString(-1));
            L.SetField((int)LuaRegistry.Index, "__slua_helpers");
            L.NewTable();
            L.NewTable();
            L.PushString("v");
            L.SetField(-2, "__mode");
            L.SetMetaTable(-2);
            L.SetField((int)LuaRegistry.Index, "__slua_userdata");
            // userdata of types with no binding
            L.NewTable();
            L.PushBoolean(true);
            L.SetField(-2, "__slua");
            L.PushCFunction(gcFunction);
            L.SetField(-2, "__gc");
            L.SetField((int)LuaRegistry.Index, "slua:object");
        }

        /// <summary>Called by LuaDLL.luaL_error: the error is raised when the running C# function returns.</summary>
        internal static void RaiseOnReturn(string message) { pendingError = message ?? "error"; }

        /// <summary>The native callback that runs a binding's function and turns a recorded error into a Lua error.</summary>
        internal static KeraLua.LuaFunction Trampoline(LuaCSFunction f)
        {
            if (trampolines.TryGetValue(f, out var t)) return t;
            t = l =>
            {
                int n;
                pendingError = null;
                try { n = f(l); }
                catch (Exception e) { pendingError = e.ToString(); n = 0; }
                if (pendingError == null) return n;
                var L = Lua.FromIntPtr(l);
                L.SetTop(0);
                L.GetField((int)LuaRegistry.Index, "__slua_err");
                L.PushString(pendingError);
                pendingError = null;
                return 2;
            };
            trampolines[f] = t;
            keepAlive.Add(t);
            return t;
        }

        static void CallHelper(Lua L, string name, int args, int results)
        {
            L.GetField((int)LuaRegistry.Index, "__slua_helpers");
            L.GetField(-1, name);
            L.Remove(-2);
            L.Insert(-(args + 1));
            if (L.PCall(args, results, 0) != LuaStatus.OK)
            {
                string msg = L.ToString(-1);
                L.Pop(1);
                throw new LuaException(msg);
            }
        }

        static void PushFunction(Lua L, LuaCSFunction f)
        {
            if (f == null) L.PushNil();
            else L.PushCFunction(Trampoline(f));
        }

        /// <summary>Opens the type table that addMember fills, leaving it on the stack.</summary>
        public static void getTypeTable(IntPtr l, string name)
        {
            Data(l);
            var L = Lua.FromIntPtr(l);
            L.PushString(name);
            CallHelper(L, "newclass", 1, 1);
        }

        /// <summary>A property: get and set take the object (or the type table, for a static one) as argument 1, set the value as 2.</summary>
        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            var L = Lua.FromIntPtr(l);
            L.PushCopy(-1);
            L.PushString(name);
            PushFunction(L, get);
            PushFunction(L, set);
            L.PushBoolean(instance);
            CallHelper(L, "addprop", 5, 0);
        }
        /// <summary>A method under its C# name, called with the object as argument 1 (obj:Method(...)).</summary>
        public static void addMember(IntPtr l, LuaCSFunction func) => addMember(l, func, true);
        public static void addMember(IntPtr l, LuaCSFunction func, bool instance) => addMember(l, func.Method.Name, func, instance);
        public static void addMember(IntPtr l, string name, LuaCSFunction func, bool instance)
        {
            var L = Lua.FromIntPtr(l);
            L.PushCopy(-1);
            L.PushString(name);
            PushFunction(L, func);
            L.PushBoolean(instance);
            CallHelper(L, "addmethod", 4, 0);
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self) => createTypeMetatable(l, con, self, null);
        /// <summary>Seals the type table on the stack: its global, its constructor, and the metatable of its instances.</summary>
        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            var d = Data(l);
            var L = Lua.FromIntPtr(l);
            L.PushString(self.FullName);
            if (parent != null) L.PushString(parent.FullName); else L.PushNil();
            PushFunction(L, con);
            L.PushCFunction(gcFunction);
            CallHelper(L, "seal", 5, 1);
            L.SetField((int)LuaRegistry.Index, "slua:" + self.FullName);
            d.metatables[self] = "slua:" + self.FullName;
        }

        static int CollectUserData(IntPtr l)
        {
            var L = Lua.FromIntPtr(l);
            var p = L.ToUserData(1);
            if (p != IntPtr.Zero && states.TryGetValue(L.MainThread.Handle, out var d))
            {
                int id = Marshal.ReadInt32(p);
                if (d.objects.TryGetValue(id, out var o)) { d.objects.Remove(id); d.ids.Remove(o); }
            }
            return 0;
        }

        public static void pushValue(IntPtr l, int v) => Lua.FromIntPtr(l).PushInteger(v);
        public static void pushValue(IntPtr l, long v) => Lua.FromIntPtr(l).PushInteger(v);
        public static void pushValue(IntPtr l, short v) => Lua.FromIntPtr(l).PushInteger(v);
        public static void pushValue(IntPtr l, byte v) => Lua.FromIntPtr(l).PushInteger(v);
        public static void pushValue(IntPtr l, float v) => Lua.FromIntPtr(l).PushNumber(v);
        public static void pushValue(IntPtr l, double v) => Lua.FromIntPtr(l).PushNumber(v);
        public static void pushValue(IntPtr l, bool v) => Lua.FromIntPtr(l).PushBoolean(v);
        public static void pushValue(IntPtr l, string v) { if (v == null) Lua.FromIntPtr(l).PushNil(); else Lua.FromIntPtr(l).PushString(v); }
        /// <summary>An array (and a List) goes to Lua as a table with its elements at 1..n.</summary>
        public static void pushValue(IntPtr l, Array a)
        {
            var L = Lua.FromIntPtr(l);
            if (a == null) { L.PushNil(); return; }
            L.NewTable();
            for (int i = 0; i < a.Length; i++) { pushValue(l, a.GetValue(i)); L.RawSetInteger(-2, i + 1); }
        }
        public static void pushValue(IntPtr l, object o)
        {
            var L = Lua.FromIntPtr(l);
            switch (o)
            {
                case null: L.PushNil(); return;
                case bool b: L.PushBoolean(b); return;
                case string s: L.PushString(s); return;
                case Enum e: L.PushInteger(System.Convert.ToInt64(e)); return;
                case int or long or short or byte or sbyte or ushort or uint: L.PushInteger(System.Convert.ToInt64(o)); return;
                case float or double or decimal or ulong: L.PushNumber(System.Convert.ToDouble(o)); return;
                case Array a: pushValue(l, a); return;
                case System.Collections.IList list when o.GetType().IsGenericType:
                    L.NewTable();
                    for (int i = 0; i < list.Count; i++) { pushValue(l, list[i]); L.RawSetInteger(-2, i + 1); }
                    return;
                case LuaVar v: v.Push(l); return;
                case LuaCSFunction f: L.PushCFunction(Trampoline(f)); return;
            }
            pushObject(l, o);
        }

        /// <summary>A C# object as userdata: the same object always gives the same userdata while Lua holds it.</summary>
        public static void pushObject(IntPtr l, object o)
        {
            var d = Data(l);
            var L = Lua.FromIntPtr(l);
            L.GetField((int)LuaRegistry.Index, "__slua_userdata");
            if (d.ids.TryGetValue(o, out int id))
            {
                if (L.RawGetInteger(-1, id) == LuaType.UserData) { L.Remove(-2); return; }
                L.Pop(1);
            }
            else
            {
                id = d.nextId++;
                d.objects[id] = o;
                d.ids[o] = id;
            }
            var p = L.NewUserData(4);
            Marshal.WriteInt32(p, id);
            L.GetField((int)LuaRegistry.Index, MetatableOf(d, o.GetType()));
            L.SetMetaTable(-2);
            L.PushCopy(-1);
            L.RawSetInteger(-3, id);
            L.Remove(-2);
        }

        static string MetatableOf(StateData d, Type t)
        {
            for (var k = t; k != null; k = k.BaseType)
                if (d.metatables.TryGetValue(k, out var name)) return name;
            return "slua:object";
        }

        /// <summary>The C# object a userdata made by pushObject stands for, or null.</summary>
        internal static object UserDataObject(IntPtr l, int p)
        {
            var L = Lua.FromIntPtr(l);
            if (L.Type(p) != LuaType.UserData || !L.GetMetaTable(p)) return null;
            bool ours = L.GetField(-1, "__slua") == LuaType.Boolean;
            L.Pop(2);
            if (!ours) return null;
            int id = Marshal.ReadInt32(L.ToUserData(p));
            return Data(l).objects.TryGetValue(id, out var o) ? o : null;
        }

        /// <summary>Any Lua value as C#: numbers as double, tables and functions as LuaTable and LuaFunction, userdata as its object.</summary>
        public static object checkVar(IntPtr l, int p)
        {
            var L = Lua.FromIntPtr(l);
            switch (L.Type(p))
            {
                case LuaType.None:
                case LuaType.Nil: return null;
                case LuaType.Boolean: return L.ToBoolean(p);
                case LuaType.Number: return L.ToNumber(p);
                case LuaType.String: return L.ToString(p, false);
                case LuaType.Table: return new LuaTable(l, p);
                case LuaType.Function: return new LuaFunction(l, p);
                case LuaType.UserData: return UserDataObject(l, p);
                default: return null;
            }
        }

        /// <summary>Argument 1, the object a member is called on.</summary>
        public static object checkSelf(IntPtr l)
        {
            var o = UserDataObject(l, 1);
            if (o == null) throw new ArgumentException("arg 1 expect self, but get " + Lua.FromIntPtr(l).TypeName(1));
            return o;
        }

        static long CheckInteger(IntPtr l, int p, string expected)
        {
            var L = Lua.FromIntPtr(l);
            if (L.Type(p) != LuaType.Number) throw new ArgumentException($"expect {expected} at argument {p}, got {L.TypeName(p)}");
            if (L.IsInteger(p)) return L.ToInteger(p);
            double d = L.ToNumber(p);
            if (d != Math.Floor(d)) throw new ArgumentException($"expect {expected} at argument {p}, got a fraction {d}");
            return checked((long)d);
        }
        public static bool checkType(IntPtr l, int p, out int v) { v = checked((int)CheckInteger(l, p, "int")); return true; }
        public static bool checkType(IntPtr l, int p, out short v) { v = checked((short)CheckInteger(l, p, "short")); return true; }
        public static bool checkType(IntPtr l, int p, out long v) { v = CheckInteger(l, p, "long"); return true; }
        public static bool checkType(IntPtr l, int p, out byte v) { v = checked((byte)CheckInteger(l, p, "byte")); return true; }
        public static bool checkType(IntPtr l, int p, out float v) { v = (float)CheckNumber(l, p); return true; }
        public static bool checkType(IntPtr l, int p, out double v) { v = CheckNumber(l, p); return true; }
        public static bool checkType(IntPtr l, int p, out bool v)
        {
            var L = Lua.FromIntPtr(l);
            if (L.Type(p) != LuaType.Boolean) throw new ArgumentException($"expect bool at argument {p}, got {L.TypeName(p)}");
            v = L.ToBoolean(p);
            return true;
        }
        public static bool checkType(IntPtr l, int p, out string v)
        {
            var L = Lua.FromIntPtr(l);
            var t = L.Type(p);
            if (t == LuaType.Nil) { v = null; return true; }
            if (t != LuaType.String && t != LuaType.Number) throw new ArgumentException($"expect string at argument {p}, got {L.TypeName(p)}");
            v = L.ToString(p, false);
            return true;
        }
        static double CheckNumber(IntPtr l, int p)
        {
            var L = Lua.FromIntPtr(l);
            if (L.Type(p) != LuaType.Number) throw new ArgumentException($"expect number at argument {p}, got {L.TypeName(p)}");
            return L.ToNumber(p);
        }
        /// <summary>An object, a LuaTable or LuaFunction, or an array or List read from a table's 1..n.</summary>
        public static bool checkType<T>(IntPtr l, int p, out T v)
        {
            v = (T)ConvertArg(l, p, typeof(T));
            return true;
        }

        internal static object ConvertArg(IntPtr l, int p, Type t)
        {
            var L = Lua.FromIntPtr(l);
            if (p < 0) p = L.GetTop() + p + 1;
            var lt = L.Type(p);
            if (lt == LuaType.Nil || lt == LuaType.None)
            {
                if (t.IsValueType) throw new ArgumentException($"expect {t.Name} at argument {p}, got nil");
                return null;
            }
            if (t == typeof(object)) return checkVar(l, p);
            if (t == typeof(string)) { checkType(l, p, out string s); return s; }
            if (t == typeof(bool)) { checkType(l, p, out bool b); return b; }
            if (t.IsEnum) return Enum.ToObject(t, CheckInteger(l, p, t.Name));
            if (t == typeof(float) || t == typeof(double)) return System.Convert.ChangeType(CheckNumber(l, p), t);
            if (t.IsPrimitive) return System.Convert.ChangeType(CheckInteger(l, p, t.Name), t);
            if (t == typeof(LuaTable) && lt == LuaType.Table) return new LuaTable(l, p);
            if (t == typeof(LuaFunction) && lt == LuaType.Function) return new LuaFunction(l, p);
            if (t.IsArray && lt == LuaType.Table)
            {
                var et = t.GetElementType();
                int n = (int)L.Length(p);
                var a = Array.CreateInstance(et, n);
                for (int i = 1; i <= n; i++)
                {
                    L.RawGetInteger(p, i);
                    try { a.SetValue(ConvertArg(l, -1, et), i - 1); }
                    finally { L.Pop(1); }
                }
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && lt == LuaType.Table)
            {
                var et = t.GetGenericArguments()[0];
                var list = (System.Collections.IList)Activator.CreateInstance(t);
                int n = (int)L.Length(p);
                for (int i = 1; i <= n; i++)
                {
                    L.RawGetInteger(p, i);
                    try { list.Add(ConvertArg(l, -1, et)); }
                    finally { L.Pop(1); }
                }
                return list;
            }
            var o = UserDataObject(l, p);
            if (o != null && t.IsInstanceOfType(o)) return o;
            throw new ArgumentException($"expect {t.Name} at argument {p}, got {(o != null ? o.GetType().Name : L.TypeName(p))}");
        }

        public static int error(IntPtr l, string message) => LuaDLL.luaL_error(l, message);
        public static int error(IntPtr l, Exception e) => LuaDLL.luaL_error(l, e.Message);
    }

    public class LuaException : Exception { public LuaException(string message) : base(message) { } }

    /// <summary>A Lua value held by a registry reference, so C# may keep it between calls.</summary>
    public abstract class LuaVar : IDisposable
    {
        protected readonly IntPtr state;
        protected int reference;
        protected LuaVar(IntPtr l, int p)
        {
            var L = Lua.FromIntPtr(l);
            state = L.MainThread.Handle;
            L.PushCopy(p);
            reference = L.Ref(LuaRegistry.Index);
        }
        protected Lua L => Lua.FromIntPtr(state);
        internal void Push(IntPtr l) => Lua.FromIntPtr(l).RawGetInteger(LuaRegistry.Index, reference);
        public void Dispose()
        {
            if (reference != 0) { L.Unref(LuaRegistry.Index, reference); reference = 0; }
        }
    }

    public class LuaTable : LuaVar, IEnumerable<KeyValuePair<object, object>>
    {
        public LuaTable(IntPtr l, int p) : base(l, p) { }
        /// <summary>The length of the array part (1..n).</summary>
        public int Count() { Push(state); int n = (int)L.Length(-1); L.Pop(1); return n; }
        public int length() => Count();
        public object this[int index]
        {
            get { Push(state); L.RawGetInteger(-1, index); var v = LuaObject.checkVar(state, -1); L.Pop(2); return v; }
            set { Push(state); LuaObject.pushValue(state, value); L.RawSetInteger(-2, index); L.Pop(1); }
        }
        public object this[string key]
        {
            get { Push(state); L.GetField(-1, key); var v = LuaObject.checkVar(state, -1); L.Pop(2); return v; }
            set { Push(state); LuaObject.pushValue(state, value); L.SetField(-2, key); L.Pop(1); }
        }
        public IEnumerator<KeyValuePair<object, object>> GetEnumerator()
        {
            var items = new List<KeyValuePair<object, object>>();
            Push(state);
            L.PushNil();
            while (L.Next(-2))
            {
                items.Add(new KeyValuePair<object, object>(LuaObject.checkVar(state, -2), LuaObject.checkVar(state, -1)));
                L.Pop(1);
            }
            L.Pop(1);
            return items.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class LuaFunction : LuaVar
    {
        public LuaFunction(IntPtr l, int p) : base(l, p) { }
        /// <summary>Calls the function; its first result comes back (null for none). A Lua error throws LuaException.</summary>
        public object call(params object[] args)
        {
            int top = L.GetTop();
            Push(state);
            foreach (var a in args ?? new object[] { null }) LuaObject.pushValue(state, a);
            if (L.PCall(args?.Length ?? 1, -1, 0) != LuaStatus.OK)
            {
                string msg = L.ToString(-1, false);
                L.SetTop(top);
                throw new LuaException(msg);
            }
            // Only the first result is kept, so a function ending in return 1, 2 gives 1. SLua's
            // LuaFunction.call gives an object[] when there are several results.
            object r = L.GetTop() > top ? LuaObject.checkVar(state, top + 1) : null;
            L.SetTop(top);
            return r;
        }
        public object call() => call(new object[0]);
    }

    /// <summary>A Lua state with the standard libraries; its Handle is the IntPtr the bindings take.</summary>
    public class LuaState : IDisposable
    {
        readonly Lua lua = new Lua(true);
        public IntPtr L => lua.Handle;
        public LuaState() { LuaObject.Data(L); }
        /// <summary>Runs a chunk; its first result comes back. A Lua error throws LuaException.</summary>
        public object doString(string chunk) => doString(chunk, "chunk");
        public object doString(string chunk, string name)
        {
            int top = lua.GetTop();
            if (lua.LoadString(chunk, name) != LuaStatus.OK || lua.PCall(0, -1, 0) != LuaStatus.OK)
            {
                string msg = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            // As in LuaFunction.call, later results are dropped, where SLua would give them all as
            // an array.
            object r = lua.GetTop() > top ? LuaObject.checkVar(L, top + 1) : null;
            lua.SetTop(top);
            return r;
        }
        /// <summary>
        /// Reads or writes one global by its plain name. SLua's LuaState indexer also follows a
        /// dotted path such as a.b.c through nested tables.
        /// </summary>
        public object this[string global]
        {
            get { lua.GetGlobal(global); var v = LuaObject.checkVar(L, -1); lua.Pop(1); return v; }
            set { LuaObject.pushValue(L, value); lua.SetGlobal(global); }
        }
        public void Dispose() { LuaObject.Forget(L); lua.Dispose(); }
    }
}
