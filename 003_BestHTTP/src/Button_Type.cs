/// <summary>
/// Four button kinds, Normal through Close, numbered 0 to 3.
/// </summary>
public enum Button_Type
{
	Normal,
    Normal_Sound,
	Tab,
	Close,
}
