
/// <summary>
/// An object of a scene's stored layout: its name and transform.
/// </summary>
[System.Serializable]
public class ObjInfo
{
    public string name;
    public TransformInfo tansform = new TransformInfo();
}
