using SLua;
using UnityEngine;

/// <summary>
/// The base of the game's scripts on views. Find looks up a named object of the view below this one: its first
/// component as the view lists them, or the GameObject itself where it lists none or lists GameObject first; a path "a/b" goes down by
/// names, a plain name is searched at any depth. Null when there is no such object. CallMethod calls a function
/// of the script's Lua table (named by LuaTable, else by the script's class) in ScriptManager's Lua state.
/// </summary>
public class ScriptBehaviour : MonoBehaviour
{
    private string luaTable;

    public string LuaTable
    {
        get { return string.IsNullOrEmpty(luaTable) ? GetType().Name : luaTable; }
        set { luaTable = value; }
    }

    /// <summary>The function's first result; null where the table or the function is missing.</summary>
    public object CallMethod(string function, params object[] args)
    {
        LuaTable table = ScriptManager.Instance.LuaState[LuaTable] as LuaTable;
        if (table == null)
            return null;
        LuaFunction f = table[function] as LuaFunction;
        return f == null ? null : f.call(args);
    }

    protected virtual void Awake()
    {
    }

    protected virtual void OnDestroy()
    {
    }

    /// <summary>The named part, typed at run time, so callers may assign it to the component they expect.</summary>
    public dynamic Find(string name)
    {
        return FindIn(transform, name);
    }

    public static object FindIn(Transform root, string name)
    {
        Transform t = FindTransform(root, name);
        if (t == null)
            return null;
        Component[] components = t.GetComponents<Component>();
        return components.Length > 1 && !(components[1] is ViewObject) ? (object)components[1] : t.gameObject;
    }

    /// <summary>The transform at a path "a/b" under root, or of that name at any depth.</summary>
    public static Transform FindTransform(Transform root, string name)
    {
        return name.Contains("/") ? root.Find(name) : FindDeep(root, name);
    }

    private static Transform FindDeep(Transform root, string name)
    {
        Transform direct = root.Find(name);
        if (direct != null)
            return direct;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform found = GameTool.FindByName(root.GetChild(i), name);
            if (found != null)
                return found;
        }
        return null;
    }
}
