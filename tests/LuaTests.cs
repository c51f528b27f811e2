/*
 * Runs Lua through the LuaState held by ScriptManager.Instance and checks what the SLua bindings
 * let scripts do with game types: build messages and read or set their fields, raise errors for
 * wrong types and read-only members, replace static WindowResId entries, call a record's Read on a
 * ReadData, pass arrays as Lua tables, and have a CustomGrid call a Lua function set on its item
 * template. Lua numbers come back to C# as double, which is why results are compared with values
 * such as 77.0.
 */
using System;
using SLua;
using UnityEngine;
using Xunit;

// The Lua bindings, registered at start into ScriptManager's Lua state, used from scripts.
[Collection("game")]
public class LuaTests
{
    static LuaState Lua => ScriptManager.Instance.LuaState;

    [Fact]
    public void ScriptBuildsAMessageAndReadsItsFields()
    {
        var msg = (C2004_GC_WIN)Lua.doString("local m = C2004_GC_WIN(); m.battle_id = 77; m.status = 3; return m");
        Assert.Equal(77, msg.battle_id);
        Assert.Equal(3, msg.status);
        Assert.Equal(77.0, Lua.doString("local m = C2004_GC_WIN(); m.battle_id = 77; return m.battle_id"));
        // CmdKey is readable from Lua and equals the constant below, returned as a Lua number.
        Assert.Equal((double)C2004_GC_WIN_KEY, Lua.doString("return C2004_GC_WIN().CmdKey"));

        // Assigning CmdKey raises a Lua error whose message contains "read-only".
        var e = Assert.Throws<LuaException>(() => Lua.doString("C2004_GC_WIN().CmdKey = 1"));
        Assert.Contains("read-only", e.Message);
    }

    /// <summary>
    /// The message key the test expects C2004_GC_WIN to report.
    /// </summary>
    const int C2004_GC_WIN_KEY = 20041026;

    [Fact]
    public void AWrongArgumentTypeRaisesALuaErrorAndLeavesTheField()
    {
        Lua.doString("last = C2062_GC_GANG_WAR_PUSH_JOIN_POINT(); last.point = 5");
        // pcall catches the error so its message can be checked; the failed assignment leaves
        // point at 5.
        var caught = Lua.doString("local ok, err = pcall(function() last.point = 'many' end); return err");
        Assert.Contains("expect int", (string)caught);
        Assert.Equal(5.0, Lua.doString("return last.point"));
        // Assigning 300 to isJoin also raises a Lua error.
        Assert.Throws<LuaException>(() => Lua.doString("last.isJoin = 300"));
        // Calling the battle_id accessor on the class itself with nil raises as well.
        Assert.Throws<LuaException>(() => Lua.doString("C2004_GC_WIN.battle_id(nil)"));
    }

    [Fact]
    public void ScriptReadsAndReplacesAWindowEntry()
    {
        var saved = WindowResId.ShopPanel;
        try
        {
            // Assert.Same shows Lua gets back the very object the static field holds.
            Assert.Same(WindowResId.ShopPanel, Lua.doString("return WindowResId.ShopPanel"));
            Lua.doString("WindowResId.ShopPanel = WindowResId.VipPanel");
            Assert.Same(WindowResId.VipPanel, WindowResId.ShopPanel);
            // A number is refused and the entry keeps the object assigned before.
            Assert.Throws<LuaException>(() => Lua.doString("WindowResId.ShopPanel = 3"));
            Assert.Same(WindowResId.VipPanel, WindowResId.ShopPanel);
        }
        finally { WindowResId.ShopPanel = saved; }
    }

    [Fact]
    public void ScriptReadsARechargeRowThroughItsBinding()
    {
        var wd = new WriteData();
        new RechargeData { id = 6, vipValue = 60, __info = "i", currency = "CNY", product = "p", __name = "n" }.Write(wd);
        var rd = new ReadData();
        rd.SetBuffer(wd.GetData());
        // The C# reader is handed in as a global so the script's Read consumes the bytes written
        // above: id 6 plus vipValue 60 gives 66.
        Lua["rd"] = rd;
        Assert.Equal(66.0, Lua.doString("local r = RechargeData(); r:Read(rd); return r.id + r.vipValue"));
        var row = (RechargeData)Lua.doString("local r = RechargeData(); r.currency = 'USD'; return r");
        Assert.Equal("USD", row.currency);
    }

    [Fact]
    public void RecordListsCrossAsTables()
    {
        var msg = new C2062_GC_GANG_WAR_GET_POINT_PROGRESS { progressList = new[] { new listProgress { gangName = "a", progress = 1 } } };
        Lua["progressMsg"] = msg;
        // The array is seen in Lua as a table of length 1, indexed from 1.
        Assert.Equal(1.0, Lua.doString("return #progressMsg.progressList"));
        // Assigning a Lua table turns it back into a C# array of two entries that refer to the
        // same listProgress object.
        Lua.doString("progressMsg.progressList = { progressMsg.progressList[1], progressMsg.progressList[1] }");
        Assert.Equal(2, msg.progressList.Length);
        Assert.Same(msg.progressList[0], msg.progressList[1]);
    }

    [Fact]
    public void ALuaFunctionOnAnItemIsCalledWhenTheGridFills()
    {
        var scroll = new GameObject("Scroll", typeof(UIPanel), typeof(UIScrollView));
        // A UIPanel clipped to 300 by 300 gives the scroll view an area for the grid's items.
        scroll.GetComponent<UIPanel>().clipRange = new Vector4(0, 0, 300, 300);
        var grid = NGUITools.AddChild<CustomGrid>(scroll);
        var template = NGUITools.AddChild<BaseCustomItem>(scroll);
        template.LuaOnSetItem = (LuaFunction)Lua.doString(
            "seen = {}; return function(index, data) seen[#seen + 1] = index .. ':' .. tostring(data) end");
        var data = (LuaTable)Lua.doString("return { 'a', 'b', 'c' }");
        // One step lets the new components start before SetData.
        EngineLoop.Step();
        grid.SetData(data, template.gameObject);
        // Three steps let the grid create and fill its items; the Lua function records index:data
        // for each one.
        EngineLoop.Run(3);
        Assert.Equal("0:a", Lua.doString("return seen[1]"));
        Assert.Equal(3, grid.GetItemList().Length);
        // The template itself is also filled as item 0 with "a".
        Assert.Equal(0, template.itemIndex);
        Assert.Equal("a", template.data);
        // Destroy takes effect on the following step, which removes the objects before later
        // tests.
        UnityEngine.Object.Destroy(scroll);
        EngineLoop.Step();
    }
}
