/// <summary>
/// Three camp targets: Own is 0, Enemy is 1 and All is 2.
/// </summary>
public enum CampTarget
{
	Own,
	Enemy,
	All,
}
