
/// <summary>
/// What a puppet of the battle is doing.
/// </summary>
public enum PlayerState
{
    idle,
    move,
    attack,
    skill,
    dead,
}
