using SLua;
using UnityEngine;

/// <summary>
/// Holds the game's Lua state, made with the bindings registered when the manager is first used, and attaches
/// scripts to objects.
/// </summary>
public class ScriptManager : SingletonMono<ScriptManager>
{
    public LuaState LuaState { get; private set; }

    public override void Initialize()
    {
        LuaState = new LuaState();
        LuaBinder.Bind(LuaState.L);
    }

    /// <summary>The object's script T, added when it has none; a ScriptBehaviour takes luaTable as its Lua table.</summary>
    public T WrapperScriptBehaviour<T>(GameObject go, string luaTable = "") where T : Component
    {
        T script = go.GetComponent<T>();
        if (script == null)
            script = go.AddComponent<T>();
        ScriptBehaviour behaviour = script as ScriptBehaviour;
        if (behaviour != null && !string.IsNullOrEmpty(luaTable))
            behaviour.LuaTable = luaTable;
        return script;
    }

    public T LoadScriptBehaviour<T>(GameObject go) where T : Component
    {
        return WrapperScriptBehaviour<T>(go);
    }

    /// <summary>A script on the object that calls into the Lua table of that name.</summary>
    public ScriptBehaviour GetScriptBehaviour(string luaTable, GameObject go)
    {
        return WrapperScriptBehaviour<ScriptBehaviour>(go, luaTable);
    }
}
