using System.Collections.Generic;
using Civil.Data.Card;

/// <summary>
/// Puts cards into a strategos's lineup and takes them out: the lineup is the strategos's card
/// list (held cards in the city war), one entry per placed card. Save sends the lineup to the server; its answer
/// tells the strategos window, or shows the error.
/// </summary>
public class BattleLineDataModel
{
    public static readonly BattleLineDataModel Instance = new BattleLineDataModel();

    /// <summary>Registers the embattle answer; called once at start.</summary>
    public void Init()
    {
        NetService.Add(C2008_GC_EMBATTLE_UPDATE.CmdKey, m =>
        {
            C2008_GC_EMBATTLE_UPDATE msg = (C2008_GC_EMBATTLE_UPDATE)m;
            System.Action saved = onSaved;
            onSaved = null;
            if (msg.status != 0)
                ApplicationGlobal.alert.Alert.AlertError(msg.status);
            else
            {
                Messenger.Broadcast(StrategosModuleEvent.ADD_STRATEGOS_EMBATTLE.ToString());
                if (saved != null)
                    saved();
            }
        });
    }

    /// <summary>What runs once the server accepts the lineup sent last (the fight it starts); a refusal drops it.</summary>
    private System.Action onSaved;

    /// <summary>Sends the strategos's lineup, its placed cards in slot order (empty places left out); saved runs when the server accepts it.</summary>
    public void Save(int strategosId, List<object> list, System.Action saved = null)
    {
        List<listEmbattleCard> cards = new List<listEmbattleCard>();
        foreach (object card in list)
            if (card != null)
                cards.Add(new listEmbattleCard { cardModelId = ((CardVO)card).CardModelId });
        onSaved = saved;
        NetService.Send(new C2008_CG_EMBATTLE_UPDATE_6019 { strategosId = strategosId, cardList = cards.ToArray() });
    }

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

    /// <summary>A placed card takes the first empty place (a card taken out leaves null in its place's stead).</summary>
    private void Embattle(int strategosId, CardVO card, List<object> list, bool add)
    {
        if (!add)
        {
            list.Remove(card);
            return;
        }
        int empty = list.IndexOf(null);
        if (empty >= 0)
            list[empty] = card;
        else
            list.Add(card);
    }
}
