using Civil.Data.Card;

/// <summary>
/// Where to get a card or its pieces: opens the output window for the card's item, with the
/// held and needed count.
/// </summary>
public class CardGetWayPanel : JallavanDialogBase
{
    public CardVO card;

    public void ShowGetWayPanel(CardVO vo, bool isPiece, bool showCount)
    {
        card = vo;
        int itemId = vo.FixedData != null ? vo.FixedData.CardItemId : vo.CardModelId;
        string count = showCount ? GlobalData.ItemDataMng.GetItemNumByModelId(itemId) + "/" + vo.RisingStarNum : string.Empty;
        UILabel title = Find("Label_Title") as UILabel;
        if (title != null && vo.FixedData != null)
            title.text = vo.FixedData.Name;
        OutputGotoPanel panel = WindowStack.Instance.OpenWindow(WindowResId.OutputGotoPanel, this, false) as OutputGotoPanel;
        if (panel != null)
            panel.ShowPanel(itemId, count);
    }
}
