
/// <summary>
/// The buttons of a tip window.
/// </summary>
public enum TipWindownType
{
    NON,
    SINGLE_BUTTON,
    TWO_BUTTON,
}
