
/// <summary>
/// Battle messages by name: each is the message's key, so its ToString is the key that Messenger's protocol
/// events use.
/// </summary>
public static class Protocol
{
    public const int GC_BATTLE_TIP = C2004_GC_BATTLE_TIP.CmdKey;
}
