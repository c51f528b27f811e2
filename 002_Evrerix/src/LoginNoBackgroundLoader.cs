
/// <summary>
/// The login of the first start: the same as LoginLoader, without its background.
/// </summary>
public class LoginNoBackgroundLoader : LoginLoader
{
    protected override bool ShowBackground
    {
        get { return false; }
    }

    public static new LoginNoBackgroundLoader CreateInstance(SceneInstance instance)
    {
        return Create<LoginNoBackgroundLoader>(instance);
    }
}
