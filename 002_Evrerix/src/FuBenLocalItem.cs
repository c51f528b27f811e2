
/// <summary>
/// A dungeon collection entry's fixed data: name, icon, kind and function.
/// </summary>
public class FuBenLocalItem
{
    public int fuBenCdTime;
    public int fuBenFunctionId;
    public string fuBenIconName;
    public string fuBenInfo;
    public int fuBenMaxCount;
    public string fuBenName;
    public FuBenType fuBenType;
}
