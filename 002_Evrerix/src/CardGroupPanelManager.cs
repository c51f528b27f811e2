using Civil.Const;

/// <summary>
/// The card group tab of the card panel: all of the player's cards.
/// </summary>
public class CardGroupPanelManager : CardTroopPanelManager
{
    public CardPanel cardPanel;

    public CardGroupPanelManager()
    {
        cardType = CardDataType.All;
    }

    public void ShowCardGroupPanel()
    {
        ShowCards();
    }

    public void HideCardGoupPanel()
    {
        HideTroopPanel();
    }
}
