using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads resources once and keeps them as Assets until cleared; an asset still referenced survives ClearAssets.
/// </summary>
public class AssetLoader : SingletonMono<AssetLoader>
{
    private readonly Dictionary<string, Asset> assets = new Dictionary<string, Asset>();

    public Asset SyncLoad(string path)
    {
        Asset asset;
        if (!assets.TryGetValue(path, out asset))
        {
            asset = new Asset(path, Resources.Load(path));
            assets[path] = asset;
        }
        return asset;
    }

    /// <summary>Drops the asset; unless force, only when nothing references it.</summary>
    public void ClearAsset(string path, bool force)
    {
        Asset asset;
        if (assets.TryGetValue(path, out asset) && (force || asset.RefCount == 0))
            assets.Remove(path);
    }

    public void ClearAssets()
    {
        foreach (string path in new List<string>(assets.Keys))
            ClearAsset(path, false);
    }
}
