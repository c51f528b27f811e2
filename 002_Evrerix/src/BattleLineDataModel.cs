using System.Collections.Generic;
using Civil.Data.Card;

/// <summary>
/// Puts cards into a strategos's lineup and takes them out: the lineup is the strategos's card
/// list (held cards in the city war), one entry per placed card.
/// </summary>
public class BattleLineDataModel
{
    public static readonly BattleLineDataModel Instance = new BattleLineDataModel();

    /// <summary>Adds (or, with add false, removes) the card; rented mercenaries may be placed.</summary>
    public void EmbattleWithMercenary(int strategosId, CardVO card, List<object> list, bool add)
    {
        Embattle(strategosId, card, list, add);
    }

    /// <summary>Like <see cref="EmbattleWithMercenary"/>, but a rented mercenary is not placed.</summary>
    public void EmbattleWithOutMercenary(int strategosId, CardVO card, List<object> list, bool add)
    {
        if (add && card.IsRent == 1)
            return;
        Embattle(strategosId, card, list, add);
    }

    private void Embattle(int strategosId, CardVO card, List<object> list, bool add)
    {
        if (add)
            list.Add(card);
        else
            list.Remove(card);
    }
}
