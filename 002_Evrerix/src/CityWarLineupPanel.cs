/*
 * Lets the player choose a strategos and a set of cards to defend a city in city war, then sends
 * that lineup to the server. When the panel is enabled it requests the current hold data. Show
 * handles the reply: it fills the strategos header, the twelve lineup slots and the owned troop
 * and skill card grids. Taps, drags and slot clicks are broadcast through Messenger and come back
 * into SelectCard, DragCard and DeleteCardFromLineup. Those handlers keep map_selectCard in step
 * with the slots and mark each owned card as full or selectable. Commit sends the filled slots in
 * order and closes the panel.
 */
using UnityEngine;
using Civil.Data.Battle;
using System.Collections.Generic;
using NetLib;
using Civil.Data.Strategos;
using Civil.Const;
using Civil.Data.MetaData;
using Civil.Data.Card;
using Civil.Data.Skill;
using Civil.Data.Hero;
using System.Linq;
using System;

/// <summary>
/// Messenger listeners live from Initialize to Dispose, not from enable to disable, so the handlers
/// stay attached while the panel is hidden; only ChangeStrategos checks activeInHierarchy.
/// </summary>
public class CityWarLineupPanel : JallavanDialogBase
{
    private UILabel label_power;
    private UILabel label_name;
    private UISprite sprite_icon;
    private UIButton btn_change;
    private UIButton btn_clear;
    private UIButton btn_commit;

    /// <summary>
    /// Template for one lineup slot; UpdateLineupCard clones it twelve times under
    /// trans_lineupItemParent.
    /// </summary>
    private Transform trans_linpupItem;
    private Transform trans_lineupItemParent;
    private UIGrid grid_lineupItemParent;

    /// <summary>
    /// Panel holding the enlarged card preview shown during a long press; Update switches it on and
    /// the press lambdas switch it off.
    /// </summary>
    private Transform trans_cardPreview;
    private CardPrefabInfoManager cardPrefabInfoManager;

    private Transform trans_cards;
    private UIScrollView sv_cards;
    private Transform trans_troopLine;
    private Transform trans_skillLine;
    private Transform trans_troopParent;
    private Transform trans_skillParent;
    private UIGrid grid_troopParent;
    private UIGrid grid_skillParent;
    /// <summary>
    /// Template cloned once per owned card into either the troop grid or the skill grid.
    /// </summary>
    private Transform trans_cardItem;

    private UIToggle toggle_all;
    private UIToggle toggle_troop;
    private UIToggle toggle_skill;
    private UIToggle toggle_mercenary;

    private GameObject btn_close;

    /// <summary>
    /// Strategos ids copied from the last server reply and handed to the selection window by
    /// OnClickChange.
    /// </summary>
    private List<int> list_strategos = new List<int>();

    /// <summary>
    /// True while a selected card is flying into the lineup. map_selectCard only changes when the
    /// tween ends, so without this flag fast taps could pass CheckAddCard against stale counts and
    /// overfill the lineup.
    /// </summary>
    private bool adding = false;

    /// <summary>
    /// Item wrappers are reused across refreshes: SortTroop and SortSkill grow or shrink these
    /// lists to the owned card count, and index i always shows the i-th card of the sorted list.
    /// </summary>
    private List<CityWarCard> list_ownTroopCard = new List<CityWarCard>();		//玩家拥有的卡牌(首脑)
    private List<CityWarCard> list_ownSkillCard = new List<CityWarCard>();		//玩家拥有的卡牌(技能)

    /// <summary>
    /// The key is a card model id and the value is how many lineup slots hold that card. The sum of
    /// all values is checked against the strategos grid count, and each value against that card's
    /// MaxCount.
    /// </summary>
    private Dictionary<int, int> map_selectCard = new Dictionary<int, int>();		//已选择出战的卡牌

    /// <summary>
    /// Once created this list holds twelve slots; only the first unmberData.grid of them are usable
    /// for the current strategos.
    /// </summary>
    private List<CityWarLineupCard> list_lineupCard = new List<CityWarLineupCard>();		//出战卡牌

    private UILabel button_All_Label;
    private UILabel button_Skill_Label;
    private UILabel button_Troop_Label;

    /// <summary>
    /// City id taken from the last Show and sent back with the commit.
    /// </summary>
    private int cityId;

    /// <summary>
    /// True while an owned card is held down. It is set by the OnPressAction lambdas built in
    /// SortTroop and SortSkill and read by Update.
    /// </summary>
    private bool isPress = false;


    protected override void OnEnable()
    {
        base.OnEnable();
        // The reply arrives as CW_HOLD_STRATEGOS_GET, which Initialize routes to Show; until that
        // reply arrives, holdList is null and the tab handlers do nothing.
        int cityId = GlobalData.CitySystemVo.CityWarCityId;
        CitySystemDataModel.Instance.CG_GET_HOLD_STRATEGOS(cityId);
    }

    protected override void Initialize()
    {
        base.Initialize();

        (Find("Label_Tip0") as UILabel).text = LS.Str("file_cs_ConquestLoadingControl_1");

        label_power = Find("Label_Power") as UILabel;
        label_name = Find("Label_Name") as UILabel;
        sprite_icon = Find("Sprite_StrategosIcon") as UISprite;

        btn_change = Find("Button_Change") as UIButton;
        btn_clear = Find("Button_Clear") as UIButton;
        (Find("Button_Clear_Label") as UILabel).text = LS.Str("battlelineup_a_key_quit");
        btn_commit = Find("Button_Commit") as UIButton;
        (Find("Button_Commit_Label") as UILabel).text = LS.Str("gang_certain");

        trans_linpupItem = (Find("CityWarLineupCardItem") as GameObject).transform;
        grid_lineupItemParent = Find("LineupCardList") as UIGrid;
        trans_lineupItemParent = grid_lineupItemParent.transform;

        trans_cardPreview = (Find("Panel_CardInfo") as GameObject).transform;
        // The preview card is instantiated once from the shared card prefab path as a child of the
        // preview panel, and Update refreshes it for whichever card is held.
        cardPrefabInfoManager = ResourceLoader.Instantiate(Util.Instance.cardPrefabPath, trans_cardPreview).GetComponent<CardPrefabInfoManager>();

        trans_cards = (Find("Panel_Card") as GameObject).transform;
        sv_cards = trans_cards.GetComponent<UIScrollView>();
        trans_troopLine = (Find("Line_Troop") as GameObject).transform;
        trans_skillLine = (Find("Line_Skill") as GameObject).transform;
        trans_troopParent = (Find("TroopGrid") as GameObject).transform;
        trans_skillParent = (Find("SkillGrid") as GameObject).transform;
        grid_troopParent = trans_troopParent.GetComponent<UIGrid>();
        grid_skillParent = trans_skillParent.GetComponent<UIGrid>();
        trans_cardItem = (Find("CardItem") as GameObject).transform;

        (Find("Center_Label_Tip0") as UILabel).text = LS.Str("battlelineup_long_on");

        (Find("Button_All_Label") as UILabel).text = LS.Str("battlelineup_card_all");
        (Find("Button_Skill_Label") as UILabel).text = LS.Str("battlelineup_type_magic");
        (Find("Button_Troop_Label") as UILabel).text = LS.Str("battlelineup_type_army");
        (Find("Line_Troop_Label_Title") as UILabel).text = LS.Str("file_cs_BattleLineupContainerControl_0");
        (Find("Line_Skill_Label_Title") as UILabel).text = LS.Str("file_cs_BattleLineupContainerControl_1");

        (Find("Label_Title") as UILabel).text = LS.Str("CityWarLineup_title");

        toggle_all = Find("Button_All") as UIToggle;
        toggle_troop = Find("Button_Troop") as UIToggle;
        toggle_skill = Find("Button_Skill") as UIToggle;
        toggle_mercenary = Find("Button_Mercenary") as UIToggle;

        button_All_Label = (Find("Button_All_Label") as UILabel);
        button_Skill_Label = (Find("Button_Skill_Label") as UILabel);
        button_Troop_Label = (Find("Button_Troop_Label") as UILabel);

        btn_close = Find("Button_Back") as GameObject;

        // Each handler is attached once here. The six Messenger listeners below must match the six
        // removals in Dispose, or the Messenger would keep calling into a disposed panel.
        UIEventListener.Get(btn_change.gameObject).onClick += OnClickChange;
        UIEventListener.Get(btn_clear.gameObject).onClick += OnClickClear;
        UIEventListener.Get(btn_commit.gameObject).onClick += OnClickCommit;
        UIEventListener.Get(btn_close).onClick += OnClickClose;

        EventDelegate.Add(toggle_all.onChange, OnChangeAll);
        EventDelegate.Add(toggle_troop.onChange, OnChangeTroop);
        EventDelegate.Add(toggle_skill.onChange, OnChangeSkill);
        EventDelegate.Add(toggle_mercenary.onChange, OnChangeMercenary);

        Messenger.AddListener(BattleLineupEvent.LineupStrategosChange.ToString(), ChangeStrategos);
        Messenger.AddListener(CityWarEvent.CW_SELCET_CARD.ToString(), SelectCard);
        Messenger.AddListener(CityWarEvent.CW_DELETE_LINEUP_CARD.ToString(), DeleteCardFromLineup);
        Messenger.AddListener(CityWarEvent.CW_HOLD_STRATEGOS_SET.ToString(), GC_SET_HOLD_STRATEGOS);
        Messenger.AddListener(CityWarEvent.CW_DRAG_CARD_IN_LINEUP.ToString(), DragCard);
        // Show is the only listener that takes a typed argument, the server reply; the others
        // receive object arguments and cast them to int or Transform.
        Messenger.AddListener<C3036_GC_GET_HOLD_STRATEGOS>(CityWarEvent.CW_HOLD_STRATEGOS_GET.ToString(), Show);
    }

    /// <summary>
    /// isShowCard keeps the preview from being rebuilt on every frame of a single press. checkState
    /// marks a release that has not yet been classified as a tap or a long press.
    /// </summary>
    private bool isShowCard = false;
    private int pressCardModuleId;
    private Transform pressCardTransform;
    private bool checkState = false;
    protected override void Update()
    {
        base.Update();

        // Long press: once a press has lasted longer than longClickDuration, the preview opens,
        // and it opens only once per press because isShowCard is then set.
        if (isPress)
        {
            if (!isShowCard)
            {
                if (Time.realtimeSinceStartup - lastTime > longClickDuration)
                {
                    isShowCard = true;
                    AudioManager.Play(AudioEnum.Audio_Tips_Window);
                    NGUITools.SetActive(trans_cardPreview.gameObject, true);
                    cardPrefabInfoManager.UpdateInfo(GlobalData.PlayerVo.GetCardVoByModelId(pressCardModuleId), 1, 2);
                }
            }
        }

        // Release handling runs on the first frame after the lambda sets isPress to false. With a
        // press at 10.00 s and this frame at 10.20 s, 0.20 ≤ 0.25, so the press counts as a tap
        // and selects the card. At 10.40 s the preview was already shown, so nothing is selected.
        if (checkState)
        {
            if (!isPress)
            {
                checkState = false;
                if (Time.realtimeSinceStartup - lastTime <= longClickDuration)
                {
                    // Broadcasting the same event as a card click makes a tap go through
                    // SelectCard, including its adding guard.
                    Messenger.Broadcast(CityWarEvent.CW_SELCET_CARD.ToString(), pressCardModuleId, pressCardTransform);
                }
            }
        }
    }
    private void OnClickClose(GameObject go)
    {
        Close();
    }

    private void OnChangeMercenary()
    {
        Debug.Log("OnChangeMercenary");
    }

    private void OnChangeSkill()
    {
        // The holdList check keeps tab changes inert before the first server reply has built the
        // grids.
        if (toggle_skill.value && holdList != null)
        {
            NGUITools.SetActive(trans_troopLine.gameObject, false);
            NGUITools.SetActive(trans_troopParent.gameObject, false);
            NGUITools.SetActive(trans_skillLine.gameObject, true);
            NGUITools.SetActive(trans_skillParent.gameObject, true);
            button_All_Label.color = Assets.Scripts.utils.GameColorUtils.TabColor;
            button_Skill_Label.color = Assets.Scripts.utils.GameColorUtils.WhiteColor;
            button_Troop_Label.color = Assets.Scripts.utils.GameColorUtils.TabColor;

            // With the troop section hidden, the skill section moves up to the y positions that
            // Sort normally gives the troop section.
            trans_skillLine.localPosition = new Vector3(trans_skillLine.localPosition.x, 240, trans_skillLine.localPosition.z);
            trans_skillParent.localPosition = new Vector3(trans_skillParent.localPosition.x, 150, trans_skillParent.localPosition.z);

            // Scrolls the card panel back to its start so the section now shown begins at the top.
            sv_cards.ResetPosition();
        }
    }

    private void OnChangeTroop()
    {
        // Mirror of OnChangeSkill: shows only the troop section and moves it to the top positions.
        if (toggle_troop.value && holdList != null)
        {
            NGUITools.SetActive(trans_skillLine.gameObject, false);
            NGUITools.SetActive(trans_skillParent.gameObject, false);
            NGUITools.SetActive(trans_troopLine.gameObject, true);
            NGUITools.SetActive(trans_troopParent.gameObject, true);
            button_All_Label.color = Assets.Scripts.utils.GameColorUtils.TabColor;
            button_Skill_Label.color = Assets.Scripts.utils.GameColorUtils.TabColor;
            button_Troop_Label.color = Assets.Scripts.utils.GameColorUtils.WhiteColor;

            trans_troopLine.localPosition = new Vector3(trans_troopLine.localPosition.x, 240, trans_troopLine.localPosition.z);
            trans_troopParent.localPosition = new Vector3(trans_troopParent.localPosition.x, 150, trans_troopParent.localPosition.z);

            sv_cards.ResetPosition();
        }
    }

    private void OnChangeAll()
    {
        if (toggle_all.value && holdList != null)
        {

            NGUITools.SetActive(trans_skillLine.gameObject, true);
            NGUITools.SetActive(trans_skillParent.gameObject, true);
            NGUITools.SetActive(trans_troopLine.gameObject, true);
            NGUITools.SetActive(trans_troopParent.gameObject, true);

            button_All_Label.color = Assets.Scripts.utils.GameColorUtils.WhiteColor;
            button_Skill_Label.color = Assets.Scripts.utils.GameColorUtils.TabColor;
            button_Troop_Label.color = Assets.Scripts.utils.GameColorUtils.TabColor;

            // SortAll rebuilds both grids and stacks the skill section under the troop rows again,
            // which undoes the top positions set by a single tab.
            SortAll();

            sv_cards.ResetPosition();
        }
    }

    private void OnClickChange(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        // The selection window gets only the strategos ids from the server reply. A new choice is
        // applied here only when LineupStrategosChange is broadcast and handled by
        // ChangeStrategos.
        StrategosSelectPanel mPanel = WindowStack.Instance.OpenWindow(WindowResId.StrategosSelectPanel, this, false) as StrategosSelectPanel;
        mPanel.UpdateStrategos(list_strategos);
    }

    /// <summary>
    /// The order of steps matters. UpdateLineupCard fills map_selectCard and holdList is rebuilt
    /// before SortAll, because SortTroop and SortSkill read both of them to decide which owned
    /// cards are full.
    /// </summary>
    public void Show(C3036_GC_GET_HOLD_STRATEGOS data)
    {
        cityId = data.cityId;
        // The server's strategos id becomes the shared current id that CheckAddCard, ClearLineup,
        // DeleteCardFromLineup and OnClickCommit all read later.
        GlobalData.CitySystemVo.CurrentCityDefendStrategosId = data.strategosId;
        UpdateStrategos(GlobalData.CitySystemVo.CurrentCityDefendStrategosId);
        UpdateLineupCard(data.cardList, GlobalData.CitySystemVo.CurrentCityDefendStrategosId);

        NGUITools.SetActive(trans_cards.gameObject, false);
        NGUITools.SetActive(trans_cards.gameObject, true);

        list_strategos.Clear();
        for (int i = 0; i < data.strategosList.Length; i++)
        {
            CityListStrategos strategosData = data.strategosList[i] as CityListStrategos;
            list_strategos.Add(strategosData.strategosId);
        }

        // Created lazily here. The first Show is what makes holdList non-null, and every sorting
        // and checking method dereferences it.
        if (holdList == null)
        {
            holdList = new List<int>();
        }
        holdList.Clear();

        // Model ids of cards listed in HoldCardList; CheckAddCard refuses these cards and the
        // grids always show them as full.
        for (int i = 0; i < data.HoldCardList.Length; i++)
        {
            holdList.Add(data.HoldCardList[i].cardId);
        }

        SortAll();

        sv_cards.ResetPosition();

    }

    protected override void Hide()
    {
        base.Hide();
        // Clearing all three toggles lets the next tab click raise onChange with value true again.
        toggle_all.value = false;
        toggle_troop.value = false;
        toggle_skill.value = false;
    }
    private StrategosItemVO currentStrategosVo;
    private void UpdateStrategos(int strategosId)
    {
        // Header shows the strategos Sword value as power, its base name, and a sprite named after
        // the strategos id.
        currentStrategosVo = GlobalData.Strategosvo.GetStrategosById(strategosId);
        label_power.text = currentStrategosVo.Sword.ToString();
        label_name.text = currentStrategosVo.BaseData.Name;
        sprite_icon.spriteName = strategosId.ToString();
    }
    /// <summary>
    /// 更新布阵列表
    /// </summary>
    private void UpdateLineupCard(object[] cardList, int strategosId)
    {
        //创建布阵卡牌列表
        if (list_lineupCard.Count == 0)
        {
            // The twelve slots are created once and then reused; each slot's OnClickAction reports
            // (model id, slot index) to OnDeleteCard.
            for (int i = 0; i < 12; i++)
            {
                GameObject go = NGUITools.AddChild(trans_lineupItemParent.gameObject, trans_linpupItem.gameObject);
                NGUITools.SetActive(go, true);
                go.name = i.ToString();
                CityWarLineupCard t = new CityWarLineupCard(go.transform, i);
                t.OnClickAction = OnDeleteCard;
                list_lineupCard.Add(t);
            }
        }

        // Repositions the grid right after any slots are created, before data is written into
        // them.
        grid_lineupItemParent.Reposition();
        StrategosItemVO nowStrategosVo = GlobalData.Strategosvo.GetStrategosById(strategosId);
        // unmberData.grid is how many lineup slots the strategos may use at its current level.
        Strategos_levelData unmberData = GlobalData.Strategosvo.GetDataByLevel(nowStrategosVo.Level, nowStrategosVo.StrategosId);
      
        //填充卡牌信息
        map_selectCard.Clear();
        // Example with grid 8 and a cardList of 5 entries: slots 0–4 take the server cards, where
        // a null entry stays empty. Slots 5–7 get UpdateInfo(false) and slots 8–11 get
        // UpdateInfo(true), since i >= grid. Each non-null card also bumps its count in
        // map_selectCard.
        for (int i = 0; i < list_lineupCard.Count; i++)
        {
            if (i < cardList.Length)
            {
                CityListCard card = cardList[i] as CityListCard;
                //card为null表示该位置为空
                list_lineupCard[i].UpdateInfo(card);
                //记录已出战的卡牌
                if (card != null)
                {
                    // The same model id can fill several slots, so the value is a count and not a
                    // flag; AddCardToLineup and DeleteCardFromLineup adjust the same count.
                    if (!map_selectCard.ContainsKey(card.cardId))
                    {
                        map_selectCard.Add(card.cardId, 1);
                    }
                    else
                    {
                        map_selectCard[card.cardId]++;
                    }
                }
            }
            else
            {
                //默认加了12个，只将实际显示个数以外的换掉
                list_lineupCard[i].UpdateInfo(i >= unmberData.grid);
            }
        }
    }
    private void OnDeleteCard(int arg1, int arg2)
    {
        // Routes the slot click through the Messenger so that it reaches DeleteCardFromLineup as
        // (cardModelId, index).
        Messenger.Broadcast(CityWarEvent.CW_DELETE_LINEUP_CARD.ToString(), arg1, arg2);
    }

    private void SortAll()
    {
        // The troop grid must be rebuilt before Sort, because Sort counts list_ownTroopCard to
        // place the skill section below the troop rows.
        SortTroop();
        SortSkill();
        Sort();
    }
    /// <summary>
    /// 排序首脑卡
    /// </summary>
    private void SortTroop()
    {
        // OrderBy is stable, so chaining these sorts gives quality descending, then star
        // descending, then model id ascending. Only cards whose CardAcquire is 1 are listed.
        List<CardVO> list = GlobalData.PlayerVo.GetCardsList().Where(vo0 => vo0.GetCardType() == CardDataType.TROOP && vo0.CardAcquire == 1)
            .OrderBy(vo1 => vo1.CardModelId).OrderByDescending(vo1 => vo1.CardStar).OrderByDescending(vo1 => vo1.CardQuality).ToList();

        int dataCount = list_ownTroopCard.Count;
        int ownCount = list.Count;
        // New items are cloned only for cards beyond the existing count, and surplus trailing
        // items are destroyed. After this branch the list length always equals ownCount, so
        // list[i] in the loop below is in range.
        if (dataCount < ownCount)
        {
            for (int i = dataCount; i < ownCount; i++)
            {
                GameObject go = NGUITools.AddChild(trans_troopParent.gameObject, trans_cardItem.gameObject);

                NGUITools.SetActive(go, true);

                CityWarOwnCard tmpItem = new CityWarOwnCard(go.transform);
                tmpItem.OnClickAction = OnSelectCard;
                // Each item's press callback feeds the long-press state that Update reads. A press
                // stamps lastTime and remembers the card; a release hides the preview and sets
                // checkState so that Update can decide whether it was a tap.
                tmpItem.OnPressAction = (b, i1) =>
                {
                    isPress = b;
                    checkState = !isPress;
                    if (b)
                    {
                        isShowCard = false;
                        lastTime = Time.realtimeSinceStartup;
                        pressCardModuleId = i1;
                        pressCardTransform = tmpItem.transform;
                    }
                    else
                    {
                        NGUITools.SetActive(trans_cardPreview.gameObject, false);
                    }
                };
                // This first state is only provisional; the loop below sets every item's state
                // again after UpdateInfo.
                if (holdList.Contains(tmpItem.CardModelId))
                {
                    tmpItem.FullCard();
                }
                else
                {
                    tmpItem.CanLineupCard();
                }
                list_ownTroopCard.Add(tmpItem);
            }
        }
        else
        {
            for (int i = ownCount; i < dataCount; i++)
            {
                UnityEngine.Object.Destroy(list_ownTroopCard[i].transform.gameObject);
            }
            // The GameObjects are destroyed first and their wrappers removed after, so every
            // surplus item loses both its view and its list entry.
            list_ownTroopCard.RemoveRange(ownCount, dataCount - ownCount);
        }

        for (int i = 0; i < list_ownTroopCard.Count; i++)
        {
            list_ownTroopCard[i].UpdateInfo(list[i]);

            // A card is full when the lineup already holds MaxCount of it, for example 2 of 2, or
            // when it is in holdList. Otherwise it can still be added.
            if ((map_selectCard.ContainsKey(list_ownTroopCard[i].CardModelId) && map_selectCard[list_ownTroopCard[i].CardModelId] >= list[i].FixedData.MaxCount) || holdList.Contains(list_ownTroopCard[i].CardModelId))
            {
                list_ownTroopCard[i].FullCard();
            }
            else
            {
                list_ownTroopCard[i].CanLineupCard();
            }
        }
    }
    private void OnSelectCard(int arg1, Transform arg2)
    {
        Messenger.Broadcast(CityWarEvent.CW_SELCET_CARD.ToString(), arg1, arg2);
    }
    private void SortSkill()
    {
        // Same reuse, ordering and full-state logic as SortTroop, applied to skill cards and the
        // skill grid.
        List<CardVO> list = GlobalData.PlayerVo.GetCardsList().Where(vo0 => vo0.GetCardType() == CardDataType.SKILL && vo0.CardAcquire == 1)
            .OrderBy(vo1 => vo1.CardModelId).OrderByDescending(vo1 => vo1.CardStar).OrderByDescending(vo1 => vo1.CardQuality).ToList<CardVO>();

        int dataCount = list_ownSkillCard.Count;
        int ownCount = list.Count;
        if (dataCount < ownCount)
        {
            for (int i = dataCount; i < ownCount; i++)
            {
                GameObject go = NGUITools.AddChild(trans_skillParent.gameObject, trans_cardItem.gameObject);

                NGUITools.SetActive(go, true);

                CityWarOwnCard tmpItem = new CityWarOwnCard(go.transform);
                tmpItem.OnClickAction = OnSelectCard;
                // Same press handling as the troop items; both grids share the single set of press
                // fields.
                tmpItem.OnPressAction = (b, i1) =>
                {
                    isPress = b;
                    checkState = !isPress;
                    if (b)
                    {
                        isShowCard = false;
                        lastTime = Time.realtimeSinceStartup;
                        pressCardModuleId = i1;
                        pressCardTransform = tmpItem.transform;
                    }
                    else
                    {
                        NGUITools.SetActive(trans_cardPreview.gameObject, false);
                    }
                };
                if (holdList.Contains(tmpItem.CardModelId))
                {
                    tmpItem.FullCard();
                }
                else
                {
                    tmpItem.CanLineupCard();
                }
                list_ownSkillCard.Add(tmpItem);
            }
        }
        else
        {
            for (int i = ownCount; i < dataCount; i++)
            {
                UnityEngine.Object.Destroy(list_ownSkillCard[i].transform.gameObject);
            }
            list_ownSkillCard.RemoveRange(ownCount, dataCount - ownCount);
        }

        // Skill cards follow the same full rule: a MaxCount reached in map_selectCard, or
        // membership in holdList.
        for (int i = 0; i < list_ownSkillCard.Count; i++)
        {
            list_ownSkillCard[i].UpdateInfo(list[i]);

            if ((map_selectCard.ContainsKey(list_ownSkillCard[i].CardModelId) && map_selectCard[list_ownSkillCard[i].CardModelId] >= list[i].FixedData.MaxCount) || holdList.Contains(list_ownSkillCard[i].CardModelId))
            {
                list_ownSkillCard[i].FullCard();
            }
            else
            {
                list_ownSkillCard[i].CanLineupCard();
            }
        }
    }

    private void Sort()
    {
        // The troop section is pinned at y 240 for the line and y 150 for the grid. The skill
        // section is then placed below the troop rows.
        trans_troopLine.localPosition = new Vector3(trans_troopLine.localPosition.x, 240, trans_troopLine.localPosition.z);
        trans_troopParent.localPosition = new Vector3(trans_troopParent.localPosition.x, 150, trans_troopParent.localPosition.z);

        // Ceiling division into rows of six: 14 troop cards give 2 + 1 = 3 rows, and exactly 12
        // cards give 2 rows.
        int tmp = (list_ownTroopCard.Count / 6) + ((list_ownTroopCard.Count % 6) > 0 ? 1 : 0);
        // With 3 rows and a cellHeight of 130, _y = 150 − 2·130 − 90 = −200. With no troop cards,
        // tmp is 0, which gives 150 + cellHeight − 90.
        float _y = trans_troopParent.localPosition.y - (tmp - 1) * grid_troopParent.cellHeight - 90;

        trans_skillLine.localPosition = new Vector3(trans_skillLine.localPosition.x, _y, trans_skillLine.localPosition.z);
        // The skill grid sits 90 units below its own line, the same gap as between the troop line
        // and the troop grid.
        trans_skillParent.localPosition = new Vector3(trans_skillParent.localPosition.x, trans_skillLine.localPosition.y - 90, trans_skillParent.localPosition.z);

        grid_troopParent.Reposition();
        grid_skillParent.Reposition();
    }

    private Transform trans_collider;
    private void DragCard(object index0, object index1)
    {
        // The collider is looked up once by its path and cached, then deactivated whenever a drag
        // ends.
        if (trans_collider == null)
        {
            trans_collider = base.transform.Find("Bottom/LineupList/Collider");
        }
        NGUITools.SetActive(trans_collider.gameObject, false);

        // A target index of −1 means the slot was dragged out of the lineup, so its card is
        // removed just as a slot click would remove it.
        if (((int)index1).Equals(-1))
        {
            CityWarLineupCard lineupCard = list_lineupCard[(int)index0];
            DeleteCardFromLineup(lineupCard.CardModelId, (int)index0);
        }
        else
        {
            if (((int)index0).Equals((int)index1)) return;

            //判断状态
            CityWarLineupCard srcCard = list_lineupCard[(int)index0];

            // Only the target slot's State() chooses the action: 0 rejects the drop, 2 swaps the
            // two cards, and 1 moves the card toward the empty slot.
            CityWarLineupCard dstCard = list_lineupCard[(int)index1];
            //空位
            if (dstCard.State() == 0) return;
            //已选择卡牌互换
            if (dstCard.State() == 2)
            {
                // Swap: the source model id is saved before the source slot is overwritten with
                // the target's card, and then that saved id fills the target slot.
                int tmpCardId = srcCard.CardModelId;
                srcCard.UpdateInfo(GlobalData.PlayerVo.GetCardVoByModelId(dstCard.CardModelId));
                srcCard.ShowChange();
                dstCard.UpdateInfo(GlobalData.PlayerVo.GetCardVoByModelId(tmpCardId));
                dstCard.ShowChange();
            }
            //空卡牌替换
            else if (dstCard.State() == 1)
            {
                // Example with [A,B,C,empty] and A dragged onto slot 3: at i=0 slot 0 takes B, at
                // i=1 slot 1 takes C, and at i=2 slot 3 is empty, so slot 2 takes A and the loop
                // stops. The result [B,C,A,empty] stays packed from the left.
                int tmpCardId = srcCard.CardModelId;
                for (int i = (int)index0; i < (int)index1; i++)
                {
                    CityWarLineupCard tmpCard0 = list_lineupCard[i];
                    CityWarLineupCard tmpCard1 = list_lineupCard[i + 1];

                    if (tmpCard1 != null && tmpCard1.State() == 2)
                    {
                        tmpCard0.UpdateInfo(GlobalData.PlayerVo.GetCardVoByModelId(tmpCard1.CardModelId));
                    }
                    else if (tmpCard1 != null && tmpCard1.State() == 1)
                    {
                        tmpCard0.UpdateInfo(GlobalData.PlayerVo.GetCardVoByModelId(tmpCardId));
                        tmpCard0.ShowChange();
                        break;
                    }
                }
            }
        }
    }

    private void GC_SET_HOLD_STRATEGOS()
    {
    }
    //更换统帅
    private void ChangeStrategos()
    {
        //没有开启状态则不响应此事件
        if (!gameObject.activeInHierarchy) return;

        // The new strategos is read from the selected item of the lineup strategos list and
        // becomes the shared current id.
        GlobalData.CitySystemVo.CurrentCityDefendStrategosId = BattleLineupStrategosItemControl.SelectedItem.Strategosvo.StrategosId;
        UpdateStrategos(GlobalData.CitySystemVo.CurrentCityDefendStrategosId);
        // The lineup is emptied because the new strategos may allow a different number of slots.
        ClearLineup();
    }

    private void ClearLineup()
    {
        // The grid count is read again for the current strategos, since ChangeStrategos may have
        // just changed it.
        StrategosItemVO nowStrategosVo = GlobalData.Strategosvo.GetStrategosById(GlobalData.CitySystemVo.CurrentCityDefendStrategosId);
        Strategos_levelData unmberData = GlobalData.Strategosvo.GetDataByLevel(nowStrategosVo.Level, nowStrategosVo.StrategosId);

        for (int i = 0; i < list_lineupCard.Count; i++)
        {
            // Filled slots play their cancel effect before being reset. i > grid − 1 is the same
            // test as i >= grid in UpdateLineupCard.
            if (list_lineupCard[i].State() == 2)
            {
                list_lineupCard[i].ShowCancel();
            }
            //默认加了12个，只将实际显示个数以外的换掉
            list_lineupCard[i].UpdateInfo(i > (unmberData.grid - 1));
        }

        // Clearing only resets the panel locally; nothing is sent to the server until Commit.
        map_selectCard.Clear();
        // With every count cleared, the only cards that stay full are the ones in holdList.
        for (int i = 0; i < list_ownTroopCard.Count; i++)
        {
            if (holdList.Contains(list_ownTroopCard[i].CardModelId))
            {
                list_ownTroopCard[i].FullCard();
            }
            else
            {
                list_ownTroopCard[i].CanLineupCard();
            }
        }

        for (int i = 0; i < list_ownSkillCard.Count; i++)
        {
            if (holdList.Contains(list_ownSkillCard[i].CardModelId))
            {
                list_ownSkillCard[i].FullCard();
            }
            else
            {
                list_ownSkillCard[i].CanLineupCard();
            }
        }
    }
    /// <summary>
    /// 选择卡牌
    /// </summary>
    /// <param name="cardModelId"></param>
    /// <param name="srcCard"></param>
    private void SelectCard(object cardModelId, object srcCard)
    {
        //防止快速点击带来的BUG
        if (adding) return;
        // The flag is cleared in the tween's finish callback, or right away if CheckAddCard
        // refuses the card.
        adding = true;
        //是否可以加卡
        bool addCard = CheckAddCard((int)cardModelId);

        if (addCard)
        {
            // The target is the first slot whose State() is 1. CheckAddCard has already made sure
            // that fewer than grid slots are filled.
            int tmpIndex = 0;
            for (int i = 0; i < list_lineupCard.Count; i++)
            {
                //取第一个空的布阵卡
                if (list_lineupCard[i].State() == 1)
                {
                    break;
                }
                else
                {
                    tmpIndex = i + 1;
                }
            }

            // The slot's position is read before the clone is parented, and it is the local
            // position the tween flies to.
            Vector3 _tmpPos = list_lineupCard[tmpIndex].transform.localPosition;

            // The clone flies instead of the source item, so the owned grid keeps its layout
            // during the animation.
            GameObject tmpGo = UnityEngine.Object.Instantiate((srcCard as Transform).gameObject) as GameObject;

            // The clone's collider and drag-scroll are turned off so it cannot be clicked and
            // cannot drag the card scroll view while it moves.
            BoxCollider tmpBoxCollider = tmpGo.GetComponent<BoxCollider>();
            if (tmpBoxCollider != null)
            {
                tmpBoxCollider.enabled = false;
            }

            UIDragScrollView tmpDragScrollView = tmpGo.GetComponent<UIDragScrollView>();
            if (tmpDragScrollView != null)
            {
                tmpDragScrollView.enabled = false;
            }


            Vector3 mousePos = UICamera.lastTouchPosition;

            tmpGo.transform.parent = grid_lineupItemParent.transform;

            // The start position converts the last touch position into the lineup grid's local
            // space: it divides by ScreenScale, then offsets by the grid's local position and by
            // 1.5 cell widths and half a cell height.
            tmpGo.transform.localPosition = new Vector3(mousePos.x / Util.Instance.ScreenScale().x + trans_lineupItemParent.localPosition.x - grid_lineupItemParent.cellWidth * 1.5f,
                mousePos.y / Util.Instance.ScreenScale().y - trans_lineupItemParent.localPosition.y + grid_lineupItemParent.cellHeight / 2, 0);
            tmpGo.transform.localScale = Vector3.one;

            // The clone is switched off and on again after being re-parented and rescaled.
            NGUITools.SetActive(tmpGo, false);
            NGUITools.SetActive(tmpGo, true);

            TweenPosition tp = tmpGo.AddComponent<TweenPosition>();
            tp.enabled = false;
            tp.from = tmpGo.transform.localPosition;
            tp.to = _tmpPos;
            tp.duration = 0.2f;
            // The count and slot are updated only when the flight ends; that is why adding must
            // block other selections until this callback runs.
            tp.SetOnFinished(() =>
            {
                AddCardToLineup((int)cardModelId);
          
                list_lineupCard[tmpIndex].ShowEffect();

                UnityEngine.Object.Destroy(tmpGo);

                adding = false;
            }
            );
            tp.ResetToBeginning();
            tp.PlayForward();

            // The source transform is searched for in both owned lists so the selection effect
            // plays on the matching item; if neither list matches, no effect plays.
            CityWarOwnCard t = null;
            for (int i = 0; i < list_ownSkillCard.Count; i++)
            {
                if ((srcCard as Transform).Equals(list_ownSkillCard[i].transform))
                {
                    t = list_ownSkillCard[i] as CityWarOwnCard;
                }
            }
            for (int i = 0; i < list_ownTroopCard.Count; i++)
            {
                if ((srcCard as Transform).Equals(list_ownTroopCard[i].transform))
                {
                    t = list_ownTroopCard[i] as CityWarOwnCard;
                }
            }

            if (t != null)
            {
                t.ShowEffect(); 
            }
        }
        else
        {
            adding = false;
        }
    }
    /// <summary>
    /// 是否可以选择卡牌
    /// </summary>
    /// <param name="cardModelId"></param>
    /// <returns></returns>
    private bool CheckAddCard(int cardModelId)
    {

        //判断该卡牌是被占领的
        if (holdList.Contains(cardModelId))
        {
            // Cards in holdList are refused before any count check, whatever the lineup holds.
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("citywar_yjzszqtcs"));
            return false;
        }

        StrategosItemVO nowStrategosVo = GlobalData.Strategosvo.GetStrategosById(GlobalData.CitySystemVo.CurrentCityDefendStrategosId);
        Strategos_levelData unmberData = GlobalData.Strategosvo.GetDataByLevel(nowStrategosVo.Level, nowStrategosVo.StrategosId);

        // The total number of filled slots is the sum of the per-card counts. With grid 8 and
        // counts {A:2, B:6}, 8 ≥ 8, so the lineup is full.
        int count = map_selectCard.Values.Sum();
        //出战人数已满
        if (count >= unmberData.grid)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_CityWarLineup_0"));
            return false;
        }
        //带兵上限达到
        if (map_selectCard.ContainsKey(cardModelId))
        {
            CardVO o = GlobalData.PlayerVo.GetCardVoByModelId(cardModelId);
            // With MaxCount 2 and a card already placed twice, 2 < 2 is false. The error tooltip
            // then shows the max count between two localized strings.
            bool canAdd = (map_selectCard[cardModelId] < o.FixedData.MaxCount);
            if (!canAdd)
            {
                CardVO cardVo = GlobalData.PlayerVo.GetCardVoByModelId(cardModelId);
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_CityWarLineup_1") + cardVo.FixedData.MaxCount + LS.Str("file_cs_CityWarLineup_2"));
            }
            return canAdd;
        }

        return true;
    }

    private void AddCardToLineup(int cardModelId)
    {
        //此时已经确定要添加，故即刻更新已添加信息
        if (!map_selectCard.ContainsKey(cardModelId))
        {
            // The count is raised before the slot is chosen, so the full check below already
            // includes this card.
            map_selectCard.Add(cardModelId, 1);
        }
        else
        {
            map_selectCard[cardModelId]++;
        }

        //取第一个空的布阵卡填入目标布阵卡
        int tmpIndex = 0;
        // This method finds the first slot whose CardModelId is 0, while SelectCard aims its tween
        // at the first slot whose State() is 1.
        for (int i = 0; i < list_lineupCard.Count; i++)
        {
            if (list_lineupCard[i].CardModelId == 0)
            {
                break;
            }
            else
            {
                tmpIndex = i + 1;
            }
        }

        CardVO tmpCard = GlobalData.PlayerVo.GetCardVoByModelId(cardModelId);
        list_lineupCard[tmpIndex].UpdateInfo(tmpCard);

        //判定对应首脑卡牌是否不可点
        if (map_selectCard[cardModelId] >= tmpCard.FixedData.MaxCount)
        {
            // Both lists are searched because the model id may belong to either a troop card or a
            // skill card; only the first match is marked full.
            List<CityWarCard> list = list_ownTroopCard.Where(v0 => v0.CardModelId.Equals(cardModelId)).ToList();
            if (list.Count > 0)
            {
                list[0].FullCard();
            }
            List<CityWarCard> list1 = list_ownSkillCard.Where(v0 => v0.CardModelId.Equals(cardModelId)).ToList();
            if (list1.Count > 0)
            {
                list1[0].FullCard();
            }
        }
    }

    private void DeleteCardFromLineup(object cardModelId, object index)
    {
        // Model id 0 stands for an empty slot, so there is nothing to remove.
        if ((int)cardModelId == 0) return;

        StrategosItemVO nowStrategosVo = GlobalData.Strategosvo.GetStrategosById(GlobalData.CitySystemVo.CurrentCityDefendStrategosId);
        Strategos_levelData unmberData = GlobalData.Strategosvo.GetDataByLevel(nowStrategosVo.Level, nowStrategosVo.StrategosId);


        // The count falls by one and the key is dropped at zero, which keeps the Values.Sum in
        // CheckAddCard equal to the number of filled slots.
        map_selectCard[(int)cardModelId]--;
        if (map_selectCard[(int)cardModelId] < 1)
        {
            map_selectCard.Remove((int)cardModelId);
        }
        // Cards after the removed slot shift left up to the grid limit. With grid 5 and slots
        // [A,B,C,D,E], deleting index 1 gives [A,C,D,E,empty]. A slot whose next card's lookup
        // returns null becomes empty.
        for (int i = (int)index; i < unmberData.grid; i++)
        {
            if (i + 1 < unmberData.grid)
            {
                CardVO tmp = GlobalData.PlayerVo.GetCardVoByModelId(list_lineupCard[i + 1].CardModelId);
                if (tmp != null)
                {
                    list_lineupCard[i].UpdateInfo(tmp);
                }
                else
                {
                    list_lineupCard[i].UpdateInfo(false);
                }
            }
            else
            {
                list_lineupCard[i].UpdateInfo(false);
            }
        }

        //判定对应首脑卡牌是否可点
        CardVO cardVo = GlobalData.PlayerVo.GetCardVoByModelId((int)cardModelId);
        // The owned card becomes selectable again once its count drops below MaxCount, unless
        // other checks keep it blocked.
        if (!map_selectCard.ContainsKey((int)cardModelId) || map_selectCard[(int)cardModelId] < cardVo.FixedData.MaxCount)
        {
            List<CityWarCard> list = list_ownTroopCard.Where(v0 => v0.CardModelId.Equals((int)cardModelId)).ToList();
            if (list.Count > 0)
            {
                list[0].CanLineupCard();
            }
            List<CityWarCard> list1 = list_ownSkillCard.Where(v0 => v0.CardModelId.Equals((int)cardModelId)).ToList();
            if (list1.Count > 0)
            {
                list1[0].CanLineupCard();
            }
        }
    }

    private void OnClickCommit(GameObject go)
    {
        List<int> cards = new List<int>();
        // Slots are read in order and reading stops at the first empty slot. Adding, dragging and
        // deleting all keep the filled slots packed from slot 0.
        for (int i = 0; i < list_lineupCard.Count; i++)
        {
            int modelId = list_lineupCard[i].CardModelId;
            if (modelId != 0)
            {
                cards.Add(modelId);
            }
            else
            {
                break;
            }
        }

        // Sends the city, the current strategos and the ordered model ids, then closes without
        // waiting for a reply.
        CitySystemDataModel.Instance.CG_SET_HOLD_STRATEGOS(cityId, GlobalData.CitySystemVo.CurrentCityDefendStrategosId, cards);
        this.Close();
    }
    private void OnClickClear(GameObject go)
    {
        ClearLineup();
    }

    /// <summary>
    /// Removes exactly the six listeners that Initialize added, with the same event names and
    /// handlers.
    /// </summary>
    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(BattleLineupEvent.LineupStrategosChange.ToString(), ChangeStrategos);
        Messenger.RemoveListener(CityWarEvent.CW_SELCET_CARD.ToString(), SelectCard);
        Messenger.RemoveListener(CityWarEvent.CW_DELETE_LINEUP_CARD.ToString(), DeleteCardFromLineup);
        Messenger.RemoveListener(CityWarEvent.CW_HOLD_STRATEGOS_SET.ToString(), GC_SET_HOLD_STRATEGOS);
        Messenger.RemoveListener(CityWarEvent.CW_DRAG_CARD_IN_LINEUP.ToString(), DragCard);
        Messenger.RemoveListener<C3036_GC_GET_HOLD_STRATEGOS>(CityWarEvent.CW_HOLD_STRATEGOS_GET.ToString(), Show);
    }


    /// <summary>
    /// Stays null until the first Show. SortTroop, SortSkill, ClearLineup and CheckAddCard all call
    /// Contains on it.
    /// </summary>
    private List<int> holdList;
    private float lastTime;
    /// <summary>
    /// Threshold in seconds of realtimeSinceStartup: a press held longer than this opens the
    /// preview, and a shorter press counts as a tap.
    /// </summary>
    private float longClickDuration = 0.25f;
}
