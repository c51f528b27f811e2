
/// <summary>
/// Who steers a puppet of the battle.
/// </summary>
public enum ControlMode
{
    manual,
    auto,
}
