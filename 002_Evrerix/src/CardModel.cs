
/// <summary>
/// The cards' requests and answers: the player's cards fill PlayerVO (SetCardListDataFromServer) and tell the card
/// window (CARD_INFO); the free draws' times and counts and a draw's cards reach PlayerVO and the draw window. Init registers the answers once, from GameMain.
/// </summary>
public class CardModel
{
    private static CardModel instance;

    public static CardModel Instance
    {
        get { return instance ?? (instance = new CardModel()); }
    }

    public void Init()
    {
        NetService.Add(C2007_GC_CARD_INFO.CmdKey, m =>
        {
            GlobalData.PlayerVo.SetCardListDataFromServer((C2007_GC_CARD_INFO)m);
            Messenger.Broadcast(CardSystemEvent.CARD_INFO.ToString());
        });
        NetService.Add(C2007_GC_CARD_FREE_DEAL.CmdKey, m =>
        {
            C2007_GC_CARD_FREE_DEAL msg = (C2007_GC_CARD_FREE_DEAL)m;
            var player = GlobalData.PlayerVo;
            player.DiamondTime = msg.diamondTime;
            player.DiamondCount = msg.diamondCount;
            player.GoldTime = msg.goldTime;
            player.GoldCount = msg.goldCount;
            Messenger.Broadcast(CardSystemEvent.GC_CARD_FREE_DEAL.ToString());
        });
        NetService.Add(C2007_GC_CARD_DEAL.CmdKey, m =>
        {
            C2007_GC_CARD_DEAL msg = (C2007_GC_CARD_DEAL)m;
            GlobalData.PlayerVo.SetGetCardListDataFromServer(msg);
            Messenger.Broadcast<C2007_GC_CARD_DEAL>(CardSystemEvent.GC_CARD_DEAL.ToString(), msg);
        });
    }

    public void CG_CARD_DEAL(int buyType, int isFree)
    {
        NetService.Send(new C2007_CG_CARD_DEAL_6047 { buyType = buyType, isFree = isFree });
    }

    public void CG_CARD_FREE_DEAL()
    {
        NetService.Send(new C2007_CG_CARD_FREE_DEAL_6045());
    }

    public void CG_CARD_INFO()
    {
        NetService.Send(new C2007_CG_CARD_INFO_6030());
    }

    public void CG_CARD_REMOVE_RED_DOT(int cardModelId)
    {
        NetService.Send(new C2007_CG_CARD_REMOVE_RED_DOT_6051 { cardModelId = cardModelId });
    }
}
