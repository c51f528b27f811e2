/*
 * Hosts the card collection screen with three tabs: troop cards, skill cards and recommended card
 * groups, each driven by its own panel manager attached in Initialize. A tab switch recolours the
 * three tab sprites, hides the other two managers, shows the chosen one and rebinds the shared
 * UIDragScrollView to that tab's scroll view. Show requests card info through CardModel. The
 * CARD_INFO message, subscribed in Initialize and removed in Dispose, then rebuilds the troop tab
 * and both red-dot hints, but only while the panel is active in the hierarchy. The troop tab is
 * the one opened from Initialize.
 */
using Civil.Const;
using Civil.Data.Card;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CardPanel : JallavanDialogBase
{
    GameObject btnClose;
    GameObject btnTroop;
    GameObject btnSkill;
    GameObject cardgroup;
    GameObject cardTroopObj;
    GameObject cardSkillObj;
    GameObject cardGroupObj;

    UISprite spriteTroop;
    UISprite troopNew;
    UISprite spriteSkill;
    UISprite skillNew;
    UISprite spriteCard;
    UIDragScrollView dragScrollView;
    UIScrollView cardGroupScrollView;
    UIScrollView skillScrollView;
    UIScrollView troopScrollView;
    CardTroopPanelManager cardTroopPanelManager;
    CardSkillPanelManager cardSkillPanelManager;
    CardGroupPanelManager cardGroupPanelManager;

    protected override void Initialize()
    {
        base.Initialize();
        isAfterComplete = true;

        btnTroop = Find("goTroop") as GameObject;
        spriteTroop = Find("spriteTroop") as UISprite;
        troopNew = Find("toopNewHint") as UISprite;
        btnSkill = Find("goSkill") as GameObject;
        spriteSkill = Find("spriteSkill") as UISprite;
        skillNew = Find("skillNewHint") as UISprite;
        cardgroup = Find("goCardGroup") as GameObject;
        spriteCard = Find("spriteCard") as UISprite;
        btnClose = Find("btnBack") as GameObject;
        (Find("lblTitle") as UILabel).text = LS.Str("card_title");
        (Find("lblTroop") as UILabel).text = LS.Str("card_type_arm");
        (Find("lblSkill") as UILabel).text = LS.Str("card_type_magic");
        (Find("lblCard") as UILabel).text = LS.Str("card_group_recommend");
        cardTroopObj = Find("panelTroop") as GameObject;
        cardSkillObj = Find("panelSkill") as GameObject;
        cardGroupObj = Find("panelCardGroup") as GameObject;
        skillScrollView = Find("skillScrollview") as UIScrollView;
        dragScrollView = Find("dragScollview") as UIDragScrollView;
        troopScrollView = Find("troopScrollView") as UIScrollView;
        cardGroupScrollView = Find("CardGroupScr") as UIScrollView;
        // Each manager is wrapped onto its own sub-panel object and given a back-reference to this
        // panel before its Initialize is called.
        cardTroopPanelManager = ScriptManager.Instance.WrapperScriptBehaviour<CardTroopPanelManager>(cardTroopObj, string.Empty);
        cardTroopPanelManager.troopCardPanl = this;
        cardTroopPanelManager.Initialize();
        cardSkillPanelManager = ScriptManager.Instance.WrapperScriptBehaviour<CardSkillPanelManager>(cardSkillObj, string.Empty);
        cardSkillPanelManager.skillCardPanel = this;
        cardSkillPanelManager.Initialize();
        cardGroupPanelManager = ScriptManager.Instance.WrapperScriptBehaviour<CardGroupPanelManager>(cardGroupObj, string.Empty);
        cardGroupPanelManager.cardPanel = this;
        cardGroupPanelManager.Initialize();
        // Opens on the troop tab; ShowTroopCard waits one frame before switching, so the switch
        // lands on the next frame.
        StartCoroutine(ShowTroopCard());

        // The close button uses +=, while the three tab buttons use =, which replaces any earlier
        // onClick handler on those objects.
        UIEventListener.Get(btnClose.gameObject).onClick += OnClickClose;
        UIEventListener.Get(btnTroop.gameObject).onClick = OnClickTroop;
        UIEventListener.Get(btnSkill.gameObject).onClick = OnClickSkill;
        UIEventListener.Get(cardgroup.gameObject).onClick = OnClickCardGroup;
        // Paired with the RemoveListener in Dispose. Both calls must pass the same event name and
        // method, or the handler stays registered after the panel is disposed.
        Messenger.AddListener(CardSystemEvent.CARD_INFO.ToString(), GetCardInfo);
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(CardSystemEvent.CARD_INFO.ToString(), GetCardInfo);
    }

    /// <summary>
    /// Opens CardGetWayPanel on top of this window and forwards the arguments. arg1 must be a
    /// CardVO and arg2 a boxed bool, or the casts throw InvalidCastException.
    /// </summary>
    void OpenGetWay(object arg1, object arg2, bool arg3)
    {
        CardGetWayPanel view = WindowStack.Instance.OpenWindow(WindowResId.CardGetWayPanel, this, false) as CardGetWayPanel;
        view.ShowGetWayPanel((CardVO)arg1, (bool)arg2, arg3);
    }

    void OnClickSkill(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Label_Switching);
        ShowSkillCard();

    }
    void OnClickTroop(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Label_Switching);
        StartCoroutine(ShowTroopCard());

    }
    void OnClickCardGroup(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Label_Switching);
        ShowCardGroup();    
    }
    void OnClickClose(GameObject go)
    {
        // The task-guide event is broadcast after Close has been called.
        Close();
        Messenger.Broadcast(TaskGuideEvent.TASK_CONFIRM_RECOMMEND_CARDLARGE_ACTION.ToString());
    }
    void GetCardInfo()
    {
        // Skips the refresh while the panel is inactive, since Unity cannot start a coroutine on
        // an inactive GameObject.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(ShowTroopCard());
            UpdateTroopNew();
            UpdateSkillNew();
        }
    }
    protected override void Show()
    {
        base.Show();
        // Card info is requested on every Show; GetCardInfo, the CARD_INFO handler, is what
        // refreshes the tabs and hints.
        CardModel.Instance.CG_CARD_INFO();
    }

    IEnumerator ShowTroopCard()
    {
        yield return null;
        // The active tab gets the "-b" sprite and the other two get "-a". ShowSkillCard and
        // ShowCardGroup follow the same pattern for their own tab.
        spriteTroop.spriteName = "bth-yeqian-b";
        spriteSkill.spriteName = "bth-yeqian-a";
        spriteCard.spriteName = "bth-yeqian-a";
        cardSkillPanelManager.HideTroopPanel();
        cardGroupPanelManager.HideCardGoupPanel();
        StartCoroutine(cardTroopPanelManager.ShowTroopView());
        // The shared drag area scrolls whichever scroll view is assigned here, so it has to follow
        // the visible tab. ResetPosition then returns that list to its start.
        dragScrollView.scrollView = troopScrollView;
        troopScrollView.ResetPosition();
    }
    void ShowSkillCard()
    {
        spriteTroop.spriteName = "bth-yeqian-a";
        spriteSkill.spriteName = "bth-yeqian-b";
        spriteCard.spriteName = "bth-yeqian-a";
        cardTroopPanelManager.HideTroopPanel();
        cardGroupPanelManager.HideCardGoupPanel();
        cardSkillPanelManager.ShowSkillPanel();
        dragScrollView.scrollView = skillScrollView;
        skillScrollView.ResetPosition();
    }
    void ShowCardGroup()
    {
        spriteTroop.spriteName = "bth-yeqian-a";
        spriteSkill.spriteName = "bth-yeqian-a";
        spriteCard.spriteName = "bth-yeqian-b";
        cardTroopPanelManager.HideTroopPanel();
        cardSkillPanelManager.HideTroopPanel();
        // The group panel is shown through a coroutine, like the troop panel, whereas the skill
        // panel is shown with a direct call.
        StartCoroutine(cardGroupPanelManager.ShowCardGroupPanel());
        dragScrollView.scrollView = cardGroupScrollView;
        cardGroupScrollView.ResetPosition();
    }
    /// <summary>
    /// 更新兵牌的红点
    /// </summary>
    public void UpdateTroopNew()
    {
        // The red dot shows if any troop card is new or in CARD_STATE_ADVANCE. The loop returns on
        // the first match, and an empty list or no match hides the dot.
        List<CardVO> list = GlobalData.PlayerVo.GetCardsList().Where(v0 => v0.FixedData.CardType == CardDataType.CARD_TYPE_TROOP).ToList();
        CardVO cardVo = null;
        for (int i = 0, cnt = list.Count; i < cnt; i++)
        {
            cardVo = list[i];
            if (cardVo.IsNew || cardVo.State() == CardState.CARD_STATE_ADVANCE)
            {
                troopNew.gameObject.SetActive(true);
                return;
            }
        }
        troopNew.gameObject.SetActive(false);

    }
    /// <summary>
    /// 更新技能牌的红点
    /// </summary>
    public void UpdateSkillNew()
    {
        // Same rule as UpdateTroopNew, applied to magic-type cards and the skill tab hint.
        List<CardVO> list = GlobalData.PlayerVo.GetCardsList().Where(v0 => v0.FixedData.CardType == CardDataType.CARD_TYPE_MAGIC).ToList();
        CardVO cardVo = null;
        for (int i = 0, cnt = list.Count; i < cnt; i++)
        {
            cardVo = list[i];
            if (cardVo.IsNew || cardVo.State() == CardState.CARD_STATE_ADVANCE)
            {
                skillNew.gameObject.SetActive(true);
                return;
            }
        }
        skillNew.gameObject.SetActive(false);

    }
}
