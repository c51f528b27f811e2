
/// <summary>
/// The scenes GameController enters.
/// </summary>
public enum SceneDefinition
{
    sdLogin,
    sdBigMap,
    sdBattle,
    sdHomestead,
}
