using System;
using System.Collections.Generic;

/// <summary>
/// The player's system attributes (power, limits and the like) by key, as the server sends them; GetPropByKey
/// hands a value to the callback once it is there.
/// </summary>
public class SysAttrVO : IDispose
{
    private readonly Dictionary<int, int> props = new Dictionary<int, int>();
    private readonly Dictionary<int, List<Action<int>>> waiting = new Dictionary<int, List<Action<int>>>();

    public void SetProp(int key, int value)
    {
        props[key] = value;
        List<Action<int>> callbacks;
        if (waiting.TryGetValue(key, out callbacks))
        {
            waiting.Remove(key);
            foreach (Action<int> callback in callbacks)
                callback(value);
        }
    }

    /// <summary>Calls back with the value at once when it is known, else when it comes; a null callback only asks.</summary>
    public void GetPropByKey(int key, Action<int> callback)
    {
        int value;
        if (props.TryGetValue(key, out value))
        {
            if (callback != null)
                callback(value);
            return;
        }
        if (callback == null)
            return;
        List<Action<int>> callbacks;
        if (!waiting.TryGetValue(key, out callbacks))
            waiting[key] = callbacks = new List<Action<int>>();
        callbacks.Add(callback);
    }

    public override void Dispose(bool gc = false)
    {
        props.Clear();
        waiting.Clear();
    }
}
