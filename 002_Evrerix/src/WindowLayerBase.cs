
/// <summary>
/// A panel that lives on one of the fixed layers of a scene (built with WindowLayer.Builder), not on the window stack.
/// </summary>
public class WindowLayerBase : WindowControl
{
}
