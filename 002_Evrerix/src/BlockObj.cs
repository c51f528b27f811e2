
/// <summary>
/// Something on the battle map that takes room (a unit or a building); it is disposed with the battle.
/// </summary>
public class BlockObj : IDispose
{
}
