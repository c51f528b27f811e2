
/// <summary>
/// A buff shown on a battle target: its id, name and time left.
/// </summary>
public class BuffData
{
    public int buffId;
    public string buffName;
    public float cd;
    public int targetId;
}
