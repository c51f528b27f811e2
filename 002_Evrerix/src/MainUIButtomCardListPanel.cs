/*
 * Manages the player's hand as a set of MainUIButtomCard objects keyed by fight card id. Cards are
 * created from INIT_CARDS, ADD_CARDS and ADD_CARD messages, and then laid out in a UIGrid and
 * tinted by whether the current provision covers their cost. A card the server accepts for play
 * (USE_CARD_OK) moves from the hand to a cache. The later USE_CARD result then destroys it on
 * success or puts it back into the hand on failure. The three collections must stay in step, and
 * Dispose removes every listener and clears all three.
 */
using Civil.Const;
using Civil.Data.Card;
using Civil.Data.Skill;
using System.Collections.Generic;
using UnityEngine;

using Object = UnityEngine.Object;


public class MainUIButtomCardListPanel : WindowControl
{
    private UIGrid _cardsGrid;
    /// <summary>
    /// _cardsMap holds the cards in the hand. _cacheCardObj holds cards that were played and are
    /// waiting for the server's result. _cardList keeps the hand's insertion order, which sets the
    /// draw depth.
    /// </summary>
    private readonly Dictionary<int, MainUIButtomCard> _cardsMap = new Dictionary<int, MainUIButtomCard>();
    private readonly Dictionary<int, MainUIButtomCard> _cacheCardObj = new Dictionary<int, MainUIButtomCard>();
    private List<int>  _cardList= new List<int>();

    public override void Initialize()
    {
        _cardsGrid = transform.GetComponent<UIGrid>();
        Messenger.AddListener(BattleEvent.USE_CARD.ToString(), UseCardRef);

        Messenger.AddListener<object>(BattleEvent.INIT_CARDS.ToString(), OnInitCardsMsg);
	    Messenger.AddListener<C2004_GC_ADD_CARDS>(BattleEvent.ADD_CARDS.ToString(), OnAddCards);

        Messenger.AddListener<int>(CardEvent.USE_CARD_REQ.ToString(), CancelCard);
        Messenger.AddListener<int>(CardEvent.USE_CARD_OK.ToString(), OnUserCardOK);
        Messenger.AddListener(CardEvent.SORT_CARD.ToString(), SortCards);

        Messenger.AddListener<CardVO>(CardEvent.ADD_CARD.ToString(), AddCard1);
        Messenger.AddListener(BattleEvent.UPDATE_PROVISION.ToString(), UpdateProvision);

	    Messenger.AddListener(GameEvent.SCENE_BEFORE_HIDE.ToString(), OnBattleStart);

        Messenger.AddListener("demo_req_card", OnReqCardInfo);
        Messenger.AddListener<int>("demo_lock_card", OnReqLockCards);
        Messenger.AddListenerProtocol(20041061.ToString(), OnBattleTip);
    }

	private void OnBattleStart () {
		UpdateProvision (GlobalData.PlayerVo.LastProvision, 0);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        UpdateProvision(GlobalData.PlayerVo.LastProvision, 0);
    }

	/// <summary>
	/// Cards for the initial hand are added without the entrance animation or sound.
	/// </summary>
	private void displayCards(List<CardVO> list)
	{

        for (int i = 0, len = list.Count; i < len; i++)
        {
            Debug.Log("displayCards:  " + len);
            AddCard(list[i], false);
        }
	}

    //出卡
    private void OnUserCardOK(int cardGuid)
	{
        // The indexer throws if the id is not in the hand. Detaching the card keeps the grid from
        // laying it out while it waits in the cache, and a duplicate id in the cache makes Add
        // throw.
        MainUIButtomCard btn = _cardsMap[cardGuid];
        CardVO cardVo = btn.CardVO;

		btn.transform.parent = null; 
        btn.ShowBigCard (false);
        _cardsMap.Remove(cardGuid);
        _cardList.Remove(cardGuid);
        _cacheCardObj.Add(cardVo.FightCardId,btn);
    }

    private void UseCardRef(object errorCode, object cardId)
    {
        // Unknown ids return early, so a second result for a card that is already handled does
        // nothing.
        if (!_cacheCardObj.ContainsKey((int) cardId))
        {
            //buge. 服务端失败通知两次
            return;
        }
        
        MainUIButtomCard btn =_cacheCardObj[(int)cardId];
        // errorCode must arrive boxed as a short and cardId as an int, or the unboxing casts
        // throw.
        if ((short)errorCode == 0)
        {
            Destroy(btn.gameObject);
            // On success, general cards send LIGHT with the energy flush, and all other card types
            // send GRAY.
            if (btn.CardVO.FixedData.CardType == CardDataType.CARD_GENERAL)
            {
                Messenger.Broadcast(BattleEvent.FLUSH_GENERAL_ENERGY.ToString(), GeneralState.LIGHT);
            }
            else
            {
                Messenger.Broadcast(BattleEvent.FLUSH_GENERAL_ENERGY.ToString(), GeneralState.GRAY);
            }
        }
        else
        {
            // On failure, the card goes back under the panel at the end of the hand order, is
            // shown again and is re-sorted.
            btn.gameObject.transform.parent = transform;
            btn.gameObject.transform.localPosition = Vector3.zero;
            btn.ShowBigCard(true);
	        _cardsMap.Add((int)cardId, btn);
            _cardList.Add((int)cardId);
            Messenger.Broadcast(CardEvent.ESTABLISH_HIS_REF.ToString(),btn);
            SortCards();
        }

        // The card leaves the cache on both paths, so the id is free for the next play.
        _cacheCardObj.Remove((int)cardId);
    }

    private void AddCard1(CardVO cardVO)
    {
        AddCard(cardVO);
    }

    private void AddCard(CardVO cardVO, bool showAnimator = true)
    {
        if (cardVO == null)
        {
            return;
        }
        if (showAnimator)
        {
            AudioPlayer.instance.PlayAudio(AudioEnum.Audio_Take_Out_Card);
        }
		// Initialize has to run before InitBigCard, because it finds the animator and the
		// card-face objects that InitBigCard uses. A repeated FightCardId makes the dictionary Add
		// throw.
		var obj = ResourceLoader.Instantiate(ResPath.BattlePrefabPath + "BigCardPrefab");
        obj.name = cardVO.FixedData.CardId.ToString();
		var script = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<MainUIButtomCard>(obj);
        GameObjectUtility.AddGameObject(gameObject, obj);
        script.Initialize();
        script.InitBigCard(cardVO, showAnimator);
        _cardsMap.Add(cardVO.FightCardId, script);
        _cardList.Add(cardVO.FightCardId);
        UpdateCardListDepth();
    }
    //更换层级
    private void UpdateCardListDepth()
    {

        // Depth follows the hand order starting at 189. For example, three cards get depths 189,
        // 190 and 191.
        for (int j = _cardList.Count, i = 0; i < j; i++)
        {
            this._cardsMap[_cardList[i]].GetComponent<UIWidget>().depth = 189 + i;
        }
    }
    
    //系统自动发牌
    private void OnAddCards(C2004_GC_ADD_CARDS data)
    {

        // Messages with a nonzero status are ignored.
        if (data.status != 0) {
            return;
        }

        var cardVoList = new List<CardVO>();

        // Each server card is turned into a CardVO, and its fixed skill data is looked up by model
        // id. Every new card is then added with the entrance animation.
        listFightCard[] cards = data.fightCardList;

        foreach (var card in cards)
        {

            var cardVo = new CardVO();
            cardVo.FightCardId = card.cardId;
            cardVo.CardModelId = card.cardModelId;
            cardVo.FixedData = SkillDataManager.GetCardSkill(cardVo.CardModelId);

            cardVo.CardStar = (short)card.level;

            cardVo.HP = card.hp;
            cardVo.ATK = card.att;

            cardVo.CardQuality = card.cardQuality;

            cardVoList.Add(cardVo);
        }

        for (int i = 0; i < cardVoList.Count; i++)
        {
            AddCard(cardVoList[i]);
        }
    }

    private void OnInitCardsMsg(object data)
	{
        
        if (data == null)
        {
            return;
        }
		Debug.Log("data"+ data.GetType());

        List<CardVO> cardVoList = ParseCardsData(data);
        Debug.Log("List<CardVO>"+cardVoList.ToArray());
		displayCards(cardVoList);
		Debug.Log("displayCards" + cardVoList.GetType());
    }

	private List<CardVO> ParseCardsData(object val)
	{
        // val must be a C2004_GC_INIT_CARDS. Any other type gives null here, and reading
        // fightCardList then throws.
        var data = (val as  C2004_GC_INIT_CARDS);
        List<CardVO> cardVoList = new List<CardVO>();
        listFightCard[] cards = data.fightCardList;
	    Debug.Log("ParseCardsData data.fightCardList"+cards.Length);

        foreach (var card in cards)
        {

            CardVO cardVo = new CardVO();

            cardVo.CardModelId = card.cardModelId;
            cardVo.FightCardId = card.cardId;
            cardVo.FixedData = SkillDataManager.GetCardSkill(cardVo.CardModelId);
            cardVo.CardStar = (short)card.level;

            cardVo.HP = card.hp;
            cardVo.ATK = card.att;
            
            cardVo.CardQuality = card.cardQuality;

            cardVoList.Add(cardVo);
        }
        return cardVoList;
	}

    /// <summary>
    /// Handles USE_CARD_REQ, the short-drag release. The card is shown again, slides back to where
    /// the drag started, the UI camera state is reset and the tints are refreshed.
    /// </summary>
    private void CancelCard(int cardGuid)
    {
        AudioPlayer.instance.PlayAudio(AudioEnum.Audio_Retrieve_Card);
        Messenger.Broadcast(AreaEvent.CANCEL_TO_USER_CARD.ToString());
        //取消卡片放大等操作
        MainUIButtomCard btn = this._cardsMap[cardGuid];
        btn.ShowBigCard(true);

        btn.ReturePos();

        UITool.CAMERA_STATE = UITool.UiCameraState.NONE;
        Messenger.Broadcast(CardEvent.ESTABLISH_HIS_REF.ToString(), btn);
	    UpdateProvision(GlobalData.PlayerVo.LastProvision, 0);
    }

    public void SortCards()
    {
        // Up to five cards keep cells 110 wide. Larger hands shrink the cells to 110 * 5 / count /
        // 1.1, so six cards get about 83.3 and seven get about 71.4. repositionNow asks the grid
        // to lay the cards out again.
        var maxCount = 5;
        float gridWidth = 110;
        var currCount = _cardsMap.Count;
        if (currCount > maxCount)
        {
            gridWidth = gridWidth * maxCount / currCount / 1.1f;
            
        }

		_cardsGrid.cellWidth = gridWidth;
        _cardsGrid.repositionNow = true;
	    UpdateProvision(GlobalData.PlayerVo.LastProvision, 0);       
    }

	public void UpdateProvision(object lastProvision, object updateProvision){
        // Skipped while the panel is inactive. OnEnable repeats the update with the current
        // provision when the panel is shown again.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        var enumerator = _cardsMap.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var value = enumerator.Current.Value;
            // A card is tinted white and raised when its provision cost is no more than the
            // current provision; otherwise it is grayed and lowered. lastProvision must be a boxed
            // int.
            if (value.CardVO.FixedData.Provision <= (int)lastProvision)
            {
                value.ChangToWhite();
            }
            else
            {
                value.ChangeToGray();
            }
        }
	}

    void OnReqCardInfo(object cardId, object handler)
    {
        var enumerator = _cardsMap.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var value = enumerator.Current.Value;
            // This matches on the card's template CardId, not its FightCardId. The handler
            // receives the first match's content and is never called when nothing matches.
            if (value.CardVO.FixedData.CardId == (int)cardId)
            {
                var result = (System.Action<GameObject>)handler;
                result(value.GetCardContent());
                return;
            }
        }
    }

    void OnReqLockCards(int cardId)
    {
        var enumerator = _cardsMap.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var card = enumerator.Current.Value;
            // Every card is reassigned, so only cards of the given template stay guide cards, and
            // those are exempt from Locked.
            card.IsGuideCard = card.CardVO.FixedData.CardId == cardId;
        }
    }

    void OnBattleTip(object agr)
    {
        var vo = (C2004_GC_BATTLE_TIP)agr;
        // Only tips of type 2 with status 0 are shown. The bubble attaches to the first card in
        // the hand with the tip's template id.
        if (vo.type != 2 || vo.status!=0)
        {
            return;
        }
        var enumerator = _cardsMap.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var card = enumerator.Current.Value;
            if (card.CardVO.FixedData.CardId == vo.cardId)
            {
                var con = card.transform.FindChild("Container/CardPrefab/BattleTalkLayer");
                SingletonMono<GuideBattleTalkController>.Instance.AddBattlTalk(con,vo,card.CardVO.FixedData.Provision);
                return;
            }
        }
    }

    /// <summary>
    /// Removes exactly the listeners that Initialize added and empties all three collections.
    /// </summary>
    public override void Dispose()
    {
        Messenger.RemoveListener(BattleEvent.USE_CARD.ToString(), UseCardRef);

        Messenger.RemoveListener<object>(BattleEvent.INIT_CARDS.ToString(), OnInitCardsMsg);
	    Messenger.RemoveListener<C2004_GC_ADD_CARDS>(BattleEvent.ADD_CARDS.ToString(), OnAddCards);

        Messenger.RemoveListener<int>(CardEvent.USE_CARD_REQ.ToString(), CancelCard);
        Messenger.RemoveListener<int>(CardEvent.USE_CARD_OK.ToString(), OnUserCardOK);
        Messenger.RemoveListener(CardEvent.SORT_CARD.ToString(), SortCards);

        Messenger.RemoveListener<CardVO>(CardEvent.ADD_CARD.ToString(), AddCard1);
        Messenger.RemoveListener(BattleEvent.UPDATE_PROVISION.ToString(), UpdateProvision);
	    Messenger.RemoveListener(GameEvent.SCENE_BEFORE_HIDE.ToString(), OnBattleStart);

        Messenger.RemoveListener("demo_req_card", OnReqCardInfo);
        Messenger.RemoveListener<int>("demo_lock_card", OnReqLockCards);
        Messenger.RemoveListenerProtocol(20041061.ToString(), OnBattleTip);

        _cardsMap.Clear();
        _cardList.Clear();
        _cacheCardObj.Clear();
    }
}
