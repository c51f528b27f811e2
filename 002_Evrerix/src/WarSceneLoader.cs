using UnityEngine;

/// <summary>
/// Loads a battle scene: its prefab under Scene/Battle/ (the scene's art and cameras; a blank one where it is
/// missing), placed under the battle's instance.
/// </summary>
public class WarSceneLoader : SceneLoader
{
    public const string ScenePath = "Scene/Battle/";

    public string SceneName { get; private set; }
    public LoadType LoadType { get; private set; }

    public static string GetScenePath(string sceneName)
    {
        return ScenePath + sceneName;
    }

    public static WarSceneLoader CreateInstance(WarInstance instance, string sceneName, LoadType loadType)
    {
        WarSceneLoader loader = Create<WarSceneLoader>(instance);
        loader.SceneName = sceneName;
        loader.LoadType = loadType;
        return loader;
    }

    protected override System.Collections.IEnumerator Load()
    {
        Asset asset = SingletonMono<AssetLoader>.Instance.SyncLoad(GetScenePath(SceneName));
        asset.AddRef();
        GameObject scene = asset.mainObject as GameObject;
        if (scene != null)
        {
            GameObject placed = (GameObject)Instantiate(scene);
            placed.name = SceneName;
            placed.transform.parent = instance.transform;
        }
        yield return null;
    }
}
