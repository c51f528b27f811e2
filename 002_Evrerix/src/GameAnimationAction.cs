
/// <summary>
/// The actions of a map role's sprite animation: none, standing, walking.
/// </summary>
public enum GameAnimationAction
{
    none,
    st,
    walk,
}
