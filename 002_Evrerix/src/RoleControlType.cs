
/// <summary>
/// Who moves a role on the big map: the player, the game, or a street shop.
/// </summary>
public enum RoleControlType
{
    MY_ROLE,
    AUTO_ROLE,
    FOOTSTORE_ROLE,
}
