
/// <summary>
/// A pyramid tile: its model and state.
/// </summary>
public class PyramidVO
{
    public int modelId;
    public byte state;
}
