using UnityEngine;

/// <summary>
/// The base of the game's scripts on views. Find looks up a named object of the view below this one: its first
/// component as the view lists them, or the GameObject itself where it lists none; a path "a/b" goes down by
/// names, a plain name is searched at any depth. Null when there is no such object.
/// </summary>
public class ScriptBehaviour : MonoBehaviour
{
    protected virtual void Awake()
    {
    }

    protected virtual void OnDestroy()
    {
    }

    public object Find(string name)
    {
        return FindIn(transform, name);
    }

    public static object FindIn(Transform root, string name)
    {
        Transform t = name.Contains("/") ? root.Find(name) : FindDeep(root, name);
        if (t == null)
            return null;
        Component[] components = t.GetComponents<Component>();
        return components.Length > 1 ? (object)components[1] : t.gameObject;
    }

    private static Transform FindDeep(Transform root, string name)
    {
        Transform direct = root.Find(name);
        if (direct != null)
            return direct;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform found = FindDeep(root.GetChild(i), name);
            if (found != null)
                return found;
        }
        return null;
    }
}
