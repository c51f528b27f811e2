using UnityEngine;

/// <summary>
/// Loads the game's resources from Resources/ and makes objects from its prefabs.
/// </summary>
public static class ResourceLoader
{
    public static Object Load(string path)
    {
        return Resources.Load(path);
    }

    public static Object LoadFromResources(string path)
    {
        return Resources.Load(path);
    }

    /// <summary>A file's bytes, or null when there is none.</summary>
    public static byte[] LoadByte(string path)
    {
        TextAsset asset = Resources.Load<TextAsset>(path);
        return asset == null ? null : asset.bytes;
    }

    /// <summary>A file's text, or null when there is none.</summary>
    public static string LoadText(string path)
    {
        TextAsset asset = Resources.Load<TextAsset>(path);
        return asset == null ? null : asset.text;
    }

    /// <summary>A copy of the prefab, under no parent; null when the prefab is missing.</summary>
    public static GameObject Instantiate(string path)
    {
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab == null)
            return null;
        GameObject go = (GameObject)Object.Instantiate(prefab);
        go.name = prefab.name;
        return go;
    }

    /// <summary>A copy of the prefab under the parent, at the parent's layer with an identity local transform.</summary>
    public static GameObject Instantiate(string path, GameObject parent)
    {
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab == null)
            return null;
        return NGUITools.AddChild(parent, prefab);
    }

    public static GameObject Instantiate(string path, Transform parent)
    {
        return Instantiate(path, parent == null ? null : parent.gameObject);
    }
}
