using UnityEngine;

/// <summary>
/// Helpers for the scene graph of the game's objects.
/// </summary>
public static class GameObjectUtility
{
    /// <summary>Puts child under parent, keeping its local place, on the parent's layer.</summary>
    public static GameObject AddGameObject(GameObject parent, GameObject child)
    {
        if (child == null)
            return null;
        Vector3 pos = child.transform.localPosition;
        Quaternion rot = child.transform.localRotation;
        Vector3 scale = child.transform.localScale;
        child.transform.SetParent(parent == null ? null : parent.transform, false);
        child.transform.localPosition = pos;
        child.transform.localRotation = rot;
        child.transform.localScale = scale;
        if (parent != null)
            NGUITools.SetLayer(child, parent.layer);
        return child;
    }

    public static void ClearChildGameObject(GameObject parent)
    {
        if (parent == null)
            return;
        foreach (Transform child in parent.transform)
            Object.Destroy(child.gameObject);
    }

    /// <summary>Destroys the object, at once when immediate (so it is gone before the caller goes on).</summary>
    public static void DestoryGameObject(GameObject go, bool immediate)
    {
        if (go == null)
            return;
        if (immediate)
            Object.DestroyImmediate(go);
        else
            Object.Destroy(go);
    }

    /// <summary>The object at path under root (with deep, a name at any depth); under no root, in the scene.</summary>
    public static GameObject Find(string path, GameObject root, bool deep)
    {
        if (root == null)
            return GameObject.Find(path);
        Transform t = deep ? ScriptBehaviour.FindTransform(root.transform, path) : root.transform.Find(path);
        return t == null ? null : t.gameObject;
    }

    /// <summary>The component T of the object at path under root, or null.</summary>
    public static T FindAndGet<T>(string path, GameObject root) where T : Component
    {
        Transform t = root.transform.Find(path);
        return t == null ? null : t.GetComponent<T>();
    }

    /// <summary>The child named name of the object at path under parent (made when missing), with its script T.</summary>
    public static T FindAndAddChild<T>(string path, GameObject parent, string name) where T : Component
    {
        Transform at = string.IsNullOrEmpty(path) ? parent.transform : parent.transform.Find(path);
        Transform child = at.Find(name);
        GameObject go = child != null ? child.gameObject : NGUITools.AddChild(at.gameObject);
        go.name = name;
        return go.GetIfNotAdd<T>();
    }

    public static T GetIfNotAdd<T>(this GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        return c != null ? c : go.AddComponent<T>();
    }
}
