
/// <summary>
/// Loads the big map scene.
/// </summary>
public class BigMapLoader : SceneLoader
{
    public static BigMapLoader CreateInstance(BigMapInstance instance)
    {
        return Create<BigMapLoader>(instance);
    }
}
