/// <summary>
/// Routes key lookups to the lsGet delegate, which must be assigned before any Get call.
/// </summary>
public class LSTransfer
{
    public delegate string LSGet(string name);
    public static LSGet lsGet;
    public static string Get(string name)
    {
        return lsGet(name);
    }
}
