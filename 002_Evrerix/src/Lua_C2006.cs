/*
 * Exposes six network message classes to Lua scripts through SLua, with one wrapper class per
 * message. Each wrapper has a constructor callback that builds an empty message and a getter for a
 * fixed CmdKey number. It also has getter and setter pairs that move one field at a time between
 * the message object and the Lua stack. A wrapper's reg method must run against a Lua state before
 * scripts can use that type: it fills the type's table with members, then builds the metatable
 * that ties the type to ProtocolBase. Every callback catches exceptions and reports them to Lua as
 * errors carrying the exception text.
 */
using System;
using Net.Package;
using SLua;

/// <summary>
/// Lua binding for the opponent message. Besides the status field that every message here has, it
/// carries playerName as a string and icon, rankId, sword and rank as ints.
/// </summary>
public class Lua_C2006_GC_CONQUEST_OPPONENT : LuaObject {
	/// <summary>
	/// Runs when Lua calls the type as a constructor. It reads no arguments, creates a message with
	/// default field values, and returns 1 because exactly that object is left on the stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			C2006_GC_CONQUEST_OPPONENT o=new C2006_GC_CONQUEST_OPPONENT();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// The exception's full ToString text, stack trace included, becomes the Lua error
			// message, so the script side can see where the C# call failed.
			LuaDLL.luaL_error(l, e.ToString());
			// Zero results are reported because nothing was pushed after the exception was caught.
			return 0;
		}
	}

	/// <summary>
	/// CmdKey reads no instance and pushes a literal, so it yields the same number whatever object
	/// or table it is read through.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CmdKey(IntPtr l) {
		try {
			// Each of the six wrappers in this file pushes its own literal here, and no two are
			// equal.
			pushValue(l,20061010);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_status(IntPtr l) {
		try {
			// checkSelf takes the object at stack index 1, the value the property was read from.
			// The cast throws if that value holds another message type, and the catch below turns
			// this into a Lua error.
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			// status is a short and reaches Lua as a plain number.
			pushValue(l,self.status);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Property setter: Lua passes the target object at index 1 and the new value at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_status(IntPtr l) {
		try {
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			short v;
			// Index 2 is read into a short, so the value has to fit that type; the conversion from
			// the Lua value is left to checkType.
			checkType(l,2,out v);
			self.status=v;
			// Returns 0 because an assignment gives Lua no results back.
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_playerName(IntPtr l) {
		try {
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			pushValue(l,self.playerName);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_playerName(IntPtr l) {
		try {
			// Same pattern as the status setter, except that the value read from index 2 is a
			// string.
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			string v;
			checkType(l,2,out v);
			// The new string replaces the previous name as a whole.
			self.playerName=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_icon(IntPtr l) {
		try {
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			pushValue(l,self.icon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_icon(IntPtr l) {
		try {
			// icon, rankId, sword and rank all follow this int pattern, and only the assigned
			// field differs.
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.icon=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_rankId(IntPtr l) {
		try {
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			pushValue(l,self.rankId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_rankId(IntPtr l) {
		try {
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.rankId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_sword(IntPtr l) {
		try {
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			pushValue(l,self.sword);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_sword(IntPtr l) {
		try {
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.sword=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_rank(IntPtr l) {
		try {
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			pushValue(l,self.rank);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_rank(IntPtr l) {
		try {
			C2006_GC_CONQUEST_OPPONENT self=(C2006_GC_CONQUEST_OPPONENT)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.rank=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Registers the wrapper with one Lua state. getTypeTable opens the table named after the
	/// message, each addMember adds one property with its getter and setter, and
	/// createTypeMetatable finishes the type with constructor as its call handler. The order
	/// matters: members are added to the table opened first, and createTypeMetatable comes last.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"C2006_GC_CONQUEST_OPPONENT");
		// CmdKey gets a null setter, so scripts cannot assign it. Its final flag is false, unlike
		// the true used for the instance fields, which fits a getter that never calls checkSelf.
		addMember(l,"CmdKey",get_CmdKey,null,false);
		addMember(l,"status",get_status,set_status,true);
		addMember(l,"playerName",get_playerName,set_playerName,true);
		addMember(l,"icon",get_icon,set_icon,true);
		addMember(l,"rankId",get_rankId,set_rankId,true);
		addMember(l,"sword",get_sword,set_sword,true);
		addMember(l,"rank",get_rank,set_rank,true);
		// Naming ProtocolBase as the parent ties this type to the base class registration, so base
		// members need not be listed here.
		createTypeMetatable(l,constructor, typeof(C2006_GC_CONQUEST_OPPONENT),typeof(ProtocolBase));
	}
}

/// <summary>
/// Lua binding for the remove-match message, the smallest in this file: it exposes only CmdKey and
/// status.
/// </summary>
public class Lua_C2006_GC_CONQUEST_REMOVE_MATCH : LuaObject {
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// Creates the message with default values; scripts set its fields afterwards through
			// set_status.
			C2006_GC_CONQUEST_REMOVE_MATCH o=new C2006_GC_CONQUEST_REMOVE_MATCH();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CmdKey(IntPtr l) {
		try {
			// The constant for this message kind differs from the values the other wrappers push.
			pushValue(l,20061008);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_status(IntPtr l) {
		try {
			C2006_GC_CONQUEST_REMOVE_MATCH self=(C2006_GC_CONQUEST_REMOVE_MATCH)checkSelf(l);
			pushValue(l,self.status);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_status(IntPtr l) {
		try {
			// Fails through the catch if index 1 holds any type other than the remove-match
			// message, including another message wrapped in this file.
			C2006_GC_CONQUEST_REMOVE_MATCH self=(C2006_GC_CONQUEST_REMOVE_MATCH)checkSelf(l);
			short v;
			checkType(l,2,out v);
			self.status=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Same registration order as the opponent wrapper, with only the two members.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"C2006_GC_CONQUEST_REMOVE_MATCH");
		addMember(l,"CmdKey",get_CmdKey,null,false);
		addMember(l,"status",get_status,set_status,true);
		createTypeMetatable(l,constructor, typeof(C2006_GC_CONQUEST_REMOVE_MATCH),typeof(ProtocolBase));
	}
}

/// <summary>
/// Lua binding for the state message, which carries status plus a one-byte state field.
/// </summary>
public class Lua_C2006_GC_CONQUEST_STATE : LuaObject {
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			C2006_GC_CONQUEST_STATE o=new C2006_GC_CONQUEST_STATE();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CmdKey(IntPtr l) {
		try {
			pushValue(l,20061004);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_status(IntPtr l) {
		try {
			// Reads the object the script indexed; the cast ties this getter to this message type
			// only.
			C2006_GC_CONQUEST_STATE self=(C2006_GC_CONQUEST_STATE)checkSelf(l);
			pushValue(l,self.status);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_status(IntPtr l) {
		try {
			C2006_GC_CONQUEST_STATE self=(C2006_GC_CONQUEST_STATE)checkSelf(l);
			short v;
			checkType(l,2,out v);
			self.status=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_state(IntPtr l) {
		try {
			C2006_GC_CONQUEST_STATE self=(C2006_GC_CONQUEST_STATE)checkSelf(l);
			pushValue(l,self.state);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_state(IntPtr l) {
		try {
			C2006_GC_CONQUEST_STATE self=(C2006_GC_CONQUEST_STATE)checkSelf(l);
			// state is a byte, so only values from 0 to 255 fit. The value from index 2 goes
			// through checkType before it is stored.
			byte v;
			checkType(l,2,out v);
			self.state=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Registers CmdKey read-only and status and state as read-write, then builds the metatable
	/// under ProtocolBase.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"C2006_GC_CONQUEST_STATE");
		addMember(l,"CmdKey",get_CmdKey,null,false);
		addMember(l,"status",get_status,set_status,true);
		addMember(l,"state",get_state,set_state,true);
		createTypeMetatable(l,constructor, typeof(C2006_GC_CONQUEST_STATE),typeof(ProtocolBase));
	}
}

/// <summary>
/// Lua binding for a timing message that carries status plus cwtbResetTime, which is held as a
/// long.
/// </summary>
public class Lua_C2006_GC_C_WIN_TREASURE_TIME : LuaObject {
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			C2006_GC_C_WIN_TREASURE_TIME o=new C2006_GC_C_WIN_TREASURE_TIME();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CmdKey(IntPtr l) {
		try {
			pushValue(l,20061028);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_status(IntPtr l) {
		try {
			C2006_GC_C_WIN_TREASURE_TIME self=(C2006_GC_C_WIN_TREASURE_TIME)checkSelf(l);
			pushValue(l,self.status);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_status(IntPtr l) {
		try {
			C2006_GC_C_WIN_TREASURE_TIME self=(C2006_GC_C_WIN_TREASURE_TIME)checkSelf(l);
			short v;
			checkType(l,2,out v);
			self.status=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_cwtbResetTime(IntPtr l) {
		try {
			C2006_GC_C_WIN_TREASURE_TIME self=(C2006_GC_C_WIN_TREASURE_TIME)checkSelf(l);
			// Pushes the long field unchanged; how Lua represents it is up to pushValue.
			pushValue(l,self.cwtbResetTime);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_cwtbResetTime(IntPtr l) {
		try {
			C2006_GC_C_WIN_TREASURE_TIME self=(C2006_GC_C_WIN_TREASURE_TIME)checkSelf(l);
			// The value at index 2 is read as a long, a wider type than the int and short fields
			// elsewhere in this file.
			long v;
			checkType(l,2,out v);
			self.cwtbResetTime=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Registers three members: CmdKey without a setter, then status and cwtbResetTime with both
	/// accessors.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"C2006_GC_C_WIN_TREASURE_TIME");
		addMember(l,"CmdKey",get_CmdKey,null,false);
		addMember(l,"status",get_status,set_status,true);
		addMember(l,"cwtbResetTime",get_cwtbResetTime,set_cwtbResetTime,true);
		createTypeMetatable(l,constructor, typeof(C2006_GC_C_WIN_TREASURE_TIME),typeof(ProtocolBase));
	}
}

/// <summary>
/// Lua binding for the PVP finish message. Alongside status it carries winNegative as an int and
/// fightResult as a byte.
/// </summary>
public class Lua_C2006_GC_PVP_FINISH : LuaObject {
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			C2006_GC_PVP_FINISH o=new C2006_GC_PVP_FINISH();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CmdKey(IntPtr l) {
		try {
			pushValue(l,20061024);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_status(IntPtr l) {
		try {
			C2006_GC_PVP_FINISH self=(C2006_GC_PVP_FINISH)checkSelf(l);
			pushValue(l,self.status);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_status(IntPtr l) {
		try {
			C2006_GC_PVP_FINISH self=(C2006_GC_PVP_FINISH)checkSelf(l);
			short v;
			checkType(l,2,out v);
			self.status=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_winNegative(IntPtr l) {
		try {
			C2006_GC_PVP_FINISH self=(C2006_GC_PVP_FINISH)checkSelf(l);
			// Plain int getter; the name winNegative is used here as it stands.
			pushValue(l,self.winNegative);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_winNegative(IntPtr l) {
		try {
			C2006_GC_PVP_FINISH self=(C2006_GC_PVP_FINISH)checkSelf(l);
			// The int read from index 2 is stored without any range check in this method.
			int v;
			checkType(l,2,out v);
			self.winNegative=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_fightResult(IntPtr l) {
		try {
			C2006_GC_PVP_FINISH self=(C2006_GC_PVP_FINISH)checkSelf(l);
			pushValue(l,self.fightResult);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_fightResult(IntPtr l) {
		try {
			C2006_GC_PVP_FINISH self=(C2006_GC_PVP_FINISH)checkSelf(l);
			// fightResult is a byte, so scripts may only assign values from 0 to 255.
			byte v;
			checkType(l,2,out v);
			self.fightResult=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Registers four members in the order CmdKey, status, winNegative, fightResult, then links the
	/// type to ProtocolBase.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"C2006_GC_PVP_FINISH");
		addMember(l,"CmdKey",get_CmdKey,null,false);
		addMember(l,"status",get_status,set_status,true);
		addMember(l,"winNegative",get_winNegative,set_winNegative,true);
		addMember(l,"fightResult",get_fightResult,set_fightResult,true);
		createTypeMetatable(l,constructor, typeof(C2006_GC_PVP_FINISH),typeof(ProtocolBase));
	}
}

/// <summary>
/// Lua binding for the countdown-treasure message. It adds a long cbResetTime and an array of
/// RewardList entries to the shared status field.
/// </summary>
public class Lua_C2006_GC_RECEIVE_COUNTDOWN_TREASURE : LuaObject {
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			C2006_GC_RECEIVE_COUNTDOWN_TREASURE o=new C2006_GC_RECEIVE_COUNTDOWN_TREASURE();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CmdKey(IntPtr l) {
		try {
			pushValue(l,20061018);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_status(IntPtr l) {
		try {
			C2006_GC_RECEIVE_COUNTDOWN_TREASURE self=(C2006_GC_RECEIVE_COUNTDOWN_TREASURE)checkSelf(l);
			pushValue(l,self.status);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_status(IntPtr l) {
		try {
			C2006_GC_RECEIVE_COUNTDOWN_TREASURE self=(C2006_GC_RECEIVE_COUNTDOWN_TREASURE)checkSelf(l);
			short v;
			checkType(l,2,out v);
			self.status=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_cbResetTime(IntPtr l) {
		try {
			C2006_GC_RECEIVE_COUNTDOWN_TREASURE self=(C2006_GC_RECEIVE_COUNTDOWN_TREASURE)checkSelf(l);
			// Same long handling as cwtbResetTime in the timing message.
			pushValue(l,self.cbResetTime);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_cbResetTime(IntPtr l) {
		try {
			C2006_GC_RECEIVE_COUNTDOWN_TREASURE self=(C2006_GC_RECEIVE_COUNTDOWN_TREASURE)checkSelf(l);
			long v;
			checkType(l,2,out v);
			self.cbResetTime=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_rewardList(IntPtr l) {
		try {
			C2006_GC_RECEIVE_COUNTDOWN_TREASURE self=(C2006_GC_RECEIVE_COUNTDOWN_TREASURE)checkSelf(l);
			// Pushes the array object the message currently holds; how its elements appear in Lua
			// depends on how pushValue handles RewardList arrays.
			pushValue(l,self.rewardList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_rewardList(IntPtr l) {
		try {
			C2006_GC_RECEIVE_COUNTDOWN_TREASURE self=(C2006_GC_RECEIVE_COUNTDOWN_TREASURE)checkSelf(l);
			// The setter takes a whole RewardList array from index 2, so assigning replaces the
			// field's array in one step. Lua cannot set single elements through this property.
			RewardList[] v;
			checkType(l,2,out v);
			self.rewardList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// rewardList is registered like the scalar fields, with both a getter and a setter, so scripts
	/// can read and replace the array.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"C2006_GC_RECEIVE_COUNTDOWN_TREASURE");
		addMember(l,"CmdKey",get_CmdKey,null,false);
		addMember(l,"status",get_status,set_status,true);
		addMember(l,"cbResetTime",get_cbResetTime,set_cbResetTime,true);
		addMember(l,"rewardList",get_rewardList,set_rewardList,true);
		createTypeMetatable(l,constructor, typeof(C2006_GC_RECEIVE_COUNTDOWN_TREASURE),typeof(ProtocolBase));
	}
}
