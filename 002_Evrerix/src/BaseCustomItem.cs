/*
 * Base component for list entries, exposed to SLua. OnSetItemData records which data index and
 * object the entry shows, then passes both to the Lua callback if one was assigned.
 */
using UnityEngine;
using SLua;
using Civil.Data.Card;

[CustomLuaClass]
public class BaseCustomItem : WindowControl
{
    public object data;
    public string luatable;
    private LuaFunction luaFunction;
    public int itemIndex = -1;

    public virtual void OnCreate()
    {
    }

    public virtual void OnStopedList()
    {
    }

    public virtual void OnSetItemData(int index, object obj)
    {
        this.itemIndex = index;
        this.data = obj;
        if (this.luaFunction != null)
        {
            this.luaFunction.call(index, obj);
        }
    }

    public LuaFunction LuaOnSetItem
    {
        set
        {
            this.luaFunction = value;
        }
    }
}
