/// <summary>
/// Registers C2006_CG_CONQUEST_DATA_1021 with SLua with a constructor only, adding no members of
/// its own. reg opens the type table and then seals it with Net.Package.ProtocolBase as parent.
/// </summary>
public class Lua_C2006_CG_CONQUEST_DATA_1021 : SLua.LuaObject
{
 public Lua_C2006_CG_CONQUEST_DATA_1021() {}
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int constructor(System.IntPtr l)
 {
  try
  {
   C2006_CG_CONQUEST_DATA_1021 o = new C2006_CG_CONQUEST_DATA_1021();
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
  SLua.LuaObject.getTypeTable(l,"C2006_CG_CONQUEST_DATA_1021");
  SLua.LuaObject.createTypeMetatable(l,constructor, typeof(C2006_CG_CONQUEST_DATA_1021),typeof(Net.Package.ProtocolBase));
 }
}
