
/// <summary>
/// A camera shake: how long, in which mode, how far on each axis.
/// </summary>
public class ShockCameraParam
{
    public float last;
    public int mode;
    public float x;
    public float y;
    public float z;
}
