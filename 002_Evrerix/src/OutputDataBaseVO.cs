
/// <summary>
/// An output (reward) entry: what item, of which kind and quality, how many.
/// </summary>
public class OutputDataBaseVO
{
    public int Id;
    public OutputType ItemType;
    public string Name;
    public string Number;
    public byte Quality;
    public int outputid;
}
