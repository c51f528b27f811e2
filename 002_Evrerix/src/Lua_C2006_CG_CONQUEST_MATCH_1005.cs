/// <summary>
/// Binds C2006_CG_CONQUEST_MATCH_1005 into Lua with just a constructor. reg opens the type table by
/// name, adds no members, and builds the metatable with Net.Package.ProtocolBase as parent.
/// </summary>
public class Lua_C2006_CG_CONQUEST_MATCH_1005 : SLua.LuaObject
{
 public Lua_C2006_CG_CONQUEST_MATCH_1005() {}
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int constructor(System.IntPtr l)
 {
  try
  {
   C2006_CG_CONQUEST_MATCH_1005 o = new C2006_CG_CONQUEST_MATCH_1005();
   SLua.LuaObject.pushValue(l,o);
   return 1;
  }
  catch(System.Exception e)
  {
   LuaInterface.LuaDLL.luaL_error(l, e.ToString());
   return 0;
  }
 }
 static public void reg(System.IntPtr l)
 {
  SLua.LuaObject.getTypeTable(l,"C2006_CG_CONQUEST_MATCH_1005");
  SLua.LuaObject.createTypeMetatable(l,constructor, typeof(C2006_CG_CONQUEST_MATCH_1005),typeof(Net.Package.ProtocolBase));
 }
}
