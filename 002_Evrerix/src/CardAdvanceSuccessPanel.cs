/*
 * Shows the result of a card advancement: the card's hp and attack before and after, its previous
 * and new quality frames and grade labels, and, in one case, a newly unlocked skill. Initialize
 * looks up the widgets and hooks the close and skill-icon handlers. A caller then passes the
 * advanced CardVO plus the old hp and attack to SetCardAdvanceData. That method stores the card in
 * entityCardVo, where the two grade helpers and the skill press handler read it. Pressing the
 * skill icon opens an award popup, and releasing it closes the popup again.
 */
using Config;
using Civil.Const;
using Civil.Data.Card;
using Civil.Data.Skill;
using UnityEngine;
using Civil.Data.EffectDataFormula;
using Civil.Data.EffectData;

/// <summary>
/// 卡牌进阶成功界面
/// </summary>
public class CardAdvanceSuccessPanel : JallavanDialogBase
{
    UISprite card0Icon;
    UISprite card0Quality;
    UISprite card1Icon;
    UISprite card1Quality;

    UISprite skillIcon;
    UISprite skillQuality;
    UILabel cardHpTex;
    UILabel cardNewHp;
    UILabel cardAtkTex;
    UILabel cardNewAtk;

    UILabel cardOldAdvance;
    UILabel cardNewAdvance;

    UIButton btnClose;
    GameObject skillObj;
    CardVO entityCardVo;
    BaseSkill baseSkill;
    OpenAnimation openAnimation;


    protected override void Initialize()
    {
        base.Initialize();
        card0Icon = Find("oldIcon") as UISprite;
        card0Quality = Find("oldFrame") as UISprite;
        card1Icon = Find("newIcon") as UISprite;
        card1Quality = Find("newFrame") as UISprite;
        skillIcon = Find("Sprite_Icon") as UISprite;
        skillQuality = Find("Sprite_Quailty") as UISprite;
        btnClose = Find("btnClose") as UIButton;
        skillObj = Find("skillObj") as GameObject;
        cardHpTex = Find("Label_Hp") as UILabel;
        cardNewHp = Find("Label_HpNew") as UILabel;
        cardAtkTex = Find("Label_Atk") as UILabel;
        cardNewAtk = Find("Label_AtkNew") as UILabel;
        cardNewAdvance = Find("Label_New_Advance") as UILabel;
        cardOldAdvance = Find("Label_Original_Advance") as UILabel;
        (Find("Label_AtkTips") as UILabel).text = LS.Str("troop_atk");
        (Find("Label_HpTips") as UILabel).text = LS.Str("troop_hp");
        (Find("Label_Title") as UILabel).text = LS.Str("troop_advance_succeed");
        (Find("skillTips") as UILabel).text = LS.StrWithCharp("card_jinengjiesuo");
        openAnimation = ScriptManager.Instance.WrapperScriptBehaviour<OpenAnimation>(this.gameObject, string.Empty);

        UIEventListener.Get(btnClose.gameObject).onClick += OnClickClose;
        // Hooked to onPress rather than onClick, so OnClickSkillIcon runs both on press (state
        // true) and on release (state false).
        UIEventListener.Get(skillIcon.gameObject).onPress += OnClickSkillIcon;
    }


    void OnClickSkillIcon(GameObject go, bool state)
    {
        // The tips sound plays on press and on release alike, before the state is checked.
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        if (state == true)
        {
            // Reads entityCardVo and baseSkill, which are both set by SetCardAdvanceData;
            // baseSkill is only assigned in its skill-unlock branch.
            var molId = this.entityCardVo.GetSkillOpenConditionByModuleId(baseSkill.id);
            AwardVo mAwardVo = Util.Instance.PackageTroopSkill(baseSkill.id, (byte)molId, true);
            Messenger.Broadcast<AwardVo>(AwardEvent.AWARD_OPEN_WINDOW_EVENT.ToString(), mAwardVo);  //显示弹框
        }
        else
        {
            Messenger.Broadcast(AwardEvent.AWARD_CLOSE_WINDOW_EVENT.ToString());  //关闭框
        }
    }

    void OnClickClose(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
        Close();
    }

    /// <summary>
    /// 更新形象图片，品阶
    /// </summary>
    public void SetCardAdvanceData(CardVO cardVo, int cardHp, int cardAtk)
    {
        // A null card returns at once and leaves every widget showing whatever the previous call
        // set.
        if (cardVo == null)
        {
            return;
        }

        entityCardVo = cardVo;

        // The before values must come from the caller, while the after values are computed from
        // cardVo itself with SumHp/SumAtk(1).
        cardHpTex.text = cardHp.ToString();              //进阶前卡牌hp
        cardNewHp.text = cardVo.SumHp(1).ToString();        //进阶后卡牌hp

        cardAtkTex.text = cardAtk.ToString();            //进阶前卡牌atk
        cardNewAtk.text = cardVo.SumAtk(1).ToString();      //进阶后卡牌atk

        SetOldCardAdvance();    //更新进阶前品质:N卡
        SetCurrentCardAdvance();    //更新进阶后的品阶:U卡

        // Troop cards draw their portrait from the System atlas and every other card type from
        // Avatar256. Both icons use the same atlas and the same CardId sprite, so only the quality
        // frames differ between old and new.
        bool flag = entityCardVo.GetCardType() == CardDataType.CARD_TYPE_TROOP;
        AtlasType _atlasType = flag ? AtlasType.System : AtlasType.Avatar256;
        SpriteProxy.SetSpriteProxy(card0Icon, _atlasType);
        SpriteProxy.SetSpriteProxy(card1Icon, _atlasType);

        card0Icon.spriteName = entityCardVo.FixedData.CardId.ToString(); //形象Icon
        card0Quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)entityCardVo.CardlastQuality);

        card1Icon.spriteName = entityCardVo.FixedData.CardId.ToString();        //形象Icon
        card1Quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)entityCardVo.CardQuality);

        var moduleId = entityCardVo.GetSkillModuleId();
        // The skill block shows only when the card has a skill module, its previous quality is
        // above 1 and its current grade is 0. For example, previous quality 2 with new grade 0
        // shows it, while previous quality 1 or a new grade of 2 hides it.
        if (moduleId != 0 && entityCardVo.CardlastQuality > 1 && entityCardVo.CardGrade == 0)
        {
            baseSkill = SkillDataManager.GetBasicSkillData(moduleId);
            // A missing skill record leaves baseSkill null and clears the icon instead of failing
            // here.
            skillIcon.spriteName = baseSkill == null ? string.Empty : baseSkill.icon;
            skillQuality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6(1);
            skillObj.gameObject.SetActive(true);
        }
        else
        {
            skillObj.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// 更新进阶前卡牌品阶
    /// </summary>
    void SetOldCardAdvance()
    {
        // Grade 0 shows only the quality text. Any other grade appends "+grade" coloured by the
        // same quality, so grade 3 gives the quality text followed by "+3".
        if (entityCardVo.CardlastGrade == 0)
        {
            cardOldAdvance.text = Util.Instance.GetCardQualityByQuality((byte)entityCardVo.CardlastQuality);
        }
        else
        {
            string advance = Util.Instance.GetCardQualityByQuality((byte)entityCardVo.CardlastQuality); 
            cardOldAdvance.text = advance + Util.Instance.GetColorByQuality("+" + entityCardVo.CardlastGrade, (byte)entityCardVo.CardlastQuality);
        }
    }
    /// <summary>
    /// 更新进阶后的品阶
    /// </summary>
    void SetCurrentCardAdvance()
    {
        // Mirrors SetOldCardAdvance but reads the current quality and grade, and passes
        // CardQuality without the byte cast.
        if (entityCardVo.CardGrade == 0)
        {
            cardNewAdvance.text = Util.Instance.GetCardQualityByQuality(entityCardVo.CardQuality);
        }
        else
        {
            string advance = Util.Instance.GetCardQualityByQuality(entityCardVo.CardQuality); //当前品阶
            cardNewAdvance.text = advance + Util.Instance.GetColorByQuality("+" + entityCardVo.CardGrade, entityCardVo.CardQuality);
        }
    }
}
