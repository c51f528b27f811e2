
/// <summary>
/// How a role moves on the big map: walking, or by ship.
/// </summary>
public enum CityRoleType
{
    role,
    ship,
}
