/// <summary>
/// The views of the strategos build screen that the strengthen panel can close back to.
/// </summary>
public enum BuildView
{
    MainView,
}
