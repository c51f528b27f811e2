using UnityEngine;

/// <summary>
/// Gives a UITexture its picture by name, from Resources/Texture/Name (a blank one where the art is missing).
/// GetProxy puts a proxy on the object, which keeps the name it shows.
/// </summary>
public class TextureProxy : MonoBehaviour
{
    public const string TexturePath = "Texture/";

    public string TextureName { get; private set; }

    public static TextureProxy GetProxy(GameObject go)
    {
        return go.GetIfNotAdd<TextureProxy>();
    }

    public static TextureProxy GetProxy(UITexture texture)
    {
        return GetProxy(texture.gameObject);
    }

    public void SetTextureName(string name)
    {
        TextureName = name;
        UITexture texture = GetComponent<UITexture>();
        if (texture != null)
            texture.mainTexture = Resources.Load<Texture2D>(TexturePath + name);
    }

    public static void SetProxyTexture(UITexture texture, string name)
    {
        if (texture != null)
            GetProxy(texture).SetTextureName(name);
    }

    public static void SetProxyTexture(GameObject go, string name)
    {
        if (go != null)
            GetProxy(go).SetTextureName(name);
    }

    public static void SetTextureSync(UITexture texture, string name)
    {
        SetProxyTexture(texture, name);
    }
}
