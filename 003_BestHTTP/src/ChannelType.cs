/// <summary>
/// ChanenelWorld is zero, ChannelGang one, ChannelPrivate two, ChannelSystem three; the first name
/// is kept as written.
/// </summary>
public enum ChannelType
{
    ChanenelWorld,
    ChannelGang,
    ChannelPrivate,
    ChannelSystem,
    COUNTRY,
    GANG,
    PRIVATE,
    SYSTEM,
    WORLD,
}
