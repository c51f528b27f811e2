/// <summary>
/// Four asset GC types, actForever through actCustom, numbered 0 to 3.
/// </summary>
public enum AssetGCType
{
	actForever,
	actRefCounted,
	actOnce,
	actCustom,
}
