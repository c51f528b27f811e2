/// <summary>
/// Two boss kinds: boss is 0 and commom is 1.
/// </summary>
public enum BossType
{
	boss,
	commom,
}
