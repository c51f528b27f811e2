/*
 * Guide step that makes the player drag the general skill to a set battlefield point. RunCurAction
 * finds the skill's UI anchor by name under the UI root, draws a track from it to the target and a
 * frame with text; a missing anchor skips the step. OnStartDragCard holds the drop to the target
 * only for the guided skill id. A success event advances, while a cancel or a skill reply re-runs
 * the current step. Run locks operations and sets IsGuideGeneralSkill, and OnDone undoes both.
 */
using Civil.Const;
using SimpleJson;
using UnityEngine;
class UseSkillAction : BasicAction {
    private const string USE_SKILL_HANGING_POINT = "USE_SKILL_HANGING_POINT";
    GameObject cardsObj;
    Vector3 tweenPos;
    Vector3 limitedPos;
    DragAndDropManager mng;
    int skillId;
    public UseSkillAction() {
    }

    protected override void InitEventListeners() {
        base.InitEventListeners();
        Messenger.AddListener("guide_start_skill", OnStartDragCard);
        Messenger.AddListener<int>(BattleEvent.BATTLE_GENERAL_SKILL_REFLECT.ToString(), OnUseSkillRef);
        Messenger.AddListener<int>("guide_use_skill_ok", OnUseSkillOk);
        Messenger.AddListener<int>("guide_use_skill_cancel", OnUseSkillFail);
    }
    protected override void RemoveEventListeners() {
        base.RemoveEventListeners();
        Messenger.RemoveListener("guide_start_skill", OnStartDragCard);
        Messenger.RemoveListener<int>(BattleEvent.BATTLE_GENERAL_SKILL_REFLECT.ToString(),OnUseSkillRef);
        Messenger.RemoveListener<int>("guide_use_skill_ok", OnUseSkillOk);
        Messenger.RemoveListener<int>("guide_use_skill_cancel", OnUseSkillFail);
    }
    public override void Run(int guideId, JsonObject jd) {
        LockeOp();
        base.Run(guideId, jd);
        GlobalData.SceneVo.IsGuideGeneralSkill = true;
    }
    /// <summary>
    /// The drag limit is reset to zero so later skill drags are free.
    /// </summary>
    protected override void OnDone() {
        base.OnDone();
        StopTrackEffect();
        cardsObj = null;
        if (null != mng) {
            mng.LimitedPos = Vector3.zero;
            mng = null;
        }
        UnLockeOp();
        GlobalData.SceneVo.IsGuideGeneralSkill = false;
    }

    protected override void RunCurAction() {
        // The anchor is looked up on each run, including re-runs after a cancel or reply.
        Transform transform = FindSkill();
        if (transform == null) {
            RunNextAction();
            return;
        }
        cardsObj = transform.gameObject;
        skillId = int.Parse(curAction["id"].ToString());
        int tx = int.Parse(curAction["tx"].ToString());
        int tz = int.Parse(curAction["tz"].ToString());
        int width = int.Parse(curAction["width"].ToString());
        int height = int.Parse(curAction["height"].ToString());
        int twidth = int.Parse(curAction["twidth"].ToString());
        int theight = int.Parse(curAction["theight"].ToString());
        int isLeft = int.Parse(curAction["left"].ToString());
        string content = curAction["content"].ToString();
        limitedPos = new Vector3(tx, 0, tz);
        // tweenPos is the track's end in screen pixels; the start comes from the anchor through
        // the UI camera.
        tweenPos = SceneManager.Instance.SceneCamera.WorldToScreenPoint(limitedPos);
        PlayTrackEffect(GetCardPos(), tweenPos, new Vector2(twidth, theight));
        ShowSelectRectEffect(cardsObj.transform.position, new Vector2(width, height), content, isLeft == 1);
    }
    private Transform FindSkill() {
        // No UI root gives null, which RunCurAction treats as a skip.
        GameObject s = GameObject.Find("UI Root");
        if (s == null) {
            return null;
        }
        Transform tra= GameTool.FindByName(s.transform, USE_SKILL_HANGING_POINT);
        return tra;
    }
    private Vector3 GetCardPos() {
        // Zero when no anchor has been found.
        if (cardsObj == null) {
            return Vector3.zero;
        }

        Vector3 p = SceneManager.Instance.UICamera.WorldToScreenPoint(cardsObj.transform.position);
        return p;
    }

    private void OnStartDragCard(object skillsManager, object generalSkillData) {
        if (skillsManager == null) { return; }
        // Only the guided skill (the step's id) is held to the step's point; any other drag is free.
        if ((generalSkillData as GeneralSkillDataVO).SkillId ==skillId) {
            mng = skillsManager as DragAndDropManager;
            mng.LimitedPos = limitedPos;
        } else {
            (skillsManager as DragAndDropManager).LimitedPos = Vector3.zero;
        }
    }

    /// <summary>
    /// 使用技能ok，请求技能成功
    /// </summary>
    void OnUseSkillOk(int id) {
        RunNextAction();
    }
    /// <summary>
    /// 使用技能失败
    /// </summary>
    void OnUseSkillFail(int id) {
        // A cancelled use shows the step again so the player can retry.
        RunCurAction();
    }

    /// <summary>
    /// A skill reply only re-shows the step; advancing happens on guide_use_skill_ok.
    /// </summary>
    private void OnUseSkillRef(int generalSkillId) {
        RunCurAction();
    }
}
