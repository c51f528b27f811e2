/*
 * Guide step that makes the player drag one specific card to a set battlefield point. RunCurAction
 * asks the card UI for that card's GameObject and, 0.2 s later, StartGuide draws a track from the
 * card to the target plus a frame with text; if no card object arrived by then the step is
 * skipped. While dragging, OnStartDragCard holds the drop to the target only for the guided card,
 * and the step advances once the server reply reports success for it. Run locks operations; OnDone
 * unlocks them and clears the drag limit.
 */
using Civil.Const;
using Civil.Data.Card;
using SimpleJson;
using UnityEngine;
class UseCardAction : BasicAction {
    private int cardId;//引导使用的卡牌id
    private GameObject cardsObj;
    private DragAndDropManager mng;
    private int cId;//服务器生成的卡牌ids
    private Vector3 limitedPos;//限制的拖动位置
    private TimerTask actionTimerTask;//时间任务

    public UseCardAction() {
    }
    /// <summary>
    /// 初始化事件监听
    /// </summary>
    protected override void InitEventListeners() {
        base.InitEventListeners();
        Messenger.AddListener("guide_start_card", OnStartDragCard);
        Messenger.AddListener(BattleEvent.BATTLE_CARD_REFLECT.ToString(), OnUseCardRef);
        Messenger.AddListener<int>(CardEvent.USED_CARD_OK.ToString(), OnUseCardOk);
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    protected override void RemoveEventListeners() {
        base.RemoveEventListeners();
        Messenger.RemoveListener("guide_start_card", OnStartDragCard);
        Messenger.RemoveListener(BattleEvent.BATTLE_CARD_REFLECT.ToString(), OnUseCardRef);
        Messenger.RemoveListener<int>(CardEvent.USED_CARD_OK.ToString(), OnUseCardOk);
    }
    public override void Run(int guideId, JsonObject jd) {
        // Locks before base.Run so HasBattleGuide is set for the whole step; OnDone releases it.
        LockeOp();
        base.Run(guideId, jd);
    }
    protected override void OnDone() {
        base.OnDone();
        cardsObj = null;
        if (null != mng) {
            // Resets the drag limit so later drags are not held to the guide point.
            mng.LimitedPos = Vector3.zero;
        }
        mng = null;
        Messenger.Broadcast("guide_remove_sign");
        //用卡完成
        Messenger.Broadcast("guide_use_troop_card_finish", cardId);
        UnLockeOp();
    }

    protected override void Dispose() {
        // Drops a pending StartGuide timer so it cannot fire after disposal.
        TimerTaskManager.Instance.UnRegister(actionTimerTask);
        base.Dispose();
    }
    protected override void RunCurAction() {
        cardId = int.Parse(curAction["id"].ToString());
        int tx = int.Parse(curAction["tx"].ToString());
        int tz = int.Parse(curAction["tz"].ToString());
        // The target is a world point with y fixed at 0, later projected by the scene camera.
        limitedPos = new Vector3(tx, 0, tz);

        System.Action<GameObject> onGetCardInfor = OnGetCardInfor;
        Messenger.Broadcast("demo_lock_card", cardId);
        // OnGetCardInfor is passed along so the card UI can hand back the card's GameObject before
        // StartGuide checks it.
        Messenger.Broadcast("demo_req_card", (object)cardId, (object)onGetCardInfor);

        // Any earlier timer is dropped first, so re-runs from OnUseCardRef schedule only one
        // StartGuide.
        TimerTaskManager.Instance.UnRegister(actionTimerTask);
        actionTimerTask = TimerTaskManager.Instance.Register(StartGuide, 0.2f);
    }

    private void StartGuide() {
        // With no card object after the 0.2 s wait the step is skipped rather than left waiting.
        if (cardsObj == null) {
            RunNextAction();
            return;
        }
        //开始用卡
        Messenger.Broadcast("guide_use_troop_card_start", cardId);

        int width = int.Parse(curAction["width"].ToString());
        int height = int.Parse(curAction["height"].ToString());
        int twidth = int.Parse(curAction["twidth"].ToString());
        int theight = int.Parse(curAction["theight"].ToString());

        int isLeft = int.Parse(curAction["left"].ToString());//0:tips在右
        string content = curAction["content"].ToString();
        int audio = int.Parse(curAction["audio"].ToString());
        // The target is projected by the scene camera and the card by the UI camera, so both track
        // ends are in screen pixels with z cleared.
        Vector3 p = SceneManager.Instance.SceneCamera.WorldToScreenPoint(limitedPos);
        p.z = 0;

        Vector3 startPos = SceneManager.Instance.UICamera.WorldToScreenPoint(cardsObj.transform.position);
        startPos.z = 0;

        PlayTrackEffect(startPos, p, new Vector2(twidth, theight));
        ShowSelectRectEffect(cardsObj.transform.position, new Vector2(width, height), content, isLeft == 1);

        PlayAudio(audio);
    }

    /// <summary>
    /// 請求卡牌信息ok
    /// </summary>
    private void OnGetCardInfor(GameObject go) {
        cardsObj = go;
    }
    /// <summary>
    /// 开始拖动卡片
    /// </summary>
    private void OnStartDragCard(object mng,object cardVo) {
        if (mng == null) { return; }
        // Matches on FixedData.CardId; cId keeps the battle instance id that OnUseCardRef compares
        // with the server reply.
        if (cardVo != null &&(cardVo as CardVO).FixedData.CardId.Equals(cardId)) {
            this.mng = mng as DragAndDropManager;
            cId = (cardVo as CardVO).FightCardId;
            (mng as DragAndDropManager).LimitedPos = limitedPos;
        } else {
            //限制一下不能拖动其他卡片引导（必须拖动指定卡片）
            (mng as DragAndDropManager).LimitedPos = Vector3.zero;
        }
    }
    /// <summary>
    /// 用卡ok
    /// </summary>
    void OnUseCardOk(int id) {
        // Only stops the track animation; advancing waits for the server reply in OnUseCardRef.
        StopTrackEffect();
    }
    /// <summary>
    /// 用戰卡成功
    /// </summary>
    private void OnUseCardRef(object errorCode, object id) {
        if (actionIndex >= actionCount) { //如果指针已经到最后了，说明已经执行完所有action
            if ((int)id == cId && (short)errorCode == 0) //服务器返回0说明用卡成功
                {
                RunNextAction();
            }
        } else {
            RunCurAction();
        }
    }
}
