
/// <summary>
/// The directions a map role's sprite animation faces.
/// </summary>
public enum GameAnimationDirection
{
    UP,
    DOWN,
    LEFT,
    RIGHT,
    LEFTUP,
    LEFTDOWN,
    RIGHTUP,
    RIGHTDOWN,
}
