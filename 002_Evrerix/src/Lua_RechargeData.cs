/*
 * Exposes RechargeData objects to Lua through SLua. Each static function here is a native callback
 * that reads its arguments from the Lua stack at l, works on the C# object, and returns how many
 * results it pushed. Lua code creates an object through constructor, calls Read and Write on it,
 * and reads or writes its fields through get_/set_ pairs; each pair copies one field to or from
 * the stack. reg ties these together by filling the RechargeData type table and then building its
 * metatable with DataBase as the parent type, so it must run on a Lua state before Lua can reach
 * any of the other functions. Every callback turns a thrown exception into a Lua error that
 * carries the exception text.
 */
using System;
using SLua;
using LuaInterface;
/// <summary>
/// Holds no state of its own: every member is a static callback that finds the target object on the
/// Lua stack each time it is called, so one registration serves every RechargeData instance.
/// </summary>
public class Lua_RechargeData : LuaObject {
	public Lua_RechargeData() {
	}
	/// <summary>
	/// MonoPInvokeCallback marks the method as one that native code calls back into, which
	/// ahead-of-time compiled Mono targets need for static methods handed to native code as
	/// delegates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			RechargeData o;
			o=new RechargeData();
			// pushValue places the new object on the Lua stack, and returning 1 tells Lua that one
			// result sits on top, so the Lua caller receives the object.
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// luaL_error raises a Lua error carrying the full exception text, including the stack
			// trace that ToString adds. The return after it only satisfies the C# rule that every
			// path returns an int.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Read(IntPtr l) {
		try {
			// checkSelf takes the value at index 1. If it is some other type the cast throws, and
			// the catch below reports that exception to Lua.
			RechargeData self=(RechargeData)checkSelf(l);
			ReadData a1;
			// If index 2 does not hold a ReadData, checkType fails before self.Read runs, so the
			// object is left untouched.
			checkType<ReadData>(l,2,out a1);
			self.Read(a1);
			// Returns 0 because nothing is pushed: the call acts on self and hands no value back
			// to Lua.
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Write(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			WriteData a1;
			checkType<WriteData>(l,2,out a1);
			self.Write(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_vipValue(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.vipValue);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_vipValue(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			// Reads index 2 as an Int32. If the value cannot be converted, checkType fails, the
			// field keeps its old value and Lua sees an error.
			checkType(l,2,out v);
			self.vipValue=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_id(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.id);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_id(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.id=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_icon(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.icon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_icon(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.icon=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_preId(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.preId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_preId(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.preId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_product(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.product);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_product(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.product=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_buyRewardId(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.buyRewardId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_buyRewardId(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.buyRewardId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_vipLevel(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.vipLevel);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_vipLevel(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.vipLevel=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get___info(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.__info);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set___info(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.__info=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_addDiamond(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.addDiamond);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_addDiamond(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.addDiamond=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_type(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.type);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_type(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.type=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isShow(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.isShow);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isShow(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.isShow=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_currency(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.currency);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_currency(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.currency=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_buyCount(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.buyCount);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_buyCount(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.buyCount=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_rechargeRatio(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.rechargeRatio);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_rechargeRatio(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.rechargeRatio=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_platform(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.platform);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_platform(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.platform=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get___name(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.__name);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set___name(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.__name=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_currencyType(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.currencyType);
			// currencyType is an Int32 field, separate from the string field currency above, and
			// each has its own key.
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_currencyType(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.currencyType=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_rechargeType(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.rechargeType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_rechargeType(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.rechargeType=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_giftId(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.giftId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_giftId(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.giftId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_validDay(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.validDay);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_validDay(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.validDay=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_nextId(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.nextId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_nextId(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.nextId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_info(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.info);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_info(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.info=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_name(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			pushValue(l,self.name);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_name(IntPtr l) {
		try {
			RechargeData self=(RechargeData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.name=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Registers this wrapper on the state l. All addMember calls sit between getTypeTable, which
	/// opens the type table named RechargeData, and createTypeMetatable, which turns that table
	/// into the type's metatable.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"RechargeData");
		// Read and Write are added by delegate alone, with no key given here, so SLua takes the
		// Lua-side name from the method itself.
		addMember(l,Read);
		addMember(l,Write);
		// Each field is registered with its getter and setter under one Lua key, so both reading
		// obj.key and assigning obj.key from Lua go to the matching pair above. All the keys in
		// this list are distinct.
		addMember(l,"vipValue",get_vipValue,set_vipValue,true);
		addMember(l,"id",get_id,set_id,true);
		addMember(l,"icon",get_icon,set_icon,true);
		addMember(l,"preId",get_preId,set_preId,true);
		addMember(l,"product",get_product,set_product,true);
		addMember(l,"buyRewardId",get_buyRewardId,set_buyRewardId,true);
		addMember(l,"vipLevel",get_vipLevel,set_vipLevel,true);
		addMember(l,"__info",get___info,set___info,true);
		addMember(l,"addDiamond",get_addDiamond,set_addDiamond,true);
		addMember(l,"type",get_type,set_type,true);
		addMember(l,"isShow",get_isShow,set_isShow,true);
		addMember(l,"currency",get_currency,set_currency,true);
		addMember(l,"buyCount",get_buyCount,set_buyCount,true);
		addMember(l,"rechargeRatio",get_rechargeRatio,set_rechargeRatio,true);
		addMember(l,"platform",get_platform,set_platform,true);
		addMember(l,"__name",get___name,set___name,true);
		addMember(l,"currencyType",get_currencyType,set_currencyType,true);
		addMember(l,"rechargeType",get_rechargeType,set_rechargeType,true);
		addMember(l,"giftId",get_giftId,set_giftId,true);
		addMember(l,"validDay",get_validDay,set_validDay,true);
		addMember(l,"nextId",get_nextId,set_nextId,true);
		addMember(l,"info",get_info,set_info,true);
		addMember(l,"name",get_name,set_name,true);
		// constructor becomes the function Lua calls to create objects, and typeof(RechargeData)
		// ties the table to that C# type. DataBase is named as the parent type, so Lua lookups
		// that find nothing here can fall through to the members registered for DataBase.
		createTypeMetatable(l,constructor, typeof(RechargeData),typeof(DataBase));
	}
}
