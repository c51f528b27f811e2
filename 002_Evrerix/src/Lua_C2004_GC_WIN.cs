/// <summary>
/// Lets Lua scripts create and use C2004_GC_WIN objects through SLua, with a constant CmdKey and
/// read/write status, battle_id and win_camp. Every callback reads from the Lua stack at l, pushes
/// any result, and returns how many values it pushed. A .NET exception is turned into a Lua error
/// carrying its text. reg wires these callbacks into the type's Lua table.
/// </summary>
public class Lua_C2004_GC_WIN : SLua.LuaObject
{
 public Lua_C2004_GC_WIN() {}
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int constructor(System.IntPtr l)
 {
  try
  {
   C2004_GC_WIN o = new C2004_GC_WIN();
   SLua.LuaObject.pushValue(l,o);
   return 1;
  }
  catch(System.Exception e)
  {
   // luaL_error raises the failure as a Lua error in the calling script, carrying the full
   // exception text, so the exception does not pass into native code.
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 /// <summary>
 /// CmdKey reads no instance. It pushes the same fixed integer on every call, and reg gives it no
 /// setter, so scripts can only read it.
 /// </summary>
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int get_CmdKey(System.IntPtr l)
 {
  try
  {
   SLua.LuaObject.pushValue(l,20041026);
   return 1;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int get_status(System.IntPtr l)
 {
  try
  {
   C2004_GC_WIN self=(C2004_GC_WIN)SLua.LuaObject.checkSelf(l);
   SLua.LuaObject.pushValue(l,self.status);
   return 1;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int set_status(System.IntPtr l)
 {
  try
  {
   C2004_GC_WIN self=(C2004_GC_WIN)SLua.LuaObject.checkSelf(l);
   System.Int16 v;
   // A setter takes the object at stack slot 1 and the new value at slot 2. status is read as
   // Int16 to match the field, and the setter returns 0 because it pushes nothing.
   SLua.LuaObject.checkType(l,2,out v);
   self.status=v;
   return 0;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int get_battle_id(System.IntPtr l)
 {
  try
  {
   C2004_GC_WIN self=(C2004_GC_WIN)SLua.LuaObject.checkSelf(l);
   SLua.LuaObject.pushValue(l,self.battle_id);
   return 1;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int set_battle_id(System.IntPtr l)
 {
  try
  {
   C2004_GC_WIN self=(C2004_GC_WIN)SLua.LuaObject.checkSelf(l);
   System.Int32 v;
   // The value is read before the field is touched, so if reading slot 2 as Int32 fails, battle_id
   // keeps its old value.
   SLua.LuaObject.checkType(l,2,out v);
   self.battle_id=v;
   return 0;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int get_win_camp(System.IntPtr l)
 {
  try
  {
   C2004_GC_WIN self=(C2004_GC_WIN)SLua.LuaObject.checkSelf(l);
   SLua.LuaObject.pushValue(l,self.win_camp);
   return 1;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int set_win_camp(System.IntPtr l)
 {
  try
  {
   C2004_GC_WIN self=(C2004_GC_WIN)SLua.LuaObject.checkSelf(l);
   System.Int32 v;
   SLua.LuaObject.checkType(l,2,out v);
   self.win_camp=v;
   return 0;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 static public void reg(System.IntPtr l)
 {
  // getTypeTable must come first: the addMember calls after it fill the table it opens for this
  // type name.
  SLua.LuaObject.getTypeTable(l,"C2004_GC_WIN");
  SLua.LuaObject.addMember(l,"CmdKey",get_CmdKey,null,false);
  SLua.LuaObject.addMember(l,"status",get_status,set_status,true);
  SLua.LuaObject.addMember(l,"battle_id",get_battle_id,set_battle_id,true);
  SLua.LuaObject.addMember(l,"win_camp",get_win_camp,set_win_camp,true);
  // This closes the registration. It binds constructor as the Lua-side creator and sets
  // Net.Package.ProtocolBase as the parent type.
  SLua.LuaObject.createTypeMetatable(l,constructor, typeof(C2004_GC_WIN),typeof(Net.Package.ProtocolBase));
 }
}
