using UnityEngine;

/// <summary>
/// A model shown in a window: loads the prefab at the given path into its holder, replacing the one
/// before, and renders it at the texture size the window asked for.
/// </summary>
public class ReplaceWindowModel : MonoBehaviour
{
    public GameObject modeHolder;
    public int depth;
    public int textureWidth;
    public int textureHeight;
    protected string modelPath;
    protected GameObject model;

    public virtual void Initialize()
    {
        if (modeHolder == null)
        {
            modeHolder = new GameObject("ModeHolder");
            modeHolder.transform.parent = transform;
            modeHolder.transform.localPosition = Vector3.zero;
        }
    }

    public void SetTextureSize(int size)
    {
        SetTextureSize(size, size);
    }

    public void SetTextureSize(int width, int height)
    {
        textureWidth = width;
        textureHeight = height;
    }

    public void SetReplaceModelPath(string path)
    {
        if (path == modelPath && model != null)
            return;
        if (modeHolder == null)
            Initialize();
        modelPath = path;
        if (model != null)
            Destroy(model);
        CallbackModelResourceComplete(ResourceLoader.Load(path));
    }

    protected virtual void CallbackModelResourceComplete(Object gameobject)
    {
        model = gameobject as GameObject != null ? (GameObject)Instantiate(gameobject) : new GameObject(modelPath);
        model.transform.parent = modeHolder.transform;
        model.transform.localPosition = Vector3.zero;
        model.transform.localScale = Vector3.one;
    }

    public virtual void Dispose()
    {
    }
}
