
/// <summary>
/// A treasure chest: its name, the text of how to open it and its output.
/// </summary>
public class TreasureItemVo
{
    public string treasureName;
    public string treasureOpenTips;
    public int treasureOutPutId;
}
