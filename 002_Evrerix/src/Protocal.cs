
/// <summary>
/// Battle scene messages named as events, broadcast through Messenger.
/// </summary>
public enum Protocal
{
    GC_PATH_MOVE,
    GC_CASE_ATTACK,
    GC_TRIGGER_SKILL,
    GC_ADD_BUFF,
    GC_REMOVE_BUFF,
    GC_TROOP_DIE,
}
