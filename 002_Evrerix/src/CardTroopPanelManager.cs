using System.Collections;
using System.Collections.Generic;
using Civil.Const;
using Civil.Data.Card;
using UnityEngine;

/// <summary>
/// The troop tab of the card panel: while shown, its grid lists the player's troop cards with the
/// "CardItem" template.
/// </summary>
public class CardTroopPanelManager : WindowControl
{
    public CardPanel troopCardPanl;
    protected CardDataType cardType = CardDataType.Troop;
    protected CustomGrid grid;
    protected GameObject itemTemplate;

    public override void Initialize()
    {
        base.Initialize();
        grid = Find("Grid") as CustomGrid;
        itemTemplate = Find("CardItem") as GameObject;
        if (itemTemplate != null)
            itemTemplate.AddMissingComponent<CardItemControl>();
    }

    public IEnumerator ShowTroopView()
    {
        ShowCards();
        yield return null;
    }

    public void HideTroopPanel()
    {
        gameObject.SetActive(false);
    }

    protected void ShowCards()
    {
        gameObject.SetActive(true);
        if (grid == null || itemTemplate == null)
            return;
        List<object> cards = new List<object>();
        foreach (CardVO card in GlobalData.PlayerVo.GetCardsList())
        {
            if (card.FixedData != null && (card.FixedData.CardType & cardType) != 0)
                cards.Add(card);
        }
        // the grid takes a copy of the template as its first item, as the other grids' windows hand it one (no cards: no item)
        GameObject item = null;
        if (cards.Count > 0)
        {
            item = NGUITools.AddChild(grid.gameObject, itemTemplate);
            item.SetActive(true);
        }
        grid.SetData(cards, item);
    }
}
