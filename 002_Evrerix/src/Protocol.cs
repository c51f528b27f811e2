
/// <summary>
/// Battle messages named as events, broadcast through Messenger.
/// </summary>
public enum Protocol
{
    GC_BATTLE_TIP,
}
