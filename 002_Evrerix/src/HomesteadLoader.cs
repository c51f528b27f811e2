
/// <summary>
/// Loads the homestead scene of that name.
/// </summary>
public class HomesteadLoader : SceneLoader
{
    public string SceneName { get; private set; }

    public static HomesteadLoader CreateInstance(HomesteadInstance instance, string sceneName)
    {
        HomesteadLoader loader = Create<HomesteadLoader>(instance);
        loader.SceneName = sceneName;
        return loader;
    }
}
