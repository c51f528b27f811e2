/// <summary>
/// What a card's quality upgrade consumes.
/// </summary>
public class CardUpGradeMaterialVO
{
    /// <summary>One material: the item's model id and how many the upgrade takes.</summary>
    public class MaterialVO
    {
        public string ItemModuleId;
        public int ConsumeNum;
    }
}
