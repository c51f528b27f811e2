/// <summary>
/// Exposes C2006_CG_RECEIVE_WOOD_TREASURE_1011 to Lua with a constructor and a read/write
/// treasureId. The callbacks follow the stack convention: the object is at slot 1, a new value at
/// slot 2, and the return value is the number of values pushed. reg ties the callbacks to the
/// type's Lua table.
/// </summary>
public class Lua_C2006_CG_RECEIVE_WOOD_TREASURE_1011 : SLua.LuaObject
{
 public Lua_C2006_CG_RECEIVE_WOOD_TREASURE_1011() {}
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int constructor(System.IntPtr l)
 {
  try
  {
   C2006_CG_RECEIVE_WOOD_TREASURE_1011 o = new C2006_CG_RECEIVE_WOOD_TREASURE_1011();
   SLua.LuaObject.pushValue(l,o);
   return 1;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int get_treasureId(System.IntPtr l)
 {
  try
  {
   C2006_CG_RECEIVE_WOOD_TREASURE_1011 self=(C2006_CG_RECEIVE_WOOD_TREASURE_1011)SLua.LuaObject.checkSelf(l);
   // This pushes treasureId as its current Int32 and returns 1, one value for the script.
   SLua.LuaObject.pushValue(l,self.treasureId);
   return 1;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int set_treasureId(System.IntPtr l)
 {
  try
  {
   C2006_CG_RECEIVE_WOOD_TREASURE_1011 self=(C2006_CG_RECEIVE_WOOD_TREASURE_1011)SLua.LuaObject.checkSelf(l);
   System.Int32 v;
   // The value is read before the assignment, so if slot 2 cannot be read as Int32, treasureId
   // stays as it was.
   SLua.LuaObject.checkType(l,2,out v);
   self.treasureId=v;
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
  SLua.LuaObject.getTypeTable(l,"C2006_CG_RECEIVE_WOOD_TREASURE_1011");
  // treasureId gets both accessors and is registered per instance.
  SLua.LuaObject.addMember(l,"treasureId",get_treasureId,set_treasureId,true);
  SLua.LuaObject.createTypeMetatable(l,constructor, typeof(C2006_CG_RECEIVE_WOOD_TREASURE_1011),typeof(Net.Package.ProtocolBase));
 }
}
