
/// <summary>
/// A chest of the pyramid: its output.
/// </summary>
public class PyramidChestVo
{
    public int Output_id;
}
