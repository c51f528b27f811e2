
/// <summary>
/// Text colours for Util.GetStringColor. The quality colours take the quality's number (Normal 1 to Tale 5), so a
/// cast to byte gives the quality.
/// </summary>
public enum ColorType
{
    Normal = 1,
    Unique = 2,
    Scarce = 3,
    History = 4,
    Tale = 5,
    White = 10,
    Black,
    LightBlue,
    Red,
    Green,
    Blue,
    Yellow,
    Orange,
    Brown,
    Khaki,
}
