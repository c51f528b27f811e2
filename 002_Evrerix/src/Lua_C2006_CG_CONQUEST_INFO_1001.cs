/// <summary>
/// Makes C2006_CG_CONQUEST_INFO_1001 constructible from Lua and exposes nothing else of its own.
/// constructor pushes one new instance, and any exception becomes a Lua error carrying the
/// exception text.
/// </summary>
public class Lua_C2006_CG_CONQUEST_INFO_1001 : SLua.LuaObject
{
 public Lua_C2006_CG_CONQUEST_INFO_1001() {}
 [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))] static public int constructor(System.IntPtr l)
 {
  try
  {
   C2006_CG_CONQUEST_INFO_1001 o = new C2006_CG_CONQUEST_INFO_1001();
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
  SLua.LuaObject.getTypeTable(l,"C2006_CG_CONQUEST_INFO_1001");
  SLua.LuaObject.createTypeMetatable(l,constructor, typeof(C2006_CG_CONQUEST_INFO_1001),typeof(Net.Package.ProtocolBase));
 }
}
