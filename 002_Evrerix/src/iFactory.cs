using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of game objects by key: Push keeps an object for reuse, Pull hands one back (active) or
/// null when the key has none; Dispose destroys what is kept.
/// </summary>
public class iFactory
{
    private readonly Dictionary<string, Stack<GameObject>> pool = new Dictionary<string, Stack<GameObject>>();

    public GameObject Pull(string key)
    {
        Stack<GameObject> stack;
        if (!pool.TryGetValue(key, out stack))
            return null;
        while (stack.Count > 0)
        {
            GameObject go = stack.Pop();
            if (go == null)
                continue;
            go.SetActive(true);
            return go;
        }
        return null;
    }

    public void Push(string key, GameObject go, bool keepActive = false)
    {
        Stack<GameObject> stack;
        if (!pool.TryGetValue(key, out stack))
            pool[key] = stack = new Stack<GameObject>();
        go.SetActive(keepActive);
        if (!stack.Contains(go))
            stack.Push(go);
    }

    public void Dispose()
    {
        foreach (Stack<GameObject> stack in pool.Values)
        {
            foreach (GameObject go in stack)
            {
                if (go != null)
                    Object.Destroy(go);
            }
        }
        pool.Clear();
    }
}
