/*
 * Exposes the static WindowRes fields of WindowResId to Lua scripts through SLua, with one static
 * getter and one static setter per field plus a constructor. reg builds the Lua type table:
 * getTypeTable opens it, addMember binds 120 field names to their accessor pairs, and
 * createTypeMetatable closes it, so reg must run before any script touches WindowResId. Every
 * accessor has the same shape: it reads or writes the shared static field, reports how many Lua
 * results it pushed, and turns any C# exception into a Lua error carrying the exception text. All
 * state lives in the static fields of WindowResId, so a write made from Lua is seen by every later
 * read from Lua or C#.
 */
using System;
using SLua;
using LuaInterface;
/// <summary>
/// Holds no fields of its own. It derives from LuaObject so its static methods can use the SLua
/// stack helpers pushValue, checkType, getTypeTable, addMember and createTypeMetatable.
/// </summary>
public class Lua_WindowResId : LuaObject
{
	/// <summary>
	/// Empty, because every member below is static and nothing needs per-instance setup.
	/// </summary>
	public Lua_WindowResId()
	{
	}

	/// <summary>
	/// Lua-side constructor, handed to createTypeMetatable in reg. It ignores any arguments on the
	/// stack, builds a fresh WindowResId, pushes it and returns 1 so Lua receives exactly that one
	/// value. The MonoPInvokeCallback attribute marks the static method as callable from native
	/// code, which ahead-of-time builds need before a managed method can act as a LuaCSFunction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			// Every WindowResId field exposed here is static, so creating an instance from Lua
			// neither resets nor duplicates any window entry.
			WindowResId o = new WindowResId();
			pushValue(l, o);
			return 1;
		}
		catch (Exception e)
		{
			// luaL_error raises a Lua error whose message is e.ToString(), which includes the
			// exception type, message and stack trace, so script code can see why construction
			// failed.
			LuaDLL.luaL_error(l, e.ToString());
			// luaL_error does not return normally, so this value is not what Lua sees; it only
			// gives the C# method a value on this path.
			return 0;
		}
	}

	// NoticePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NoticePanel(IntPtr l)
	{
		// Getter bound to the Lua key NoticePanel in reg. It reads the static field at call time,
		// so whatever set_NoticePanel or C# code last stored is what the next read returns.
		try
		{
			// pushValue places the field's current value on the Lua stack as the single result.
			pushValue(l, WindowResId.NoticePanel);
			// The return value tells Lua how many stack values to take as results. It is 1 to
			// match the single push above, and it must change if the number of pushes changes.
			return 1;
		}
		catch (Exception e)
		{
			// An exception while reading or pushing reaches the script as a Lua error instead of
			// passing back into native code.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter bound to NoticePanel in reg, run when a script assigns WindowResId.NoticePanel. It
	/// reads the new value from stack slot 2 and never reads slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_NoticePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// checkType converts slot 2 into a WindowRes. If it throws, the assignment on the next
			// line never runs and NoticePanel keeps its previous value.
			checkType(l, 2, out v);
			// Writes the shared static field, so every reader, Lua or C#, sees the new value from
			// this point on.
			WindowResId.NoticePanel = v;
			// An assignment gives nothing back to Lua, so zero results are reported.
			return 0;
		}
		catch (Exception e)
		{
			// The failed assignment reaches the script as a Lua error with the full exception
			// text.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// RankPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_RankPanel(IntPtr l)
	{
		try
		{
			// Reads RankPanel the same way get_NoticePanel reads its field: the value is pushed
			// fresh on each call and this class keeps no copy of it.
			pushValue(l, WindowResId.RankPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Called when Lua assigns to WindowResId.RankPanel. The assigned value sits in stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_RankPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Reached only after checkType succeeds, so a failed conversion leaves RankPanel
			// untouched.
			WindowResId.RankPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// RankHelpPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_RankHelpPanel(IntPtr l)
	{
		try
		{
			// Lua reads of RankHelpPanel arrive here through the key registered in reg.
			pushValue(l, WindowResId.RankHelpPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Stores a WindowRes supplied by the script into the static RankHelpPanel field and returns no
	/// Lua results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_RankHelpPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.RankHelpPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			// The exception text, including its stack trace, becomes the Lua error message for a
			// failed assignment.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ChatSelectPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ChatSelectPanel(IntPtr l)
	{
		try
		{
			// There is one push, matched by the return of 1. Pushing more or fewer values would
			// need that count changed to match.
			pushValue(l, WindowResId.ChatSelectPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ChatSelectPanel. A script that passes a value checkType rejects gets a Lua error,
	/// and the field does not change.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ChatSelectPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.ChatSelectPanel = v;
			// Zero results, because Lua treats the assignment as a statement.
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// RelicTipPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_RelicTipPanel(IntPtr l)
	{
		try
		{
			// Returns whatever RelicTipPanel holds at this moment, including any value a script
			// set earlier.
			pushValue(l, WindowResId.RelicTipPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes RelicTipPanel from stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_RelicTipPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// The field is static, so this replaces the one shared value, not a per-object value.
			WindowResId.RelicTipPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityFightPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityFightPanel(IntPtr l)
	{
		try
		{
			// Getter for CityFightPanel. Exceptions from pushValue are caught below and raised as
			// Lua errors.
			pushValue(l, WindowResId.CityFightPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assignment path for CityFightPanel, passed as the second accessor in its addMember line.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityFightPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The conversion finishes before the store, so the field changes only when a usable
			// WindowRes was read.
			checkType(l, 2, out v);
			WindowResId.CityFightPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// BattleLineupPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BattleLineupPanel(IntPtr l)
	{
		try
		{
			// Pushes the BattleLineupPanel field. Reading it has no side effect on the field.
			pushValue(l, WindowResId.BattleLineupPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Replaces BattleLineupPanel with the value from slot 2, and later get_BattleLineupPanel calls
	/// return that value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_BattleLineupPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.BattleLineupPanel = v;
			// Nothing is pushed before this return, which keeps the reported count of 0 accurate.
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StrategosSelectPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StrategosSelectPanel(IntPtr l)
	{
		try
		{
			// Reads StrategosSelectPanel at call time and hands it to Lua as one result.
			pushValue(l, WindowResId.StrategosSelectPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for StrategosSelectPanel. The only link between its Lua name and this method is the
	/// addMember line in reg.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StrategosSelectPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Takes effect at once for all code that reads WindowResId.StrategosSelectPanel.
			WindowResId.StrategosSelectPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// EmailPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_EmailPanel(IntPtr l)
	{
		try
		{
			// Getter for EmailPanel, built like every other getter here: one push and one reported
			// result.
			pushValue(l, WindowResId.EmailPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Stores a new EmailPanel value supplied by Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_EmailPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// Slot 2 holds the assigned value. This setter does not read slot 1.
			checkType(l, 2, out v);
			WindowResId.EmailPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ChatPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ChatPanel(IntPtr l)
	{
		try
		{
			// Lua sees ChatPanel through this call, while C# code reading the field directly does
			// not go through it.
			pushValue(l, WindowResId.ChatPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ChatPanel. A checkType error appears as a Lua error at the assignment in the
	/// script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ChatPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.ChatPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ChatWorldPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ChatWorldPanel(IntPtr l)
	{
		try
		{
			// Returns the present value of ChatWorldPanel, so a write made through
			// set_ChatWorldPanel shows up on the next read.
			pushValue(l, WindowResId.ChatWorldPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns ChatWorldPanel from the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ChatWorldPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// If the conversion fails, the catch raises a Lua error and the old ChatWorldPanel
			// stays in place.
			checkType(l, 2, out v);
			WindowResId.ChatWorldPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ChatGangPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ChatGangPanel(IntPtr l)
	{
		try
		{
			// Reads the static ChatGangPanel without needing an instance, which matches the false
			// passed for it in reg.
			pushValue(l, WindowResId.ChatGangPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes ChatGangPanel, and the write is shared with all C# callers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ChatGangPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.ChatGangPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ChatPrivatePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ChatPrivatePanel(IntPtr l)
	{
		try
		{
			// Pushes ChatPrivatePanel and reports one result.
			pushValue(l, WindowResId.ChatPrivatePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ChatPrivatePanel. The value must be one checkType can convert to WindowRes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ChatPrivatePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// The store runs only after checkType succeeds.
			WindowResId.ChatPrivatePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ChatSystemPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ChatSystemPanel(IntPtr l)
	{
		try
		{
			// Getter for ChatSystemPanel. Each call reads the field again instead of returning a
			// value captured at registration.
			pushValue(l, WindowResId.ChatSystemPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns ChatSystemPanel and reports zero results back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ChatSystemPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.ChatSystemPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			// luaL_error does not return normally, so the return 0 after it only gives the method
			// a value on this path.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ChatQuickSelectPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ChatQuickSelectPanel(IntPtr l)
	{
		try
		{
			// Hands Lua the current ChatQuickSelectPanel.
			pushValue(l, WindowResId.ChatQuickSelectPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ChatQuickSelectPanel, which reads its value from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ChatQuickSelectPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// A value checkType cannot convert throws here, before ChatQuickSelectPanel is
			// touched.
			checkType(l, 2, out v);
			WindowResId.ChatQuickSelectPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// VipPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_VipPanel(IntPtr l)
	{
		try
		{
			// Reads VipPanel for Lua at the moment of the call.
			pushValue(l, WindowResId.VipPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes VipPanel. The new value stays in the static field until something sets it again.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_VipPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.VipPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ShopPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ShopPanel(IntPtr l)
	{
		try
		{
			// Getter for ShopPanel. Any exception is turned into a Lua error below.
			pushValue(l, WindowResId.ShopPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ShopPanel. The script's value replaces the shared field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ShopPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// From here on, C# code and get_ShopPanel both see the assigned value.
			WindowResId.ShopPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StoneMatrixPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StoneMatrixPanel(IntPtr l)
	{
		try
		{
			// Pushes StoneMatrixPanel as the single result.
			pushValue(l, WindowResId.StoneMatrixPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns StoneMatrixPanel from Lua stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StoneMatrixPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// Conversion of the Lua value is left to checkType, and this setter adds no checks of
			// its own.
			checkType(l, 2, out v);
			WindowResId.StoneMatrixPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StoneMatrixZhenfaPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StoneMatrixZhenfaPanel(IntPtr l)
	{
		try
		{
			// Getter for StoneMatrixZhenfaPanel. The field is read fresh on each call.
			pushValue(l, WindowResId.StoneMatrixZhenfaPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for StoneMatrixZhenfaPanel, which returns zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StoneMatrixZhenfaPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Writes only this static field and leaves every other field unchanged.
			WindowResId.StoneMatrixZhenfaPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StoneMatrixHechengPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StoneMatrixHechengPanel(IntPtr l)
	{
		try
		{
			// Returns StoneMatrixHechengPanel to Lua as one value.
			pushValue(l, WindowResId.StoneMatrixHechengPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns StoneMatrixHechengPanel. A rejected value raises a Lua error and leaves the field
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StoneMatrixHechengPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.StoneMatrixHechengPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StoneMatrixFenjiePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StoneMatrixFenjiePanel(IntPtr l)
	{
		try
		{
			// Getter for StoneMatrixFenjiePanel, which yields one result.
			pushValue(l, WindowResId.StoneMatrixFenjiePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for StoneMatrixFenjiePanel, reading slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StoneMatrixFenjiePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.StoneMatrixFenjiePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			// The script receives the full exception text as the error message.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StoneMatrixTujianPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StoneMatrixTujianPanel(IntPtr l)
	{
		try
		{
			// Reads StoneMatrixTujianPanel each time it is called.
			pushValue(l, WindowResId.StoneMatrixTujianPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes StoneMatrixTujianPanel with the converted Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StoneMatrixTujianPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Every later read, from Lua or C#, sees this value.
			WindowResId.StoneMatrixTujianPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// BigSailPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BigSailPanel(IntPtr l)
	{
		try
		{
			// Getter for BigSailPanel, which pushes the field's current value.
			pushValue(l, WindowResId.BigSailPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for BigSailPanel, reached from a Lua assignment through the key registered in reg.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_BigSailPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// If checkType throws, control jumps to the catch and BigSailPanel keeps its old
			// value.
			checkType(l, 2, out v);
			WindowResId.BigSailPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// BigSailCityPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BigSailCityPanel(IntPtr l)
	{
		try
		{
			// Pushes BigSailCityPanel and returns 1.
			pushValue(l, WindowResId.BigSailCityPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns BigSailCityPanel from Lua and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_BigSailCityPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.BigSailCityPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// BigSailSweepPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BigSailSweepPanel(IntPtr l)
	{
		try
		{
			// Reads BigSailSweepPanel without changing it.
			pushValue(l, WindowResId.BigSailSweepPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for BigSailSweepPanel, taking its value from stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_BigSailSweepPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Replaces the single shared BigSailSweepPanel value.
			WindowResId.BigSailSweepPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// HousePlantDetailPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_HousePlantDetailPanel(IntPtr l)
	{
		try
		{
			// The current HousePlantDetailPanel goes to Lua as one value.
			pushValue(l, WindowResId.HousePlantDetailPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for HousePlantDetailPanel. Any failure becomes a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_HousePlantDetailPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// Slot 2 must hold something checkType accepts as a WindowRes.
			checkType(l, 2, out v);
			WindowResId.HousePlantDetailPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// HouseStorePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_HouseStorePanel(IntPtr l)
	{
		try
		{
			// Getter for HouseStorePanel. Exceptions are reported to Lua and do not pass into
			// native code.
			pushValue(l, WindowResId.HouseStorePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes HouseStorePanel from the script's assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_HouseStorePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// From this point the value is shared with all readers.
			WindowResId.HouseStorePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// HouseBagPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_HouseBagPanel(IntPtr l)
	{
		try
		{
			// Pushes HouseBagPanel, reading it at call time.
			pushValue(l, WindowResId.HouseBagPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for HouseBagPanel, which returns no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_HouseBagPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The store below runs only after a successful conversion.
			checkType(l, 2, out v);
			WindowResId.HouseBagPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StorePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StorePanel(IntPtr l)
	{
		try
		{
			// Getter for StorePanel. It puts one value on the stack and reports one result.
			pushValue(l, WindowResId.StorePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns StorePanel. The previous value is overwritten and not kept anywhere in this class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StorePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.StorePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// BuyItemPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BuyItemPanel(IntPtr l)
	{
		try
		{
			// Returns BuyItemPanel to the script.
			pushValue(l, WindowResId.BuyItemPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for BuyItemPanel, reading stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_BuyItemPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// A value checkType rejects ends in a Lua error and leaves BuyItemPanel unchanged.
			checkType(l, 2, out v);
			WindowResId.BuyItemPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangPanel(IntPtr l)
	{
		try
		{
			// Getter for GangPanel, which reads the static field on each call.
			pushValue(l, WindowResId.GangPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes GangPanel, and every later get_GangPanel returns this value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.GangPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangApplyCreatePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangApplyCreatePanel(IntPtr l)
	{
		try
		{
			// Pushes the present GangApplyCreatePanel.
			pushValue(l, WindowResId.GangApplyCreatePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for GangApplyCreatePanel, which returns zero Lua results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangApplyCreatePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// A static store shared by every reader.
			WindowResId.GangApplyCreatePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangHallPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangHallPanel(IntPtr l)
	{
		try
		{
			// Getter for GangHallPanel, which yields one result.
			pushValue(l, WindowResId.GangHallPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns GangHallPanel from the Lua side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangHallPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// checkType reads slot 2 and leaves slot 1 alone.
			checkType(l, 2, out v);
			WindowResId.GangHallPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangShopPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangShopPanel(IntPtr l)
	{
		try
		{
			// Reads GangShopPanel for Lua at call time.
			pushValue(l, WindowResId.GangShopPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for GangShopPanel. Nothing is written if the conversion fails.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangShopPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.GangShopPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			// The error text comes from e.ToString(), so it carries the exception type and stack
			// trace.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangLevelUpPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangLevelUpPanel(IntPtr l)
	{
		try
		{
			// Pushes GangLevelUpPanel as the single return value.
			pushValue(l, WindowResId.GangLevelUpPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes GangLevelUpPanel with the value from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangLevelUpPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Takes effect at once for all code that uses the field.
			WindowResId.GangLevelUpPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangMemberPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangMemberPanel(IntPtr l)
	{
		try
		{
			// Getter for GangMemberPanel, bound under the same name in reg.
			pushValue(l, WindowResId.GangMemberPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for GangMemberPanel, which returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangMemberPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// This is where the assigned value is converted to WindowRes.
			checkType(l, 2, out v);
			WindowResId.GangMemberPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangRequestPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangRequestPanel(IntPtr l)
	{
		try
		{
			// Returns the current GangRequestPanel, not a value saved by this class.
			pushValue(l, WindowResId.GangRequestPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns GangRequestPanel. Errors are raised as Lua errors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangRequestPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.GangRequestPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangOtherPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangOtherPanel(IntPtr l)
	{
		try
		{
			// Pushes GangOtherPanel and reports one result.
			pushValue(l, WindowResId.GangOtherPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for GangOtherPanel, reading slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangOtherPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// The old GangOtherPanel value is overwritten here.
			WindowResId.GangOtherPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangMissionPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangMissionPanel(IntPtr l)
	{
		try
		{
			// Getter for GangMissionPanel. Reading has no side effects.
			pushValue(l, WindowResId.GangMissionPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes GangMissionPanel when a script assigns it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangMissionPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// Throws before the store if the value cannot be converted.
			checkType(l, 2, out v);
			WindowResId.GangMissionPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangNoticePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangNoticePanel(IntPtr l)
	{
		try
		{
			// Reads GangNoticePanel for Lua.
			pushValue(l, WindowResId.GangNoticePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for GangNoticePanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangNoticePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Every later reader sees this value.
			WindowResId.GangNoticePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangHelpPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangHelpPanel(IntPtr l)
	{
		try
		{
			// Pushes GangHelpPanel. Any failure is raised as a Lua error.
			pushValue(l, WindowResId.GangHelpPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns GangHelpPanel from stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangHelpPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.GangHelpPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			// Reports the failed assignment to the script. The field was not written.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangMercenaryPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangMercenaryPanel(IntPtr l)
	{
		try
		{
			// Getter for GangMercenaryPanel, read fresh on each call.
			pushValue(l, WindowResId.GangMercenaryPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for GangMercenaryPanel. Only a value checkType accepts is stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangMercenaryPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.GangMercenaryPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangWarPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangWarPanel(IntPtr l)
	{
		try
		{
			// Pushes GangWarPanel as the one result.
			pushValue(l, WindowResId.GangWarPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes GangWarPanel and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangWarPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// This is shared static state, so the change is global.
			WindowResId.GangWarPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangWarSignUpPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangWarSignUpPanel(IntPtr l)
	{
		try
		{
			// Hands Lua the current GangWarSignUpPanel.
			pushValue(l, WindowResId.GangWarSignUpPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for GangWarSignUpPanel, fed from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangWarSignUpPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// A failure here skips the store below.
			checkType(l, 2, out v);
			WindowResId.GangWarSignUpPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangWarInfoPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangWarInfoPanel(IntPtr l)
	{
		try
		{
			// Reads GangWarInfoPanel at the moment of the call.
			pushValue(l, WindowResId.GangWarInfoPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns GangWarInfoPanel. A failed conversion becomes a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangWarInfoPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.GangWarInfoPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangWarStorePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangWarStorePanel(IntPtr l)
	{
		try
		{
			// Getter for GangWarStorePanel, which pushes one value.
			pushValue(l, WindowResId.GangWarStorePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for GangWarStorePanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangWarStorePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Replaces the shared GangWarStorePanel.
			WindowResId.GangWarStorePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GangWarPointPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GangWarPointPanel(IntPtr l)
	{
		try
		{
			// Pushes GangWarPointPanel for the script.
			pushValue(l, WindowResId.GangWarPointPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes GangWarPointPanel from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GangWarPointPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// checkType does the conversion, and an exception leaves the field as it was.
			checkType(l, 2, out v);
			WindowResId.GangWarPointPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StrategosPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StrategosPanel(IntPtr l)
	{
		try
		{
			// Getter for StrategosPanel, bound in reg.
			pushValue(l, WindowResId.StrategosPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for StrategosPanel, which returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StrategosPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// All later reads see this value.
			WindowResId.StrategosPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StrategosEquipListPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StrategosEquipListPanel(IntPtr l)
	{
		try
		{
			// Reads StrategosEquipListPanel on each call.
			pushValue(l, WindowResId.StrategosEquipListPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns StrategosEquipListPanel. Errors are turned into Lua errors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StrategosEquipListPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The value comes from slot 2.
			checkType(l, 2, out v);
			WindowResId.StrategosEquipListPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StrategosEquipOutPutPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StrategosEquipOutPutPanel(IntPtr l)
	{
		try
		{
			// Pushes StrategosEquipOutPutPanel as one result.
			pushValue(l, WindowResId.StrategosEquipOutPutPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for StrategosEquipOutPutPanel, which returns no Lua results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StrategosEquipOutPutPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Overwrites the shared field.
			WindowResId.StrategosEquipOutPutPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StrategosEquipSuitPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StrategosEquipSuitPanel(IntPtr l)
	{
		try
		{
			// Getter for StrategosEquipSuitPanel. Nothing is cached between calls.
			pushValue(l, WindowResId.StrategosEquipSuitPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes StrategosEquipSuitPanel from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StrategosEquipSuitPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The value must convert to WindowRes, or the catch raises a Lua error.
			checkType(l, 2, out v);
			WindowResId.StrategosEquipSuitPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StrategosExpUpPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StrategosExpUpPanel(IntPtr l)
	{
		try
		{
			// Returns StrategosExpUpPanel to Lua.
			pushValue(l, WindowResId.StrategosExpUpPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for StrategosExpUpPanel. It takes the value from slot 2 and reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StrategosExpUpPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.StrategosExpUpPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			// The script sees the exception text, and the field keeps its earlier value.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StrategosStrengthenPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StrategosStrengthenPanel(IntPtr l)
	{
		try
		{
			// Pushes the current StrategosStrengthenPanel.
			pushValue(l, WindowResId.StrategosStrengthenPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns StrategosStrengthenPanel from the script's value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StrategosStrengthenPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Takes effect immediately and for all code.
			WindowResId.StrategosStrengthenPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GeneralDialoguePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GeneralDialoguePanel(IntPtr l)
	{
		try
		{
			// Getter for GeneralDialoguePanel, which yields one result.
			pushValue(l, WindowResId.GeneralDialoguePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for GeneralDialoguePanel. Only converted values are stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GeneralDialoguePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// Reads the assigned value from slot 2.
			checkType(l, 2, out v);
			WindowResId.GeneralDialoguePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// MovieClipDialoguePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_MovieClipDialoguePanel(IntPtr l)
	{
		try
		{
			// Reads MovieClipDialoguePanel for the script.
			pushValue(l, WindowResId.MovieClipDialoguePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes MovieClipDialoguePanel and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_MovieClipDialoguePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Replaces the single shared value.
			WindowResId.MovieClipDialoguePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// NameDialogurePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NameDialogurePanel(IntPtr l)
	{
		try
		{
			// Getter for NameDialogurePanel. The Lua key in reg uses exactly the same spelling.
			pushValue(l, WindowResId.NameDialogurePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for NameDialogurePanel, reading stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_NameDialogurePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// A rejected value throws here, before the store.
			checkType(l, 2, out v);
			WindowResId.NameDialogurePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// IntroDialoguePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IntroDialoguePanel(IntPtr l)
	{
		try
		{
			// Pushes IntroDialoguePanel as one result.
			pushValue(l, WindowResId.IntroDialoguePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns IntroDialoguePanel from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_IntroDialoguePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// All readers see the new value from here on.
			WindowResId.IntroDialoguePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// AchievementPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_AchievementPanel(IntPtr l)
	{
		try
		{
			// Reads AchievementPanel on each call.
			pushValue(l, WindowResId.AchievementPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for AchievementPanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_AchievementPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// A conversion failure stops the store and appears as a Lua error.
			checkType(l, 2, out v);
			WindowResId.AchievementPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// OutputGotoPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_OutputGotoPanel(IntPtr l)
	{
		try
		{
			// Getter for OutputGotoPanel, which pushes the live field value.
			pushValue(l, WindowResId.OutputGotoPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes OutputGotoPanel from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_OutputGotoPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Overwrites the shared static field.
			WindowResId.OutputGotoPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// UnifyAwardPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_UnifyAwardPanel(IntPtr l)
	{
		try
		{
			// Pushes UnifyAwardPanel. Exceptions become Lua errors.
			pushValue(l, WindowResId.UnifyAwardPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for UnifyAwardPanel, with the value at slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_UnifyAwardPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.UnifyAwardPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			// The message is e.ToString(), with the exception type and stack trace included.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// PlayerInformationPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PlayerInformationPanel(IntPtr l)
	{
		try
		{
			// Returns PlayerInformationPanel as one result.
			pushValue(l, WindowResId.PlayerInformationPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns PlayerInformationPanel from the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_PlayerInformationPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// Only a successful checkType lets the store run.
			checkType(l, 2, out v);
			WindowResId.PlayerInformationPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CruciataPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CruciataPanel(IntPtr l)
	{
		try
		{
			// Getter for CruciataPanel, read at call time.
			pushValue(l, WindowResId.CruciataPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for CruciataPanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CruciataPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// The value is shared with every reader.
			WindowResId.CruciataPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// BagPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BagPanel(IntPtr l)
	{
		try
		{
			// Pushes BagPanel as the one result.
			pushValue(l, WindowResId.BagPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes BagPanel from the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_BagPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The value is converted from stack slot 2.
			checkType(l, 2, out v);
			WindowResId.BagPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// BagSellPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BagSellPanel(IntPtr l)
	{
		try
		{
			// Getter for BagSellPanel. It pushes one value and reports one result.
			pushValue(l, WindowResId.BagSellPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for BagSellPanel. A failed conversion leaves the field unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_BagSellPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.BagSellPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// FriendPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_FriendPanel(IntPtr l)
	{
		try
		{
			// Reads FriendPanel for Lua.
			pushValue(l, WindowResId.FriendPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns FriendPanel and returns no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_FriendPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// A global change to the static field.
			WindowResId.FriendPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// VipShopPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_VipShopPanel(IntPtr l)
	{
		try
		{
			// Pushes the current VipShopPanel.
			pushValue(l, WindowResId.VipShopPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for VipShopPanel, reached through its reg entry.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_VipShopPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// Throws before the store when checkType cannot convert the value.
			checkType(l, 2, out v);
			WindowResId.VipShopPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityWarSiegePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityWarSiegePanel(IntPtr l)
	{
		try
		{
			// Getter for CityWarSiegePanel, read at call time.
			pushValue(l, WindowResId.CityWarSiegePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes CityWarSiegePanel from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityWarSiegePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Visible immediately to all code.
			WindowResId.CityWarSiegePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityWarCastellanPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityWarCastellanPanel(IntPtr l)
	{
		try
		{
			// Reads CityWarCastellanPanel on each call.
			pushValue(l, WindowResId.CityWarCastellanPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for CityWarCastellanPanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityWarCastellanPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.CityWarCastellanPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			// Raised as a Lua error in the calling script.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityWarLineupPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityWarLineupPanel(IntPtr l)
	{
		try
		{
			// Pushes CityWarLineupPanel as one result.
			pushValue(l, WindowResId.CityWarLineupPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns CityWarLineupPanel from the script's value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityWarLineupPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The conversion step. The store below depends on it succeeding.
			checkType(l, 2, out v);
			WindowResId.CityWarLineupPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityWarBannerColorPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityWarBannerColorPanel(IntPtr l)
	{
		try
		{
			// Getter for CityWarBannerColorPanel, which pushes the live value.
			pushValue(l, WindowResId.CityWarBannerColorPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes CityWarBannerColorPanel from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityWarBannerColorPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Overwrites the shared value.
			WindowResId.CityWarBannerColorPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityWarDiamondPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityWarDiamondPanel(IntPtr l)
	{
		try
		{
			// Returns CityWarDiamondPanel to Lua.
			pushValue(l, WindowResId.CityWarDiamondPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for CityWarDiamondPanel, reading slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityWarDiamondPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// An exception here skips the assignment.
			checkType(l, 2, out v);
			WindowResId.CityWarDiamondPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityWarCastellanListPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityWarCastellanListPanel(IntPtr l)
	{
		try
		{
			// Pushes CityWarCastellanListPanel, read at call time.
			pushValue(l, WindowResId.CityWarCastellanListPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for CityWarCastellanListPanel, which returns zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityWarCastellanListPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Replaces the one shared value.
			WindowResId.CityWarCastellanListPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityWarRedPacketPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityWarRedPacketPanel(IntPtr l)
	{
		try
		{
			// Getter for CityWarRedPacketPanel, which yields one result.
			pushValue(l, WindowResId.CityWarRedPacketPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns CityWarRedPacketPanel from stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityWarRedPacketPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// A failed conversion leaves CityWarRedPacketPanel as it was.
			checkType(l, 2, out v);
			WindowResId.CityWarRedPacketPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityWarResultPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityWarResultPanel(IntPtr l)
	{
		try
		{
			// Reads CityWarResultPanel for the script.
			pushValue(l, WindowResId.CityWarResultPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for CityWarResultPanel. Errors surface as Lua errors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityWarResultPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// All later reads see the new value.
			WindowResId.CityWarResultPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityWarSalaryPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityWarSalaryPanel(IntPtr l)
	{
		try
		{
			// Pushes the current CityWarSalaryPanel.
			pushValue(l, WindowResId.CityWarSalaryPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes CityWarSalaryPanel from Lua and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityWarSalaryPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// checkType must accept slot 2 as a WindowRes.
			checkType(l, 2, out v);
			WindowResId.CityWarSalaryPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityWarSalaryRemindPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityWarSalaryRemindPanel(IntPtr l)
	{
		try
		{
			// Getter for CityWarSalaryRemindPanel, read on each call.
			pushValue(l, WindowResId.CityWarSalaryRemindPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for CityWarSalaryRemindPanel, reading slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityWarSalaryRemindPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			WindowResId.CityWarSalaryRemindPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			// The script receives the full exception text.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// FriendStrategosPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_FriendStrategosPanel(IntPtr l)
	{
		try
		{
			// Returns FriendStrategosPanel as one value.
			pushValue(l, WindowResId.FriendStrategosPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns FriendStrategosPanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_FriendStrategosPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Shared with every reader from now on.
			WindowResId.FriendStrategosPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ScoopDiamondPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ScoopDiamondPanel(IntPtr l)
	{
		try
		{
			// Pushes ScoopDiamondPanel for Lua.
			pushValue(l, WindowResId.ScoopDiamondPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ScoopDiamondPanel, with its value in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ScoopDiamondPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// Throws before the store if the value cannot be converted.
			checkType(l, 2, out v);
			WindowResId.ScoopDiamondPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// EscortPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_EscortPanel(IntPtr l)
	{
		try
		{
			// Getter for EscortPanel, which pushes the live value.
			pushValue(l, WindowResId.EscortPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes EscortPanel from the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_EscortPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Overwrites the shared static field.
			WindowResId.EscortPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ActivityPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ActivityPanel(IntPtr l)
	{
		try
		{
			// Reads ActivityPanel at call time.
			pushValue(l, WindowResId.ActivityPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ActivityPanel, which returns no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ActivityPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The conversion must succeed for the store below to run.
			checkType(l, 2, out v);
			WindowResId.ActivityPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityInnerPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityInnerPanel(IntPtr l)
	{
		try
		{
			// Pushes CityInnerPanel as the single result.
			pushValue(l, WindowResId.CityInnerPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns CityInnerPanel from Lua stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityInnerPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Takes effect globally at once.
			WindowResId.CityInnerPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CitySweepPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CitySweepPanel(IntPtr l)
	{
		try
		{
			// Getter for CityWarSweep is not involved here; this reads CitySweepPanel on each
			// call.
			pushValue(l, WindowResId.CitySweepPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for CitySweepPanel. A rejected value raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CitySweepPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The value is taken from slot 2.
			checkType(l, 2, out v);
			WindowResId.CitySweepPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// SweepResultPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_SweepResultPanel(IntPtr l)
	{
		try
		{
			// Returns SweepResultPanel to Lua.
			pushValue(l, WindowResId.SweepResultPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes SweepResultPanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_SweepResultPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Replaces the shared value.
			WindowResId.SweepResultPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ColosseumPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ColosseumPanel(IntPtr l)
	{
		try
		{
			// Pushes ColosseumPanel as one result.
			pushValue(l, WindowResId.ColosseumPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ColosseumPanel, reading stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ColosseumPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// An exception here leaves ColosseumPanel unchanged.
			checkType(l, 2, out v);
			WindowResId.ColosseumPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CardPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CardPanel(IntPtr l)
	{
		try
		{
			// Getter for CardPanel, read fresh on each call.
			pushValue(l, WindowResId.CardPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns CardPanel from the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CardPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Every later reader sees this value.
			WindowResId.CardPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CardGroupTipsPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CardGroupTipsPanel(IntPtr l)
	{
		try
		{
			// Reads CardGroupTipsPanel for Lua.
			pushValue(l, WindowResId.CardGroupTipsPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for CardGroupTipsPanel, which returns zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CardGroupTipsPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// A value that fails conversion stops here.
			checkType(l, 2, out v);
			WindowResId.CardGroupTipsPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CardGetWayPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CardGetWayPanel(IntPtr l)
	{
		try
		{
			// Pushes CardGetWayPanel as one result.
			pushValue(l, WindowResId.CardGetWayPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes CardGetWayPanel from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CardGetWayPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Overwrites the shared field.
			WindowResId.CardGetWayPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CardPropertyPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CardPropertyPanel(IntPtr l)
	{
		try
		{
			// Getter for CardPropertyPanel, which pushes the live value.
			pushValue(l, WindowResId.CardPropertyPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for CardPropertyPanel. Errors become Lua errors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CardPropertyPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The converted value comes from slot 2.
			checkType(l, 2, out v);
			WindowResId.CardPropertyPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CardAdvanceSuccessPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CardAdvanceSuccessPanel(IntPtr l)
	{
		try
		{
			// Returns CardAdvanceSuccessPanel to the script.
			pushValue(l, WindowResId.CardAdvanceSuccessPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns CardAdvanceSuccessPanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CardAdvanceSuccessPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// The change is visible to all code at once.
			WindowResId.CardAdvanceSuccessPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CardUpStartPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CardUpStartPanel(IntPtr l)
	{
		try
		{
			// Reads CardUpStartPanel at call time.
			pushValue(l, WindowResId.CardUpStartPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for CardUpStartPanel, reading stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CardUpStartPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The store below runs only if this succeeds.
			checkType(l, 2, out v);
			WindowResId.CardUpStartPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CardMagicPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CardMagicPanel(IntPtr l)
	{
		try
		{
			// Pushes CardMagicPanel as one result.
			pushValue(l, WindowResId.CardMagicPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes CardMagicPanel from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CardMagicPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Replaces the one shared value.
			WindowResId.CardMagicPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CardConvertPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CardConvertPanel(IntPtr l)
	{
		try
		{
			// Getter for CardConvertPanel, read on each call.
			pushValue(l, WindowResId.CardConvertPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for CardConvertPanel, which returns no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CardConvertPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The value must be convertible to WindowRes.
			checkType(l, 2, out v);
			WindowResId.CardConvertPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ConquestPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ConquestPanel(IntPtr l)
	{
		try
		{
			// Returns ConquestPanel as one value.
			pushValue(l, WindowResId.ConquestPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns ConquestPanel from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ConquestPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Shared with every later reader.
			WindowResId.ConquestPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ConquestTipPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ConquestTipPanel(IntPtr l)
	{
		try
		{
			// Pushes ConquestTipPanel for Lua.
			pushValue(l, WindowResId.ConquestTipPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ConquestTipPanel. A failed conversion becomes a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ConquestTipPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The value is read from slot 2.
			checkType(l, 2, out v);
			WindowResId.ConquestTipPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ConquestRankPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ConquestRankPanel(IntPtr l)
	{
		try
		{
			// Getter for ConquestRankPanel, which pushes the live value.
			pushValue(l, WindowResId.ConquestRankPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes ConquestRankPanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ConquestRankPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Overwrites the shared field.
			WindowResId.ConquestRankPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ConquestTreasureTipsPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ConquestTreasureTipsPanel(IntPtr l)
	{
		try
		{
			// Reads ConquestTreasureTipsPanel at call time.
			pushValue(l, WindowResId.ConquestTreasureTipsPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ConquestTreasureTipsPanel, reading stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ConquestTreasureTipsPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// An exception here skips the store.
			checkType(l, 2, out v);
			WindowResId.ConquestTreasureTipsPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ConquestOpenTreasurePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ConquestOpenTreasurePanel(IntPtr l)
	{
		try
		{
			// Pushes ConquestOpenTreasurePanel as one result.
			pushValue(l, WindowResId.ConquestOpenTreasurePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns ConquestOpenTreasurePanel from the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ConquestOpenTreasurePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Visible immediately to all code.
			WindowResId.ConquestOpenTreasurePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ConquestCardsPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ConquestCardsPanel(IntPtr l)
	{
		try
		{
			// Getter for ConquestCardsPanel, read on each call.
			pushValue(l, WindowResId.ConquestCardsPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ConquestCardsPanel, which returns zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ConquestCardsPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The conversion must succeed before ConquestCardsPanel changes.
			checkType(l, 2, out v);
			WindowResId.ConquestCardsPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// DialLoserPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DialLoserPanel(IntPtr l)
	{
		try
		{
			// Returns DialLoserPanel to Lua.
			pushValue(l, WindowResId.DialLoserPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes DialLoserPanel from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_DialLoserPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Replaces the shared value.
			WindowResId.DialLoserPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// DialRichPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DialRichPanel(IntPtr l)
	{
		try
		{
			// Pushes DialRichPanel as one result.
			pushValue(l, WindowResId.DialRichPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for DialRichPanel. Errors surface as Lua errors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_DialRichPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The value comes from stack slot 2.
			checkType(l, 2, out v);
			WindowResId.DialRichPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CardBagPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CardBagPanel(IntPtr l)
	{
		try
		{
			// Getter for CardBagPanel, which pushes the live value.
			pushValue(l, WindowResId.CardBagPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns CardBagPanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CardBagPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Shared with all readers from here on.
			WindowResId.CardBagPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// FarmLandExchangePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_FarmLandExchangePanel(IntPtr l)
	{
		try
		{
			// Reads FarmLandExchangePanel for the script.
			pushValue(l, WindowResId.FarmLandExchangePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for FarmLandExchangePanel, reading slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_FarmLandExchangePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// A value that fails conversion leaves the field unchanged.
			checkType(l, 2, out v);
			WindowResId.FarmLandExchangePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// BananaExchangePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BananaExchangePanel(IntPtr l)
	{
		try
		{
			// Pushes BananaExchangePanel as one result.
			pushValue(l, WindowResId.BananaExchangePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes BananaExchangePanel from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_BananaExchangePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Overwrites the shared static field.
			WindowResId.BananaExchangePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// StealExchangePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_StealExchangePanel(IntPtr l)
	{
		try
		{
			// Getter for StealExchangePanel, read at call time.
			pushValue(l, WindowResId.StealExchangePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for StealExchangePanel, which returns no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_StealExchangePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The store depends on this conversion succeeding.
			checkType(l, 2, out v);
			WindowResId.StealExchangePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// CityDiscoveryPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CityDiscoveryPanel(IntPtr l)
	{
		try
		{
			// Returns CityDiscoveryPanel as one value.
			pushValue(l, WindowResId.CityDiscoveryPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns CityDiscoveryPanel from stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CityDiscoveryPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// The change is global and immediate.
			WindowResId.CityDiscoveryPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// DiscoveryEffectPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DiscoveryEffectPanel(IntPtr l)
	{
		try
		{
			// Pushes DiscoveryEffectPanel for Lua.
			pushValue(l, WindowResId.DiscoveryEffectPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for DiscoveryEffectPanel. A rejected value raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_DiscoveryEffectPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The value is read from slot 2.
			checkType(l, 2, out v);
			WindowResId.DiscoveryEffectPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// DiscoveryAwardPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DiscoveryAwardPanel(IntPtr l)
	{
		try
		{
			// Getter for DiscoveryAwardPanel, read fresh on each call.
			pushValue(l, WindowResId.DiscoveryAwardPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes DiscoveryAwardPanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_DiscoveryAwardPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Replaces the one shared value.
			WindowResId.DiscoveryAwardPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// DiscoveryResultPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DiscoveryResultPanel(IntPtr l)
	{
		try
		{
			// Reads DiscoveryResultPanel at call time.
			pushValue(l, WindowResId.DiscoveryResultPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for DiscoveryResultPanel, reading stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_DiscoveryResultPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// An exception here leaves DiscoveryResultPanel as it was.
			checkType(l, 2, out v);
			WindowResId.DiscoveryResultPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// DiscoveryTotalAwardPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DiscoveryTotalAwardPanel(IntPtr l)
	{
		try
		{
			// Pushes DiscoveryTotalAwardPanel as one result.
			pushValue(l, WindowResId.DiscoveryTotalAwardPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns DiscoveryTotalAwardPanel from the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_DiscoveryTotalAwardPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Every later reader sees this value.
			WindowResId.DiscoveryTotalAwardPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// PyramidMapPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PyramidMapPanel(IntPtr l)
	{
		try
		{
			// Getter for PyramidMapPanel, which pushes the live value.
			pushValue(l, WindowResId.PyramidMapPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for PyramidMapPanel, which returns zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_PyramidMapPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The value must convert to WindowRes before the store.
			checkType(l, 2, out v);
			WindowResId.PyramidMapPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// PyramidRewardPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PyramidRewardPanel(IntPtr l)
	{
		try
		{
			// Returns PyramidRewardPanel to Lua.
			pushValue(l, WindowResId.PyramidRewardPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes PyramidRewardPanel from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_PyramidRewardPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Overwrites the shared field.
			WindowResId.PyramidRewardPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// AreaTreasurePanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_AreaTreasurePanel(IntPtr l)
	{
		try
		{
			// Pushes AreaTreasurePanel as one result.
			pushValue(l, WindowResId.AreaTreasurePanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for AreaTreasurePanel. Errors become Lua errors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_AreaTreasurePanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The value is read from stack slot 2.
			checkType(l, 2, out v);
			WindowResId.AreaTreasurePanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// GoldenTouchPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GoldenTouchPanel(IntPtr l)
	{
		try
		{
			// Reads GoldenTouchPanel on each call.
			pushValue(l, WindowResId.GoldenTouchPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns GoldenTouchPanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GoldenTouchPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Visible to all code at once.
			WindowResId.GoldenTouchPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// SweepAwardPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_SweepAwardPanel(IntPtr l)
	{
		try
		{
			// Getter for SweepAwardPanel, read at call time.
			pushValue(l, WindowResId.SweepAwardPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for SweepAwardPanel, reading slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_SweepAwardPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// A failed conversion skips the store.
			checkType(l, 2, out v);
			WindowResId.SweepAwardPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// DailyMissionPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DailyMissionPanel(IntPtr l)
	{
		try
		{
			// Pushes DailyMissionPanel as one result.
			pushValue(l, WindowResId.DailyMissionPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes DailyMissionPanel from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_DailyMissionPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Replaces the shared value.
			WindowResId.DailyMissionPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// RechargeGiftPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_RechargeGiftPanel(IntPtr l)
	{
		try
		{
			// Returns RechargeGiftPanel to the script.
			pushValue(l, WindowResId.RechargeGiftPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for RechargeGiftPanel, which returns no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_RechargeGiftPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// checkType must accept the value in slot 2.
			checkType(l, 2, out v);
			WindowResId.RechargeGiftPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// NoPowerTipPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NoPowerTipPanel(IntPtr l)
	{
		try
		{
			// Getter for NoPowerTipPanel, which pushes the live value.
			pushValue(l, WindowResId.NoPowerTipPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigns NoPowerTipPanel from stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_NoPowerTipPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Shared with every later reader.
			WindowResId.NoPowerTipPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// NoLevelTipPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NoLevelTipPanel(IntPtr l)
	{
		try
		{
			// Reads NoLevelTipPanel at call time.
			pushValue(l, WindowResId.NoLevelTipPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for NoLevelTipPanel. A rejected value raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_NoLevelTipPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// The store below runs only if this conversion succeeds.
			checkType(l, 2, out v);
			WindowResId.NoLevelTipPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// ScenePlotPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ScenePlotPanel(IntPtr l)
	{
		try
		{
			// Pushes ScenePlotPanel as one result.
			pushValue(l, WindowResId.ScenePlotPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Writes ScenePlotPanel, which reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ScenePlotPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			checkType(l, 2, out v);
			// Overwrites the shared static field.
			WindowResId.ScenePlotPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	// FuBenCollectPanel
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_FuBenCollectPanel(IntPtr l)
	{
		try
		{
			// Getter for FuBenCollectPanel, the last accessor pair registered in reg.
			pushValue(l, WindowResId.FuBenCollectPanel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for FuBenCollectPanel, reading stack slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_FuBenCollectPanel(IntPtr l)
	{
		try
		{
			WindowRes v;
			// An exception here leaves FuBenCollectPanel unchanged.
			checkType(l, 2, out v);
			WindowResId.FuBenCollectPanel = v;
			return 0;
		}
		catch (Exception e)
		{
			// The script sees the full exception text for the failed assignment.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Registers WindowResId with the Lua state l, and the steps must stay in this order.
	/// getTypeTable opens the type's table, each addMember adds to that open table, and
	/// createTypeMetatable finishes it with constructor as the callable and typeof(WindowResId) as
	/// the bound type. A new field needs its own get_ and set_ pair above and one addMember line
	/// here before the metatable call, or Lua cannot reach it.
	/// </summary>
	public static void reg(IntPtr l)
	{
		// The string is the name scripts use for the type, so it has to match what Lua code
		// writes.
		getTypeTable(l, "WindowResId");
		// Each line maps a Lua key to its getter and setter. The final false registers the pair as
		// a static member, so scripts reach it on the type itself and not on an instance. The key
		// string is what Lua looks up, so it must stay spelled exactly as scripts use it.
		addMember(l, "NoticePanel", get_NoticePanel, set_NoticePanel, false);
		// Both accessors are passed on every line, so each of the 120 keys can be written from Lua
		// as well as read.
		addMember(l, "RankPanel", get_RankPanel, set_RankPanel, false);
		addMember(l, "RankHelpPanel", get_RankHelpPanel, set_RankHelpPanel, false);
		addMember(l, "ChatSelectPanel", get_ChatSelectPanel, set_ChatSelectPanel, false);
		addMember(l, "RelicTipPanel", get_RelicTipPanel, set_RelicTipPanel, false);
		addMember(l, "CityFightPanel", get_CityFightPanel, set_CityFightPanel, false);
		addMember(l, "BattleLineupPanel", get_BattleLineupPanel, set_BattleLineupPanel, false);
		addMember(l, "StrategosSelectPanel", get_StrategosSelectPanel, set_StrategosSelectPanel, false);
		addMember(l, "EmailPanel", get_EmailPanel, set_EmailPanel, false);
		addMember(l, "ChatPanel", get_ChatPanel, set_ChatPanel, false);
		addMember(l, "ChatWorldPanel", get_ChatWorldPanel, set_ChatWorldPanel, false);
		addMember(l, "ChatGangPanel", get_ChatGangPanel, set_ChatGangPanel, false);
		addMember(l, "ChatPrivatePanel", get_ChatPrivatePanel, set_ChatPrivatePanel, false);
		addMember(l, "ChatSystemPanel", get_ChatSystemPanel, set_ChatSystemPanel, false);
		addMember(l, "ChatQuickSelectPanel", get_ChatQuickSelectPanel, set_ChatQuickSelectPanel, false);
		addMember(l, "VipPanel", get_VipPanel, set_VipPanel, false);
		addMember(l, "ShopPanel", get_ShopPanel, set_ShopPanel, false);
		addMember(l, "StoneMatrixPanel", get_StoneMatrixPanel, set_StoneMatrixPanel, false);
		addMember(l, "StoneMatrixZhenfaPanel", get_StoneMatrixZhenfaPanel, set_StoneMatrixZhenfaPanel, false);
		addMember(l, "StoneMatrixHechengPanel", get_StoneMatrixHechengPanel, set_StoneMatrixHechengPanel, false);
		addMember(l, "StoneMatrixFenjiePanel", get_StoneMatrixFenjiePanel, set_StoneMatrixFenjiePanel, false);
		addMember(l, "StoneMatrixTujianPanel", get_StoneMatrixTujianPanel, set_StoneMatrixTujianPanel, false);
		addMember(l, "BigSailPanel", get_BigSailPanel, set_BigSailPanel, false);
		addMember(l, "BigSailCityPanel", get_BigSailCityPanel, set_BigSailCityPanel, false);
		addMember(l, "BigSailSweepPanel", get_BigSailSweepPanel, set_BigSailSweepPanel, false);
		addMember(l, "HousePlantDetailPanel", get_HousePlantDetailPanel, set_HousePlantDetailPanel, false);
		addMember(l, "HouseStorePanel", get_HouseStorePanel, set_HouseStorePanel, false);
		addMember(l, "HouseBagPanel", get_HouseBagPanel, set_HouseBagPanel, false);
		addMember(l, "StorePanel", get_StorePanel, set_StorePanel, false);
		addMember(l, "BuyItemPanel", get_BuyItemPanel, set_BuyItemPanel, false);
		addMember(l, "GangPanel", get_GangPanel, set_GangPanel, false);
		addMember(l, "GangApplyCreatePanel", get_GangApplyCreatePanel, set_GangApplyCreatePanel, false);
		addMember(l, "GangHallPanel", get_GangHallPanel, set_GangHallPanel, false);
		addMember(l, "GangShopPanel", get_GangShopPanel, set_GangShopPanel, false);
		addMember(l, "GangLevelUpPanel", get_GangLevelUpPanel, set_GangLevelUpPanel, false);
		addMember(l, "GangMemberPanel", get_GangMemberPanel, set_GangMemberPanel, false);
		addMember(l, "GangRequestPanel", get_GangRequestPanel, set_GangRequestPanel, false);
		addMember(l, "GangOtherPanel", get_GangOtherPanel, set_GangOtherPanel, false);
		addMember(l, "GangMissionPanel", get_GangMissionPanel, set_GangMissionPanel, false);
		addMember(l, "GangNoticePanel", get_GangNoticePanel, set_GangNoticePanel, false);
		addMember(l, "GangHelpPanel", get_GangHelpPanel, set_GangHelpPanel, false);
		addMember(l, "GangMercenaryPanel", get_GangMercenaryPanel, set_GangMercenaryPanel, false);
		addMember(l, "GangWarPanel", get_GangWarPanel, set_GangWarPanel, false);
		addMember(l, "GangWarSignUpPanel", get_GangWarSignUpPanel, set_GangWarSignUpPanel, false);
		addMember(l, "GangWarInfoPanel", get_GangWarInfoPanel, set_GangWarInfoPanel, false);
		addMember(l, "GangWarStorePanel", get_GangWarStorePanel, set_GangWarStorePanel, false);
		addMember(l, "GangWarPointPanel", get_GangWarPointPanel, set_GangWarPointPanel, false);
		addMember(l, "StrategosPanel", get_StrategosPanel, set_StrategosPanel, false);
		addMember(l, "StrategosEquipListPanel", get_StrategosEquipListPanel, set_StrategosEquipListPanel, false);
		addMember(l, "StrategosEquipOutPutPanel", get_StrategosEquipOutPutPanel, set_StrategosEquipOutPutPanel, false);
		addMember(l, "StrategosEquipSuitPanel", get_StrategosEquipSuitPanel, set_StrategosEquipSuitPanel, false);
		addMember(l, "StrategosExpUpPanel", get_StrategosExpUpPanel, set_StrategosExpUpPanel, false);
		addMember(l, "StrategosStrengthenPanel", get_StrategosStrengthenPanel, set_StrategosStrengthenPanel, false);
		addMember(l, "GeneralDialoguePanel", get_GeneralDialoguePanel, set_GeneralDialoguePanel, false);
		addMember(l, "MovieClipDialoguePanel", get_MovieClipDialoguePanel, set_MovieClipDialoguePanel, false);
		addMember(l, "NameDialogurePanel", get_NameDialogurePanel, set_NameDialogurePanel, false);
		addMember(l, "IntroDialoguePanel", get_IntroDialoguePanel, set_IntroDialoguePanel, false);
		addMember(l, "AchievementPanel", get_AchievementPanel, set_AchievementPanel, false);
		addMember(l, "OutputGotoPanel", get_OutputGotoPanel, set_OutputGotoPanel, false);
		addMember(l, "UnifyAwardPanel", get_UnifyAwardPanel, set_UnifyAwardPanel, false);
		addMember(l, "PlayerInformationPanel", get_PlayerInformationPanel, set_PlayerInformationPanel, false);
		addMember(l, "CruciataPanel", get_CruciataPanel, set_CruciataPanel, false);
		addMember(l, "BagPanel", get_BagPanel, set_BagPanel, false);
		addMember(l, "BagSellPanel", get_BagSellPanel, set_BagSellPanel, false);
		addMember(l, "FriendPanel", get_FriendPanel, set_FriendPanel, false);
		addMember(l, "VipShopPanel", get_VipShopPanel, set_VipShopPanel, false);
		addMember(l, "CityWarSiegePanel", get_CityWarSiegePanel, set_CityWarSiegePanel, false);
		addMember(l, "CityWarCastellanPanel", get_CityWarCastellanPanel, set_CityWarCastellanPanel, false);
		addMember(l, "CityWarLineupPanel", get_CityWarLineupPanel, set_CityWarLineupPanel, false);
		addMember(l, "CityWarBannerColorPanel", get_CityWarBannerColorPanel, set_CityWarBannerColorPanel, false);
		addMember(l, "CityWarDiamondPanel", get_CityWarDiamondPanel, set_CityWarDiamondPanel, false);
		addMember(l, "CityWarCastellanListPanel", get_CityWarCastellanListPanel, set_CityWarCastellanListPanel, false);
		addMember(l, "CityWarRedPacketPanel", get_CityWarRedPacketPanel, set_CityWarRedPacketPanel, false);
		addMember(l, "CityWarResultPanel", get_CityWarResultPanel, set_CityWarResultPanel, false);
		addMember(l, "CityWarSalaryPanel", get_CityWarSalaryPanel, set_CityWarSalaryPanel, false);
		addMember(l, "CityWarSalaryRemindPanel", get_CityWarSalaryRemindPanel, set_CityWarSalaryRemindPanel, false);
		addMember(l, "FriendStrategosPanel", get_FriendStrategosPanel, set_FriendStrategosPanel, false);
		addMember(l, "ScoopDiamondPanel", get_ScoopDiamondPanel, set_ScoopDiamondPanel, false);
		addMember(l, "EscortPanel", get_EscortPanel, set_EscortPanel, false);
		addMember(l, "ActivityPanel", get_ActivityPanel, set_ActivityPanel, false);
		addMember(l, "CityInnerPanel", get_CityInnerPanel, set_CityInnerPanel, false);
		addMember(l, "CitySweepPanel", get_CitySweepPanel, set_CitySweepPanel, false);
		addMember(l, "SweepResultPanel", get_SweepResultPanel, set_SweepResultPanel, false);
		addMember(l, "ColosseumPanel", get_ColosseumPanel, set_ColosseumPanel, false);
		addMember(l, "CardPanel", get_CardPanel, set_CardPanel, false);
		addMember(l, "CardGroupTipsPanel", get_CardGroupTipsPanel, set_CardGroupTipsPanel, false);
		addMember(l, "CardGetWayPanel", get_CardGetWayPanel, set_CardGetWayPanel, false);
		addMember(l, "CardPropertyPanel", get_CardPropertyPanel, set_CardPropertyPanel, false);
		addMember(l, "CardAdvanceSuccessPanel", get_CardAdvanceSuccessPanel, set_CardAdvanceSuccessPanel, false);
		addMember(l, "CardUpStartPanel", get_CardUpStartPanel, set_CardUpStartPanel, false);
		addMember(l, "CardMagicPanel", get_CardMagicPanel, set_CardMagicPanel, false);
		addMember(l, "CardConvertPanel", get_CardConvertPanel, set_CardConvertPanel, false);
		addMember(l, "ConquestPanel", get_ConquestPanel, set_ConquestPanel, false);
		addMember(l, "ConquestTipPanel", get_ConquestTipPanel, set_ConquestTipPanel, false);
		addMember(l, "ConquestRankPanel", get_ConquestRankPanel, set_ConquestRankPanel, false);
		addMember(l, "ConquestTreasureTipsPanel", get_ConquestTreasureTipsPanel, set_ConquestTreasureTipsPanel, false);
		addMember(l, "ConquestOpenTreasurePanel", get_ConquestOpenTreasurePanel, set_ConquestOpenTreasurePanel, false);
		addMember(l, "ConquestCardsPanel", get_ConquestCardsPanel, set_ConquestCardsPanel, false);
		addMember(l, "DialLoserPanel", get_DialLoserPanel, set_DialLoserPanel, false);
		addMember(l, "DialRichPanel", get_DialRichPanel, set_DialRichPanel, false);
		addMember(l, "CardBagPanel", get_CardBagPanel, set_CardBagPanel, false);
		addMember(l, "FarmLandExchangePanel", get_FarmLandExchangePanel, set_FarmLandExchangePanel, false);
		addMember(l, "BananaExchangePanel", get_BananaExchangePanel, set_BananaExchangePanel, false);
		addMember(l, "StealExchangePanel", get_StealExchangePanel, set_StealExchangePanel, false);
		addMember(l, "CityDiscoveryPanel", get_CityDiscoveryPanel, set_CityDiscoveryPanel, false);
		addMember(l, "DiscoveryEffectPanel", get_DiscoveryEffectPanel, set_DiscoveryEffectPanel, false);
		addMember(l, "DiscoveryAwardPanel", get_DiscoveryAwardPanel, set_DiscoveryAwardPanel, false);
		addMember(l, "DiscoveryResultPanel", get_DiscoveryResultPanel, set_DiscoveryResultPanel, false);
		addMember(l, "DiscoveryTotalAwardPanel", get_DiscoveryTotalAwardPanel, set_DiscoveryTotalAwardPanel, false);
		addMember(l, "PyramidMapPanel", get_PyramidMapPanel, set_PyramidMapPanel, false);
		addMember(l, "PyramidRewardPanel", get_PyramidRewardPanel, set_PyramidRewardPanel, false);
		addMember(l, "AreaTreasurePanel", get_AreaTreasurePanel, set_AreaTreasurePanel, false);
		addMember(l, "GoldenTouchPanel", get_GoldenTouchPanel, set_GoldenTouchPanel, false);
		addMember(l, "SweepAwardPanel", get_SweepAwardPanel, set_SweepAwardPanel, false);
		addMember(l, "DailyMissionPanel", get_DailyMissionPanel, set_DailyMissionPanel, false);
		addMember(l, "RechargeGiftPanel", get_RechargeGiftPanel, set_RechargeGiftPanel, false);
		addMember(l, "NoPowerTipPanel", get_NoPowerTipPanel, set_NoPowerTipPanel, false);
		addMember(l, "NoLevelTipPanel", get_NoLevelTipPanel, set_NoLevelTipPanel, false);
		addMember(l, "ScenePlotPanel", get_ScenePlotPanel, set_ScenePlotPanel, false);
		addMember(l, "FuBenCollectPanel", get_FuBenCollectPanel, set_FuBenCollectPanel, false);
		// Closes the table opened by getTypeTable. constructor becomes the function run when a
		// script calls WindowResId to build an instance.
		createTypeMetatable(l, constructor, typeof(WindowResId));
	}
}
