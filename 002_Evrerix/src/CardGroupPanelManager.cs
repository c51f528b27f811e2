using System.Collections;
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

    public IEnumerator ShowCardGroupPanel()
    {
        ShowCards();
        yield return null;
    }

    public void HideCardGoupPanel()
    {
        HideTroopPanel();
    }
}
