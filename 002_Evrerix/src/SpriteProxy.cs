using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives a sprite the atlas it is drawn from, by atlas type, number or name: an atlas loads once from
/// Resources/Atlas/Name (a prefab with a UIAtlas); a missing one is an empty atlas of that name.
/// </summary>
public static class SpriteProxy
{
    public const string AtlasPath = "Atlas/";
    private static readonly Dictionary<string, UIAtlas> atlases = new Dictionary<string, UIAtlas>();

    public static void SetSpriteProxy(UISprite sprite, AtlasType type)
    {
        SetSpriteProxy(sprite, type.ToString());
    }

    public static void SetSpriteProxy(UISprite sprite, int type)
    {
        SetSpriteProxy(sprite, ((AtlasType)type).ToString());
    }

    public static void SetSpriteProxy(UISprite sprite, string atlasName)
    {
        if (sprite == null)
            return;
        sprite.atlas = GetAtlas(atlasName);
    }

    public static UIAtlas GetAtlas(string atlasName)
    {
        string name = atlasName.Contains("/") ? atlasName.Substring(atlasName.LastIndexOf('/') + 1) : atlasName;
        UIAtlas atlas;
        if (atlases.TryGetValue(name, out atlas) && atlas != null)
            return atlas;
        GameObject prefab = Resources.Load(AtlasPath + name) as GameObject;
        atlas = prefab != null ? prefab.GetComponent<UIAtlas>() : null;
        if (atlas == null)
        {
            GameObject go = new GameObject(name);
            Object.DontDestroyOnLoad(go);
            go.SetActive(false);
            atlas = go.AddComponent<UIAtlas>();
        }
        atlases[name] = atlas;
        return atlas;
    }
}
