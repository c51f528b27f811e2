
/// <summary>
/// An equipment slot of a strategos: its item.
/// </summary>
public class StrategosEquipVo
{
    public int Id;
    public int Index;
    public int itemModelId;
}
