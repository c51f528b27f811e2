/*
 * Initialize gets the CardPrefab child's CardPrefabInfoManager through GetIfNotAdd, so it must run
 * before ShowBigCardView hands a card to UpdateInfo.
 */
using Civil.Data.Card;
using UnityEngine;

public class TooltipCardInfo : WindowControl
{
    private CardPrefabInfoManager card = null;
    
    public override void Initialize()
    {
        GameObject cardPrefab = transform.Find("CardPrefab").gameObject;
        card = cardPrefab.GetIfNotAdd<CardPrefabInfoManager>();
    }

    public void ShowBigCardView(CardVO vo)
    {
        card.UpdateInfo(vo, 1, 1);
    }
}
