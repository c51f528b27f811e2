using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The root object of each UI layer, under the UI root, made the first time it is asked for.
/// </summary>
public static class LayerHolder
{
    private static readonly Dictionary<int, GameObject> roots = new Dictionary<int, GameObject>();
    private static GameObject uiRoot;

    public static GameObject UIRoot
    {
        get
        {
            if (uiRoot == null)
            {
                UIRoot existing = Object.FindObjectOfType<UIRoot>();
                uiRoot = existing != null ? existing.gameObject : new GameObject("UI Root", typeof(UIRoot));
            }
            return uiRoot;
        }
    }

    public static GameObject GetLayerRootObject(int layer)
    {
        GameObject root;
        if (roots.TryGetValue(layer, out root) && root != null)
            return root;
        root = NGUITools.AddChild(UIRoot);
        root.name = "Layer" + layer;
        UIPanel panel = root.AddComponent<UIPanel>();
        panel.depth = layer;
        roots[layer] = root;
        return root;
    }
}
