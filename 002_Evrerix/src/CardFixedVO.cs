using Civil.Const;

/// <summary>
/// What the card table fixes for a card: kind, name, quality, star, cost in provisions, how many of it may be
/// placed, background and talent skill.
/// </summary>
public class CardFixedVO
{
    public int CardId;
    public int CardItemId;
    public CardDataType CardType;
    public string Name;
    public int QualityLevel;
    public int Star;
    public int Provision;
    public int MaxCount;
    public int BackGroundImage;
    public int TalentSkill;
}
