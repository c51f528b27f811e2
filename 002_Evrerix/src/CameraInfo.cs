
/// <summary>
/// A camera of a scene's stored layout.
/// </summary>
public class CameraInfo
{
    public string name;
}
