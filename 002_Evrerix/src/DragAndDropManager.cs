using Civil.Const;
using Civil.Data.Card;
using UnityEngine;

/// <summary>
/// The battle's drag of cards and skills: the one being dragged, and the point a guided drag must
/// reach (zero when any point will do). A card or general skill let go over the field is sent with
/// the ground point under the pointer (the client's z is the server's x).
/// </summary>
public class DragAndDropManager : MonoBehaviour
{
    public static DragAndDropManager Instance;
    public ICheckOutArea CurrController;
    public Vector3 LimitedPos;

    void Awake()
    {
        Instance = this;
        Messenger.AddListener(CardEvent.SELECT_CARD.ToString(), OnSelectCard);
        Messenger.AddListener(CardEvent.SEND_CARD_REQ.ToString(), OnSendCard);
        Messenger.AddListener(SkillEvent.GENERAL_SKILL_PRESS_SEND.ToString(), OnSelectSkill);
        Messenger.AddListener(SkillEvent.GENERAL_SKILL_CASTING_OVER.ToString(), OnCastSkill);
        Messenger.AddListener("clear_skill_state", OnClear);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(CardEvent.SELECT_CARD.ToString(), OnSelectCard);
        Messenger.RemoveListener(CardEvent.SEND_CARD_REQ.ToString(), OnSendCard);
        Messenger.RemoveListener(SkillEvent.GENERAL_SKILL_PRESS_SEND.ToString(), OnSelectSkill);
        Messenger.RemoveListener(SkillEvent.GENERAL_SKILL_CASTING_OVER.ToString(), OnCastSkill);
        Messenger.RemoveListener("clear_skill_state", OnClear);
        if (Instance == this)
            Instance = null;
    }

    void OnSelectCard(object cardVo, object controller)
    {
        CurrController = controller as ICheckOutArea;
        Messenger.Broadcast("guide_start_card", (object)this, cardVo);
    }

    void OnSelectSkill(object skillVo, object controller)
    {
        CurrController = controller as ICheckOutArea;
        Messenger.Broadcast("guide_start_skill", (object)this, skillVo);
    }

    void OnClear()
    {
        CurrController = null;
    }

    void OnSendCard(object cardVo, object controller)
    {
        CardVO card = (CardVO)cardVo;
        CurrController = null;
        Vector3 point;
        if (!DropPoint(out point))
        {
            Messenger.Broadcast<int>(CardEvent.USE_CARD_REQ.ToString(), card.FightCardId);
            return;
        }
        Messenger.Broadcast<int>(CardEvent.USE_CARD_OK.ToString(), card.FightCardId);
        Messenger.Broadcast(BattleEvent.SEND_CASE_CARD.ToString(),
            new C2004_CG_CASE_CARD_1006 { cardId = card.FightCardId, dX = point.z, dY = point.x });
    }

    void OnCastSkill(object skillVo, object controller)
    {
        GeneralSkillDataVO skill = (GeneralSkillDataVO)skillVo;
        CurrController = null;
        Vector3 point;
        if (!DropPoint(out point))
        {
            Messenger.Broadcast<int>("guide_use_skill_cancel", skill.SkillId);
            return;
        }
        GameCommonValue.UseSkillId = skill.SkillId;
        Messenger.Broadcast(BattleEvent.CASE_GENERAL_SKILL.ToString(),
            new C2004_CG_CASE_GENERAL_1008 { generalSkillId = skill.SkillId, dX = point.z, dY = point.x });
    }

    /// <summary>
    /// The ground point under the pointer; a guided drag must end within 5 units of its point.
    /// </summary>
    bool DropPoint(out Vector3 point)
    {
        RaycastHit hit;
        Camera sceneCamera = SceneManager.Instance.SceneCamera;
        Physics.Raycast(sceneCamera.ScreenPointToRay(Input.mousePosition), out hit);
        point = hit.point;
        if (!LimitedPos.Equals(Vector3.zero) && Vector3.Distance(LimitedPos, new Vector3(point.x, 0, point.z)) >= 5)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_OpController_1"));
            return false;
        }
        return true;
    }
}
