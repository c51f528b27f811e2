/*
 * Runs the active skill button. Initialize caches the child widgets and subscribes to battle,
 * skill and protocol messages, and Dispose removes each of those listeners. Pressing the icon
 * shows the tooltip and records the start point, and FixedUpdate tracks the pointer while the icon
 * is selected. On release, a move of more than 50 pixels broadcasts casting over, and a shorter
 * move cancels. UseSkill starts a cooldown from server time, FixedUpdate counts it down, and
 * RebackSkill ends it early. effect1 highlights the skill when it is open, not cooling down, and
 * the provision covers its food cost.
 */
using UnityEngine;
using Civil.Const;
using Civil.Data.Room;
using Civil.Modules.Battle;
using Civil.Modules.Battle.Puppets;
using Civil.Data.General;
using Civil.Modules.Battle.Misc;

public class MainUIActiveSkill : MainUISkillInterface, ICheckOutArea
{
    private GameObject effect;
    private GameObject effect1;

    private Vector3 followPos;
    private UILabel food_label;

    /// <summary>
    /// isOpen gates both highlight effects, isTalent enables the cooldown countdown, and isUse
    /// means the skill is cooling down.
    /// </summary>
    private bool isOpen = false;
    private bool isSelect;
    private bool isTalent;
    private bool isUse;
    private GameObject root;
    private UISprite skillSprite;
    private GeneralSkillDataVO skillVo;
    private Vector3 startPos;
    private UISprite lockedIcon3;
    private UILabel label_time;
    /// <summary>
    /// Cooldown length in seconds, used as the fill denominator; UseSkill overwrites the starting
    /// 40.
    /// </summary>
    private float default_time = 40;
    private float lastTime;
    private bool time_lock;
    private float time;

    public GameObject SkillSprite
    {
        get
        {
            return root;
        }
    }

    public bool IsUse
    {
        get
        {
            return isUse;
        }
    }

    public bool IsTalent
    {
        get
        {
            return isTalent;
        }
    }

    /// <summary>
    /// Measured in screen pixels; this 100-pixel limit differs from the 50 pixels that OnPress uses
    /// to decide a cast.
    /// </summary>
    public bool CheckOutArea()
    {

        return Vector3.Distance (startPos, followPos) > 100;
    }

    public override void Initialize()
    {
        root = Find("root") as GameObject;
        skillSprite = Find("Sprite_Icon") as UISprite;
        food_label = Find("food_label") as UILabel;
        lockedIcon3 = Find("Locked_Icon3") as UISprite;
        label_time = Find("Label_Time") as UILabel;
        effect1 = Find("Effect_UIjinengts") as GameObject;
        effect = Find("Effect_UIjineng") as GameObject;

        HideEffects(0);
        UIEventListener.Get(skillSprite.gameObject).onPress = OnPress;
        Messenger.AddListener(BattleEvent.ARMY_PROVISION_CHANGE.ToString(),OnCheckSkill);
        Messenger.AddListener<int>(SkillEvent.GENERAL_SKILL_IN_USE.ToString(), UseSkill);
        Messenger.AddListener<int>(SkillEvent.GENERAL_SKILL_DAMAGE.ToString(), RebackSkill);
        Messenger.AddListener(SkillEvent.GENERAL_SKILL_REBACK.ToString(), ShadeAlpha);
        Messenger.AddListener<int>(BattleEvent.RAID_DUN_UPDATE.ToString(), HideEffects);
        Messenger.AddListener(BattleEvent.BATTLE_GUIDE_CLEAR.ToString(), HideAllEffects);
        Messenger.AddListener(BattleEvent.BATTLE_GUIDE_READY.ToString(), ShowEffects);

        Messenger.AddListenerProtocol(Protocol.GC_BATTLE_TIP.ToString(), OnBattleTip);
    }
    void HideAllEffects()
    {
        HideEffects(0);
    }

    /// <summary>
    /// Only tips of type 1 with status 0 are shown, passing the skill's food cost, or 0 when no
    /// skill is set.
    /// </summary>
    void OnBattleTip(object agr)
    {
        C2004_GC_BATTLE_TIP vo = (C2004_GC_BATTLE_TIP)agr;
        if (vo.type != 1 || vo.status != 0)
            return;
        Transform t = transform.FindChild("BattleTalkLayer");
        SingletonMono<GuideBattleTalkController>.Instance.AddBattlTalk(t, vo, skillVo != null ? skillVo.FoodConsume : 0);
    }

    void ShowEffects()
    {
        OnCheckSkill((int)(GlobalData.PlayerVo.LastProvision), 0);
    }

    /// <summary>
    /// The int argument is ignored; both effects are hidden when effect exists.
    /// </summary>
    void HideEffects(int arg1)
    {
        if (effect != null)
        {
            effect.SetActive(false);
            effect1.SetActive(false);
        }
    }

    /// <summary>
    /// Both arguments arrive boxed and the first must be an int provision; 30 against a FoodConsume
    /// of 25 turns the highlight on unless the skill is cooling down.
    /// </summary>
    private void OnCheckSkill(object curent, object arg2)
    {
        if (skillVo != null && effect1 != null && isOpen)
        {
            effect1.SetActive(!isUse && ((int)curent >= skillVo.FoodConsume));
        }
    }

    /// <summary>
    /// The countdown runs only for the talent slot during cooldown. Fill is remaining over total
    /// and the label shows the floor plus one, so 12.3 s shows 13. Below 0 the cooldown ends and
    /// the highlight is checked again against the last provision.
    /// </summary>
    protected override void FixedUpdate()
    {
        if (isTalent && isUse)
        {
            time -= Time.fixedDeltaTime;
            
            lockedIcon3.fillAmount = time / default_time;
            label_time.text = (Mathf.FloorToInt(time)+1).ToString();
            if (time < 0)
            {
                isUse = false;
                label_time.text = string.Empty;
                OnCheckSkill((int)(GlobalData.PlayerVo.LastProvision),0);
            }
        }

        if (isSelect)
        {
            // The pointer is sampled only while selected, so followPos holds the end of the drag
            // for OnPress and CheckOutArea.
            followPos = new Vector3(Input.mousePosition.x,Input.mousePosition.y);
        }
    }

    protected override void Update()
    {
        // A button release anywhere ends the selection through the same path as a release on the
        // icon.
        if (isSelect && Input.GetButtonUp("Fire1"))
        {
            OnPress(gameObject, false);
        }
    }

    private void OnPress(GameObject go, bool state)
    {
        if (skillVo == null)
        {
            return;
        }

        if (SceneManager.LockedOP)
            return;
        // While a battle guide is not at its skill step, a press does nothing except cancel an
        // existing selection.
        if (GlobalData.SceneVo.HasBattleGuide && !GlobalData.SceneVo.IsGuideGeneralSkill)
        {
            if (isSelect)
            {
                ApplicationGlobal.tooltip.CloseBattleTooltip();
                RebackSkill(skillVo.SkillId);
                Messenger.Broadcast("clear_skill_state");

                effect.SetActive(false);
            }

            return;
        }

        isSelect = state;
        if (effect != null && isOpen)
        {
            effect.SetActive(state && !isUse);
        }

        // During cooldown a press only shows the tooltip and a warning and is dropped; otherwise
        // the start point is recorded and the press is broadcast with the skill and this button.
        if (state)
        {
            ApplicationGlobal.tooltip.TooltipSkillInfo(skillVo, this.transform.position);
            if (isUse)
            {
                showWarning(SkillsError.TALENT_CD);
                isSelect = false;
                return;
            }
            startPos = new Vector3(Input.mousePosition.x,Input.mousePosition.y);
            Messenger.Broadcast(SkillEvent.GENERAL_SKILL_PRESS_SEND.ToString(), skillVo, this);
        }
        else
        {
            ApplicationGlobal.tooltip.CloseBattleTooltip();

            // A release more than 50 pixels from the start casts; a shorter move restores the
            // button and clears the skill state.
            if (Vector3.Distance(startPos, followPos) > 50)
            {
                Messenger.Broadcast(SkillEvent.GENERAL_SKILL_CASTING_OVER.ToString(), skillVo, this);
            }
            else
            {
                RebackSkill(skillVo.SkillId);
                Messenger.Broadcast("clear_skill_state");
            }
        }
    }

    private void showWarning(string msg)
    {
        ApplicationGlobal.tooltip.TooltipErrorMessage(msg);
    }
    /// <summary>
    /// A null skill hides the icon and keeps the previous skillVo. Otherwise the GameObject is
    /// renamed to the skill id, and a locked skill shows a black icon while an open one shows
    /// white.
    /// </summary>
    public override void InitGeneralSkillPrefab(GeneralSkillDataVO vo, bool IsOpen = false,bool state=false)
    {
        if (vo == null)
        {
            skillSprite.gameObject.SetActive(false);
            return;
        }
        skillSprite.gameObject.SetActive(true);
        skillVo = vo;
        skillSprite.spriteName = getAtlasName(skillVo.IconId);
        food_label.text = vo.FoodConsume + "";
        isTalent = state;
        name = skillVo.SkillId.ToString();
        isOpen = IsOpen;
        skillSprite.color = IsOpen ? Color.white : Color.black;
        lockedIcon3.fillAmount = 0;
        label_time.text = string.Empty;
    }
    private void UseSkill(int skillId)
    {
        if (skillVo == null)
            return;
        if (skillId != skillVo.SkillId)
            return;
        isUse = true;
        // Skillcd is treated as the cooldown end in milliseconds, so 40000 ms past serverTimeNow
        // gives 40 s; default_time takes the same value so the fill starts full.
        time = (GameCommonValue.Skillcd - TimeManager.Instance.serverTimeNow)*0.001f;
        default_time = time;
    }

    /// <summary>
    /// Raises lastTime by one per call and cancels its own repeated Invoke once lastTime equals
    /// default_time.
    /// </summary>
    private void OnUpdateLockIcon()
    {
        float cd = default_time - lastTime;
        if (cd == 0)
        {
            CancelInvoke("OnUpdateLockIcon");
            lockedIcon3.gameObject.SetActive(false);
            label_time.text = string.Empty;
        }
        else
        {
            label_time.text = (default_time - lastTime).ToString();
            lastTime++;
            lockedIcon3.fillAmount = (default_time - lastTime) / default_time;
        }
    }

    /// <summary>
    /// Ends the cooldown only for the matching skill id, fades root from 0.2 back to full alpha,
    /// and reactivates this object.
    /// </summary>
    private void RebackSkill(int skillId)
    {
        if (skillVo == null)
            return;
        if (skillId != skillVo.SkillId)
            return;
        isUse = false;
        ShadeAlpha(0.2f, 1f);
        gameObject.SetActive(true);
    }

   

    private string getAtlasName(int id)
    {
        return id + "";
    }

    /// <summary>
    /// Both arguments must be boxed floats.
    /// </summary>
    private void ShadeAlpha(object start, object end)
    {
        TweenAlpha.Begin(root, (float)start, (float)end);
    }

    public override void Dispose()
    {
        Messenger.RemoveListener(BattleEvent.ARMY_PROVISION_CHANGE.ToString(), OnCheckSkill);
        Messenger.RemoveListener<int>(SkillEvent.GENERAL_SKILL_IN_USE.ToString(), UseSkill);
        Messenger.RemoveListener<int>(SkillEvent.GENERAL_SKILL_DAMAGE.ToString(), RebackSkill);
        Messenger.RemoveListener(SkillEvent.GENERAL_SKILL_REBACK.ToString(), ShadeAlpha);
        Messenger.RemoveListener<int>(BattleEvent.RAID_DUN_UPDATE.ToString(), HideEffects);
        Messenger.RemoveListener(BattleEvent.BATTLE_GUIDE_CLEAR.ToString(), HideAllEffects);
        Messenger.RemoveListener(BattleEvent.BATTLE_GUIDE_READY.ToString(), ShowEffects);

        Messenger.RemoveListenerProtocol(Protocol.GC_BATTLE_TIP.ToString(), OnBattleTip);
    }
}
