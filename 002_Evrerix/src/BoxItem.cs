
/// <summary>
/// A chest of a map: its model and whether it was opened.
/// </summary>
public class BoxItem
{
    public int modelId;
    public byte state;
}
