using UnityEngine;

/// <summary>
/// Builds the fixed panels of a scene from their views and puts their panels at a layer's depth.
/// </summary>
public static class WindowLayer
{
    /// <summary>A copy of the view at path with its script T, its panels at the layer's depth; not yet placed under the layer.</summary>
    public static T Builder<T>(string path, int layer) where T : Component
    {
        return Builder<T>(ResourceLoader.Instantiate(path), layer);
    }

    /// <summary>Like the path form, for an object the caller already made.</summary>
    public static T Builder<T>(GameObject go, int layer) where T : Component
    {
        T script = go.GetComponent<T>();
        if (script == null)
            script = go.AddComponent<T>();
        Apply(go, layer);
        return script;
    }

    /// <summary>Puts the object's panels at the layer's depth, keeping their order.</summary>
    public static void Apply(GameObject go, int layer)
    {
        UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
        int lowest = int.MaxValue;
        foreach (UIPanel p in panels)
            lowest = Mathf.Min(lowest, p.depth);
        foreach (UIPanel p in panels)
            p.depth = layer + p.depth - lowest;
    }
}
