/// <summary>
/// Holds a fight's model id and state byte, set by callers.
/// </summary>
public class ColosseumFightResult
{
    public ColosseumFightResult()
    {
    }
    
    public int modelId
    {
        get;
        set;
    }

    public byte state
    {
        get;
        set;
    }
}
