
/// <summary>
/// How a scene is loaded: the usual way, or for a battle against a player.
/// </summary>
public enum LoadType
{
    ltNormal,
    ltPvp,
}
