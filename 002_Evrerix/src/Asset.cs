using UnityEngine;

/// <summary>
/// A loaded resource that AssetLoader keeps while something holds a reference to it.
/// </summary>
public class Asset
{
    public Asset(string path, Object mainObject)
    {
        Path = path;
        this.mainObject = mainObject;
    }

    public string Path { get; private set; }
    public Object mainObject;
    public int RefCount { get; private set; }

    public void AddRef()
    {
        RefCount++;
    }

    public void ReleaseRef()
    {
        if (RefCount > 0)
            RefCount--;
    }
}
