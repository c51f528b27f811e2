
/// <summary>
/// The Unity layers of the battle scene's models and effects.
/// </summary>
public static class Layers
{
    public const int ModelBloom = 8;
    public const int ModelTarget = 9;
    public const int SceneSkillEffect = 10;
}
