
/// <summary>
/// How a card was come by: ACQUIRE, got by the player.
/// </summary>
public static class CardAcquireType
{
    public const byte ACQUIRE = 1;
}
