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
    // the channels under the names the chat windows use
    COUNTRY = ChannelGang,
    GANG = ChannelGang,
    PRIVATE = ChannelPrivate,
    SYSTEM = ChannelSystem,
    WORLD = ChanenelWorld,
}
