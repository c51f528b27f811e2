/// <summary>
/// Lets Lua create C2006_CG_RECEIVE_C_WIN_TREASURE_1013 and read or write its treasureId. The
/// callbacks return the count of values they push: one for the constructor and getter, none for the
/// setter. reg opens the type table, adds the member, and then seals the table.
/// </summary>
public class Lua_C2006_CG_RECEIVE_C_WIN_TREASURE_1013 : SLua.LuaObject
{
 public Lua_C2006_CG_RECEIVE_C_WIN_TREASURE_1013() {}
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int constructor(System.IntPtr l)
 {
  try
  {
   C2006_CG_RECEIVE_C_WIN_TREASURE_1013 o = new C2006_CG_RECEIVE_C_WIN_TREASURE_1013();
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
   // checkSelf yields the object the script indexed, found at stack slot 1. If that fails, control
   // goes to the catch and the script sees a Lua error.
   C2006_CG_RECEIVE_C_WIN_TREASURE_1013 self=(C2006_CG_RECEIVE_C_WIN_TREASURE_1013)SLua.LuaObject.checkSelf(l);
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
   C2006_CG_RECEIVE_C_WIN_TREASURE_1013 self=(C2006_CG_RECEIVE_C_WIN_TREASURE_1013)SLua.LuaObject.checkSelf(l);
   System.Int32 v;
   // The Int32 is read from slot 2 before treasureId is assigned, so a failed read leaves the old
   // value in place.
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
  SLua.LuaObject.getTypeTable(l,"C2006_CG_RECEIVE_C_WIN_TREASURE_1013");
  // The final true makes treasureId an instance member with both a getter and a setter.
  SLua.LuaObject.addMember(l,"treasureId",get_treasureId,set_treasureId,true);
  SLua.LuaObject.createTypeMetatable(l,constructor, typeof(C2006_CG_RECEIVE_C_WIN_TREASURE_1013),typeof(Net.Package.ProtocolBase));
 }
}
