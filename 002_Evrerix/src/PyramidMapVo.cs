
/// <summary>
/// The pyramid map's settings: the rations a step costs.
/// </summary>
public class PyramidMapVo
{
    public int Rations;
}
