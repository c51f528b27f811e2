using Civil.Data.Card;

/// <summary>
/// A card in the card window's lists: the card as the card prefab shows it, and its red dot while it is new or
/// has the pieces to be raised.
/// </summary>
public class CardItemControl : BaseCustomItem
{
    public override void OnSetItemData(int index, object obj)
    {
        base.OnSetItemData(index, obj);
        CardVO card = obj as CardVO;
        if (card == null)
            return;
        transform.Find("CardPrefab").GetComponent<CardPrefabInfoManager>().UpdateInfo(card, 1, 1);
        transform.Find("Sprite_Red").gameObject.SetActive(card.IsNew || card.State() == CardState.CARD_STATE_ADVANCE);
    }
}
