/// <summary>
/// Exposes C2006_GC_ADD_TREASURE to Lua: a constant CmdKey, a read/write Int16 status, and the
/// listAllTreasures array of allTreasuresList. Each callback takes the object at stack slot 1,
/// pushes any result, and returns the count of pushed values. Exceptions are raised in the script
/// as Lua errors carrying the exception text. reg opens the type table, adds these three members,
/// and finishes the metatable with Net.Package.ProtocolBase as parent.
/// </summary>
public class Lua_C2006_GC_ADD_TREASURE : SLua.LuaObject
{
 public Lua_C2006_GC_ADD_TREASURE() {}
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int constructor(System.IntPtr l)
 {
  try
  {
   C2006_GC_ADD_TREASURE o = new C2006_GC_ADD_TREASURE();
   SLua.LuaObject.pushValue(l,o);
   return 1;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 /// <summary>
 /// CmdKey ignores any instance and pushes the same fixed integer each time. reg gives it no setter
 /// and does not mark it as an instance member.
 /// </summary>
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int get_CmdKey(System.IntPtr l)
 {
  try
  {
   SLua.LuaObject.pushValue(l,20061020);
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
   C2006_GC_ADD_TREASURE self=(C2006_GC_ADD_TREASURE)SLua.LuaObject.checkSelf(l);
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
   C2006_GC_ADD_TREASURE self=(C2006_GC_ADD_TREASURE)SLua.LuaObject.checkSelf(l);
   System.Int16 v;
   // status is read from slot 2 as Int16, the field's type, before the assignment. A failed read
   // therefore leaves status as it was.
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
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int get_listAllTreasures(System.IntPtr l)
 {
  try
  {
   C2006_GC_ADD_TREASURE self=(C2006_GC_ADD_TREASURE)SLua.LuaObject.checkSelf(l);
   // This pushes the whole listAllTreasures array as one value, so the script receives a single
   // result.
   SLua.LuaObject.pushValue(l,self.listAllTreasures);
   return 1;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int set_listAllTreasures(System.IntPtr l)
 {
  try
  {
   C2006_GC_ADD_TREASURE self=(C2006_GC_ADD_TREASURE)SLua.LuaObject.checkSelf(l);
   allTreasuresList[] v;
   // Whatever checkType produces from slot 2 as allTreasuresList[] replaces listAllTreasures as a
   // whole. No per-element merge takes place.
   SLua.LuaObject.checkType(l,2,out v);
   self.listAllTreasures=v;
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
  SLua.LuaObject.getTypeTable(l,"C2006_GC_ADD_TREASURE");
  // The false flag and the missing setter make CmdKey read-only and not tied to an instance,
  // unlike status and listAllTreasures below.
  SLua.LuaObject.addMember(l,"CmdKey",get_CmdKey,null,false);
  SLua.LuaObject.addMember(l,"status",get_status,set_status,true);
  SLua.LuaObject.addMember(l,"listAllTreasures",get_listAllTreasures,set_listAllTreasures,true);
  // This must come after the addMember calls. It turns the filled table into the metatable and
  // binds constructor for scripts.
  SLua.LuaObject.createTypeMetatable(l,constructor, typeof(C2006_GC_ADD_TREASURE),typeof(Net.Package.ProtocolBase));
 }
}
