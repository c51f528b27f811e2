/*
 * Registers the card answers with NetService and sends the card requests. Each answer writes into
 * GlobalData.PlayerVo before broadcasting its CardSystemEvent, so listeners read updated data.
 * Raised is the shared path for the raise answers, and the star, convert and advance handlers open
 * their result windows from the cards it returns.
 */
using System.Collections.Generic;
using Civil.Data.Card;

/// <summary>
/// The cards' requests and answers: the player's cards fill PlayerVO (SetCardListDataFromServer) and tell the card
/// window (CARD_INFO); the free draws' times and counts and a draw's cards reach PlayerVO and the draw window; a card
/// advanced, raised a star or converted is shown in its result window. Init registers the answers once, from GameMain.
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
        InitRaise();
        NetService.Add(C2007_GC_CARD_INFO.CmdKey, m =>
        {
            GlobalData.PlayerVo.SetCardListDataFromServer((C2007_GC_CARD_INFO)m);
            Messenger.Broadcast(CardSystemEvent.CARD_INFO.ToString());
        });
        NetService.Add(C2007_GC_CARD_FREE_DEAL.CmdKey, m =>
        {
            C2007_GC_CARD_FREE_DEAL msg = (C2007_GC_CARD_FREE_DEAL)m;
            var player = GlobalData.PlayerVo;
            // Copies the free-draw times and counts for both currencies before telling the draw
            // window.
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
            // The draw window gets the message itself as the event argument.
            Messenger.Broadcast<C2007_GC_CARD_DEAL>(CardSystemEvent.GC_CARD_DEAL.ToString(), msg);
        });
    }

    private void InitRaise()
    {
        // Add-card answers carry no status, so Advanced passes 0 to Raised.
        NetService.Add(C2007_GC_ADD_CARD.CmdKey, m => Advanced(((C2007_GC_ADD_CARD)m).cardList));
        NetService.Add(C2007_GC_CARD_EQUIP.CmdKey, m => Raised(((C2007_GC_CARD_EQUIP)m).status, ((C2007_GC_CARD_EQUIP)m).cardList));
        NetService.Add(C2007_GC_CARD_BEGINNER.CmdKey, m => Raised(((C2007_GC_CARD_BEGINNER)m).status, ((C2007_GC_CARD_BEGINNER)m).cardList));
        // The compose answer carries no cards. An empty array still lets success broadcast
        // CARD_INFO and failure show its alert.
        NetService.Add(C2007_GC_CARD_ITEM_COMPOSE.CmdKey, m => Raised(((C2007_GC_CARD_ITEM_COMPOSE)m).status, new listCard[0]));
        NetService.Add(C2007_GC_CARD_FAST_EQUIP.CmdKey, m =>
        {
            C2007_GC_CARD_FAST_EQUIP msg = (C2007_GC_CARD_FAST_EQUIP)m;
            CardVO card = GlobalData.PlayerVo.GetCardVoByModelId(msg.cardModelId);
            // A fast equip for a card the player does not hold is dropped, with no alert and no
            // broadcast.
            if (card == null)
                return;
            // The row copies the card's current fields and takes only the equipment and attribute
            // lists from the answer.
            listCard row = new listCard { cardModelId = msg.cardModelId, cardQuality = (byte)card.CardQuality, cardStar = (byte)card.CardStar, cardSword = card.CardSword, grade = (byte)card.CardGrade,
                cardItemNum = card.CardItemNum, convertNum = card.ConvertNum, risingStarNum = card.RisingStarNum, cardAcquire = card.CardAcquire, cardMark = card.CardMark,
                cardRedHot = card.CardRedHot, equipList = msg.equipList, attrList = msg.attrList };
            Raised(msg.status, new[] { row });
        });
        NetService.Add(C2007_GC_CARD_STAR_LEVEL.CmdKey, m =>
        {
            List<CardVO> cards = Raised(((C2007_GC_CARD_STAR_LEVEL)m).status, ((C2007_GC_CARD_STAR_LEVEL)m).cardList);
            // Only the first returned card opens the star window.
            if (cards.Count > 0)
                ((CardUpStartPanel)WindowStack.Instance.OpenWindow(WindowResId.CardUpStartPanel, null, false)).SetCardUpStart(cards[0]);
        });
        NetService.Add(C2007_GC_CARD_CONVERT.CmdKey, m =>
        {
            List<CardVO> cards = Raised(((C2007_GC_CARD_CONVERT)m).status, ((C2007_GC_CARD_CONVERT)m).cardList);
            if (cards.Count > 0)
                ((CardConvertPanel)WindowStack.Instance.OpenWindow(WindowResId.CardConvertPanel, null, false)).SetCardConverEffect(cards[0]);
        });
    }

    /// <summary>Takes the cards as the answer gives them and tells the card window; none (and the error shown) on a failed status.</summary>
    private List<CardVO> Raised(short status, listCard[] cardList)
    {
        // Any nonzero status shows its error and yields an empty list, so callers open no window.
        if (status != 0)
        {
            ApplicationGlobal.alert.Alert.AlertError(status);
            return new List<CardVO>();
        }
        // Rows for cards the player does not hold are dropped before the merge, and CARD_INFO
        // follows once the merge is done.
        List<CardVO> cards = GlobalData.PlayerVo.SetGetCardListDataFromServer(new C2007_GC_ADD_CARD { cardList = System.Array.FindAll(cardList, c => GlobalData.PlayerVo.GetCardVoByModelId(c.cardModelId) != null) });
        Messenger.Broadcast(CardSystemEvent.CARD_INFO.ToString());
        return cards;
    }

    /// <summary>The cards after an advance: each whose quality or grade rose shows the advance's result, its quality,
    /// grade, life and attack before beside those after.</summary>
    private void Advanced(listCard[] cardList)
    {
        // Each card's quality, grade, health and attack are taken before Raised merges the new
        // rows, so the window can show before and after.
        Dictionary<int, int[]> before = new Dictionary<int, int[]>();
        foreach (listCard c in cardList)
        {
            CardVO card = GlobalData.PlayerVo.GetCardVoByModelId(c.cardModelId);
            if (card != null)
                before[c.cardModelId] = new[] { card.CardQuality, card.CardGrade, card.SumHp(1), card.SumAtk(1) };
        }
        foreach (CardVO card in Raised(0, cardList))
        {
            int[] old = before[card.CardModelId];
            card.CardlastQuality = old[0];
            card.CardlastGrade = old[1];
            // Quality weighs 100 per step over grade. For example, quality 3 grade 5 gives 305,
            // against 304 before for grade 4, so the window opens; an equal value opens nothing.
            if (card.CardQuality * 100 + card.CardGrade > old[0] * 100 + old[1])
                ((CardAdvanceSuccessPanel)WindowStack.Instance.OpenWindow(WindowResId.CardAdvanceSuccessPanel, null, false)).SetCardAdvanceData(card, old[2], old[3]);
        }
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
