
/// <summary>
/// A camera of a scene's stored layout.
/// </summary>
[System.Serializable]
public class CameraInfo
{
    public string name;
}
