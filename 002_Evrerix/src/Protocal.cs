
/// <summary>
/// The battle scene's messages by name: each is the message's key, so its ToString is the key that Messenger's
/// protocol events use.
/// </summary>
public static class Protocal
{
    public const int GC_PATH_MOVE = C2002_GC_PATH_MOVE.CmdKey;
    public const int GC_CASE_ATTACK = C2004_GC_CASE_ATTACK.CmdKey;
    public const int GC_TRIGGER_SKILL = C2004_GC_TRIGGER_SKILL.CmdKey;
    public const int GC_ADD_BUFF = C2004_GC_ADD_BUFF.CmdKey;
    public const int GC_REMOVE_BUFF = C2004_GC_REMOVE_BUFF.CmdKey;
    public const int GC_TROOP_DIE = C2004_GC_TROOP_DIE.CmdKey;
}
