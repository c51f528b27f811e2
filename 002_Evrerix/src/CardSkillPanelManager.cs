using Civil.Const;

/// <summary>
/// The skill tab of the card panel: like the troop tab, for the player's skill cards.
/// </summary>
public class CardSkillPanelManager : CardTroopPanelManager
{
    public CardPanel skillCardPanel;

    public CardSkillPanelManager()
    {
        cardType = CardDataType.Skill;
    }

    public void ShowSkillPanel()
    {
        ShowCards();
    }
}
