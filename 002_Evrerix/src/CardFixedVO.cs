
/// <summary>
/// The fixed data of a card that the lineup checks: how many of it may be placed.
/// </summary>
public class CardFixedVO
{
    public int MaxCount;
}
