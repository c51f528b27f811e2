
/// <summary>
/// An object of a scene's stored layout: its name and transform.
/// </summary>
public class ObjInfo
{
    public string name;
    public TransformInfo tansform = new TransformInfo();
}
