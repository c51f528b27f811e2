/// <summary>
/// A strategos in the city war lineup's list; selected like any strategos item.
/// </summary>
public class BattleLineupStrategosItemControl : StrategosItemControl
{
}
