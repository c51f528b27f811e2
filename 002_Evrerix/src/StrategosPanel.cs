/*
 * Drives the strategos window: a list of strategos entries and, for the selected one, its 3D
 * model, five star sprites, level, name, power, skill holes, equipment grid, three attribute rows
 * and an item-count progress line. Button clicks either send a request through StrategosDataModel
 * or open a child window through WindowStack. Server replies come back as Messenger events whose
 * handlers refresh the view. InitCurrentStrategos is the shared refresh path, and it also copies
 * the selection into GlobalData.Strategosvo.CurrentStrategos. The currentStrategos field is the
 * state every handler reads, so the handlers assume an entry has already been selected. Each
 * listener added in Initialize is removed in Dispose, together with the three asset references and
 * the window model.
 */
using UnityEngine;
using System.Collections.Generic;
using Data.PLAYER;
using DataModel;
using Jallavan.Core;
using DG.Tweening;
using System;
using System.Linq;
using Civil.Data.Strategos;
using strategosdotdata;
using Civil.Data;
using Skills;

/// <summary>
/// 军师界面
/// </summary>
public class StrategosPanel : JallavanDialogBase
{
    private UILabel strategosNameLabel;
    private UILabel strategosPowerLabel;
    /// <summary>
    /// This and the following skill_ labels belong to the skill tip popup; GetSkillTipUI finds them
    /// and ShowSkillTip fills them.
    /// </summary>
    private UILabel skill_info_label;
    private UILabel skill_name_label;
    private UILabel skill_level_label;
    private UILabel skill_type_label;
    private UILabel skill_tips_label;
    private UILabel skill_cost_label;
    private UILabel skill_condition_label;
    private UILabel label_consume;
    private UILabel skill_label_status;
    private UILabel label_lv;
    private UILabel labelBtn;
    private UILabel strategos_progress_label;
    /// <summary>
    /// These three prefabs come from the assets loaded in Initialize and serve as item templates
    /// for the skill list, the equipment grid and the strategos list.
    /// </summary>
    private GameObject StrategosSkillItem;
    private GameObject StrategosCardItem;
    private GameObject StrategosItem;
    /// <summary>
    /// Three attribute rows found as item0..item2; UpdateAttrs passes each row a 1-based index.
    /// </summary>
    private List<StrategosAttrItem> items = new List<StrategosAttrItem>();
    /// <summary>
    /// Each asset gets AddRef on load and ReleaseRef in Dispose, which then nulls the field so a
    /// second Dispose does not release it twice.
    /// </summary>
    private Asset itemAsset;
    private Asset skillItemAsset;
    private Asset cardItemAsset;
    private GameObject button_back;
    private GameObject skill_tip_container;
    private GameObject suitBtn;
    private GameObject container_general;
    private UISprite[] stars;
    private UIButton updateBtn;
    private UIButton strengthenBtn;
    private UITexture texture_general;
    private CustomList strategosSkillList;
    private CustomList strategosList;
    private CustomGrid strategosEquipList;
    /// <summary>
    /// Null until the first selection is made in InitStrategosList; InitCurrentStrategos is the
    /// only place that sets it.
    /// </summary>
    private Civil.Data.Strategos.StrategosItemVO currentStrategos;
    public Civil.Data.Strategos.StrategosItemVO CurrentStrategos
    {
        get { return currentStrategos; }
    }
    private TweenScale tweenScale;
    /// <summary>
    /// Reused buffer of the current entry's non-null equipment, cleared on every UpdateEquips call.
    /// </summary>
    private List<object> dataList = new List<object>();
    /// <summary>
    /// Holds the skill index of the last upgrade request sent by UpgradeSkill.
    /// </summary>
    private int current_skill_index;
    /// <summary>
    /// Last power (Sword) value seen by GC_UPDATE_STRATEGOS; it starts at 0, so the first update
    /// records the value without playing the scale tween.
    /// </summary>
    private int currentPower;
    /// <summary>
    /// Model id currently shown; initStrategosModel returns early when asked for the same id. It
    /// starts at 0.
    /// </summary>
    private int currentStrategosModelId;
    private StrategosWindowModel generalTexture;
    /// <summary>
    /// When true, InitStrategosList selects the first list item even if an entry is already
    /// selected, then clears the flag.
    /// </summary>
    private bool isShowFirst;
    private GameObject button_addLevel;
    /// <summary>
    /// Resets the friend flag so the panel shows the player's own data. If the strategos data is
    /// already initialized, the list is built now; otherwise CG_STRATEGOS is sent, and the ALL_INFO
    /// event, which is wired to InitStrategosList, builds the list later.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        GlobalData.Strategosvo.IsFriend = false;
        if (GlobalData.Strategosvo.IsInit)
        {
            InitStrategosList();
        }
        else
        {
            StrategosDataModel.Instance.CG_STRATEGOS();
        }
    }

    /// <summary>
    /// Looks up widgets by name, loads the three item prefabs, creates the render-to-texture model
    /// and registers click and Messenger handlers.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();
        button_back = Find("Button_Back") as GameObject;
        strategosNameLabel = Find("Name_Label") as UILabel;
        label_lv = Find("Name_Label_Lv") as UILabel;
        strategosPowerLabel = Find("LabelPower") as UILabel;
        // Scale tween on the power label, replayed by GC_UPDATE_STRATEGOS when power rises.
        tweenScale = strategosPowerLabel.gameObject.GetComponent<TweenScale>();

        // The sprite named Star_(i+1) is stored at index i, so Star_1 sits at index 0 and
        // UpdateStar indexes from 0 to 4.
        stars = new UISprite[5];
        for (int i = 0; i < 5; i++)
        {
            stars[i] = Find("Star_" + (i + 1)) as UISprite;
        }
        updateBtn = Find("UpdateButton") as UIButton;
        strengthenBtn = Find("StrengthenButton") as UIButton;
        labelBtn = Find("StrengthenButton_Label") as UILabel;
        strategos_progress_label = Find("ContainerUp_Label") as UILabel;
        button_addLevel = Find("Button_AddLevel") as GameObject;
        container_general = Find("Texture_General") as GameObject;
        texture_general = Find("Container_General") as UITexture;
        strategosSkillList = Find("StrategosSkillList") as CustomList;
        strategosEquipList = Find("EquipGrid") as CustomGrid;
        strategosList = Find("StrategosList") as CustomList;
        suitBtn = Find("SuitButton") as GameObject;
        suitBtn.gameObject.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
            // AddMissingComponent reuses a StrategosAttrItem that is already present instead of
            // adding a second one.
            StrategosAttrItem item = (Find("item" + i) as GameObject).AddMissingComponent<StrategosAttrItem>();
            items.Add(item);
        }

        itemAsset = SingletonMono<AssetLoader>.Instance.SyncLoad("UI/Strategos/StrategosItem");
        itemAsset.AddRef();
        StrategosItem = itemAsset.mainObject as GameObject;

        // The model renders into texture_general at 512x512; initStrategosModel later calls
        // SetTextureSize(400).
        generalTexture = WindowModelManager.GetInstance().AddModel<StrategosWindowModel>(texture_general, 512, 512, 2);

        GetSkillTipUI();
        initStaticLabel();

        skillItemAsset = SingletonMono<AssetLoader>.Instance.SyncLoad("UI/Strategos/StrategosSkillItem");
        skillItemAsset.AddRef();
        StrategosSkillItem = skillItemAsset.mainObject as GameObject;

        cardItemAsset = SingletonMono<AssetLoader>.Instance.SyncLoad("UI/Strategos/StrategosEquipItem");
        cardItemAsset.AddRef();
        StrategosCardItem = cardItemAsset.mainObject as GameObject;

        // The back and suit buttons use +=, which keeps existing handlers; the other buttons use
        // =, which replaces any handler already on the listener.
        UIEventListener.Get(button_back).onClick += OnHide;
        UIEventListener.Get(suitBtn).onClick += OnSuitClick;
        // Clicking the model area and clicking Button_AddLevel both go to levUpClick.
        UIEventListener.Get(container_general).onClick = levUpClick;
        UIEventListener.Get(updateBtn.gameObject).onClick = OnStarUpdate;
        UIEventListener.Get(strengthenBtn.gameObject).onClick = OnShowStrengthenView;
        UIEventListener.Get(button_addLevel).onClick = levUpClick;

        // Every listener registered here has a matching RemoveListener in Dispose; a new listener
        // needs its removal added there as well.
        Messenger.AddListener<byte>((StrategosModuleEvent.UPDATE_EMBATTLE_EQUIP).ToString(), UpdateStrategosEquip);
        Messenger.AddListener<int>((StrategosModuleEvent.UPDATE_STRATEGOS).ToString(), GC_UPDATE_STRATEGOS);
        Messenger.AddListener<int>((StrategosModuleEvent.ADD_STRATEGOS).ToString(), GC_ADD_STRATEGOS);
        Messenger.AddListener((StrategosModuleEvent.STRATEGOS_MAIN).ToString(), GC_STRATEGOS_MAIN);
        Messenger.AddListener((StrategosModuleEvent.ALL_INFO).ToString(), InitStrategosList);
        Messenger.AddListener((StrategosModuleEvent.SELECTED_STRATEGOS).ToString(), OnSelectedStrategos);
        Messenger.AddListener((StrategosModuleEvent.SHOW_SKILL_TIP).ToString(), ShowSkillTip);
        Messenger.AddListener((StrategosModuleEvent.HIDE_SKILL_TIP).ToString(), HideSkillTip);
        Messenger.AddListener((StrategosModuleEvent.UPGRADE_SKILL).ToString(), UpgradeSkill);
        Messenger.AddListener((StrategosModuleEvent.ADD_STRATEGOS_EMBATTLE).ToString(), GC_EMBATTLE_UPDATE);
        Messenger.AddListener((StrategosModuleEvent.ADD_STAR).ToString(), GC_ADD_STAR);
        Messenger.AddListener((BagEvent.VALUE_CHANGED).ToString(), UpdateStrategosNumber);
        Messenger.AddListener<byte>("StratogesEquipList", onShowEquipList);
        Messenger.AddListener("ClickSkill", onClickSkill);
        Messenger.AddListener<byte>("StrategosEquip_OutPut", OnEquipOutPut);

    }

    /// <summary>
    /// One button with two roles. For an owned entry it opens the strengthen panel, but only if
    /// that function is open, and passes the id of the list's selected item. For an unowned entry
    /// it sends CG_COMPOUND when IsStrategosItemNeed approves; otherwise it opens the source panel
    /// with a have/need string such as "3/10".
    /// </summary>
    private void OnShowStrengthenView(GameObject go)
    {
        if (CurrentStrategos.HasNow)
        {
            if (!GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.STRATEGOS_EQUIP_STRENGTHEN))
            {
                ApplicationGlobal.tooltip.TooltipErrorMessage(GlobalData.FunctionOpenVO.NotOpenTips(EFunctions.STRATEGOS_EQUIP_STRENGTHEN));
                return;
            }
            StrategosStrengthenPanel panel = WindowStack.Instance.OpenWindow(WindowResId.StrategosStrengthenPanel, this, false) as StrategosStrengthenPanel;
            panel.ShowPanel(StrategosItemControl.SelectedItem.Strategosvo.StrategosId);
        }
        else
        {
            bool isneed = GlobalData.Strategosvo.IsStrategosItemNeed(CurrentStrategos);
            if (isneed)
            {
                StrategosDataModel.Instance.CG_COMPOUND(CurrentStrategos.StrategosId);
            }
            else
            {
                AudioManager.Play(AudioEnum.Audio_Tips_Window);
                int itemNum = GlobalData.ItemDataMng.GetItemNumByModelId(CurrentStrategos.StrategosItemId);
                string str = itemNum + "/" + CurrentStrategos.StrategosItemNeedNum;
                OutputGotoPanel panel = WindowStack.Instance.OpenWindow(WindowResId.OutputGotoPanel, this, false) as OutputGotoPanel;
                panel.ShowPanel(CurrentStrategos.StrategosItemId, str);
            }
        }

    }

    /// <summary>
    /// Sets the fixed localized captions once, at initialization.
    /// </summary>
    private void initStaticLabel()
    {
        (Find("Label_Title") as UILabel).text = LS.Str("strategos_title");
        (Find("Container_Label1") as UILabel).text = LS.Str("strategos_sxing");
        (Find("Container_Label2") as UILabel).text = LS.Str("strategos_jn");
        (Find("item1_Label_Tip") as UILabel).text = LS.Str("strategos_jtfy");
        (Find("item0_Label_Tip") as UILabel).text = LS.Str("strategos_jtgj");
        (Find("UpdateButton_Label") as UILabel).text = LS.Str("strategos_sx");
        (Find("StrengthenButton_Label") as UILabel).text = LS.Str("strategos_zbqh");
        (Find("Label_PowerName") as UILabel).text = LS.StrWithCharp("battlelineup_socre");
    }

    /// <summary>
    /// Finds the skill tip widgets, hides the tip container until ShowSkillTip is called, and sets
    /// the tip's fixed captions.
    /// </summary>
    private void GetSkillTipUI()
    {
        skill_tip_container = Find("StrategosSkillTip") as GameObject;
        NGUITools.SetActive(skill_tip_container, false);
        skill_label_status = Find("Sprite_Status") as UILabel;
        skill_info_label = Find("InfoLabel") as UILabel;
        skill_name_label = Find("NameLabel") as UILabel;
        skill_level_label = Find("LevelLabel") as UILabel;
        skill_type_label = Find("TypeLabel") as UILabel;
        skill_tips_label = Find("Label_Tips") as UILabel;
        skill_cost_label = Find("Label_Cost") as UILabel;
        skill_condition_label = Find("Label_Condition") as UILabel;
        (Find("TypeLabelName") as UILabel).text = LS.Str("strategos_skill_type");
        label_consume = Find("Label_CostName") as UILabel;
        label_consume.text = LS.Str("strategos_skill_consume");
        skill_label_status.text = LS.Str("Jiangjunfu_jinengtishi");
    }

    /// <summary>
    /// Releases the asset references, unregisters every Messenger listener and removes the window
    /// model.
    /// </summary>
    protected override void Dispose()
    {
        base.Dispose();
        if (itemAsset != null)
        {
            itemAsset.ReleaseRef();
            itemAsset = null;
        }
        if (skillItemAsset != null)
        {
            skillItemAsset.ReleaseRef();
            skillItemAsset = null;
        }
        if (cardItemAsset != null)
        {
            cardItemAsset.ReleaseRef();
            cardItemAsset = null;
        }
        Messenger.RemoveListener<int>((StrategosModuleEvent.UPDATE_STRATEGOS).ToString(), GC_UPDATE_STRATEGOS);
        Messenger.RemoveListener<int>((StrategosModuleEvent.ADD_STRATEGOS).ToString(), GC_ADD_STRATEGOS);
        Messenger.RemoveListener((StrategosModuleEvent.STRATEGOS_MAIN).ToString(), GC_STRATEGOS_MAIN);
        Messenger.RemoveListener((StrategosModuleEvent.ALL_INFO).ToString(), InitStrategosList);
        Messenger.RemoveListener((StrategosModuleEvent.SELECTED_STRATEGOS).ToString(), OnSelectedStrategos);
        Messenger.RemoveListener((StrategosModuleEvent.SHOW_SKILL_TIP).ToString(), ShowSkillTip);
        Messenger.RemoveListener((StrategosModuleEvent.HIDE_SKILL_TIP).ToString(), HideSkillTip);
        Messenger.RemoveListener((StrategosModuleEvent.UPGRADE_SKILL).ToString(), UpgradeSkill);
        Messenger.RemoveListener((StrategosModuleEvent.ADD_STRATEGOS_EMBATTLE).ToString(), GC_EMBATTLE_UPDATE);
        Messenger.RemoveListener((StrategosModuleEvent.ADD_STAR).ToString(), GC_ADD_STAR);
        Messenger.RemoveListener((BagEvent.VALUE_CHANGED).ToString(), UpdateStrategosNumber);
        Messenger.RemoveListener<byte>((StrategosModuleEvent.UPDATE_EMBATTLE_EQUIP).ToString(), UpdateStrategosEquip);
        Messenger.RemoveListener<byte>("StratogesEquipList", onShowEquipList);
        Messenger.RemoveListener("ClickSkill", onClickSkill);
        Messenger.RemoveListener<byte>("StrategosEquip_OutPut", OnEquipOutPut);

        WindowModelManager.GetInstance().RemoveModel(generalTexture);
    }

    private void UpdateStrategosEquip(byte pos)
    {
        UpdateEquips();
    }
    /// <summary>
    /// Plays the recruit effect on the model texture for 2 seconds, then goes through the normal
    /// update path for that id.
    /// </summary>
    private void GC_ADD_STRATEGOS(int strategosid)
    {
        SingletonMono<GameBehaviourUtils>.Instance.PlayEffect("Effects/YT_pre/Effect_UIJFzhaomu00", texture_general.transform, 2f, null);
        GC_UPDATE_STRATEGOS(strategosid);
    }

    /// <summary>
    /// Compares the owned count of the entry's item with the needed count. Below the need, it uses
    /// the first color tag and disables both buttons; otherwise it enables them and uses the second
    /// tag. For example, 7 owned and 10 needed disables the buttons and shows "[f2100a]7[-]/10". It
    /// runs on every bag change and at the end of InitCurrentStrategos.
    /// </summary>
    private void UpdateStrategosNumber()
    {
        int num = GlobalData.ItemDataMng.GetItemNumByModelId(CurrentStrategos.StrategosItemId); 
        string colorStr;
        if (num < CurrentStrategos.StrategosItemNeedNum)
        {
            colorStr = "[f2100a]";
            updateBtn.enabled = false;
            strengthenBtn.enabled = false;
        }
        else
        {
            updateBtn.enabled = true;
            strengthenBtn.enabled = true;
            colorStr = "[47d44a]";
        }
        strategos_progress_label.text = colorStr + num + "[-]/" + CurrentStrategos.StrategosItemNeedNum;
    }

    /// <summary>
    /// Ignored while the panel is hidden. It reloads the list's selected entry with a model
    /// refresh, then plays the star-up effects. The second effect is placed on stars[StrategosStar
    /// - 1], so a star value of 3 uses the third sprite, and the star value has to be 1 to 5.
    /// </summary>
    private void GC_ADD_STAR()
    {
        if (!gameObject.activeInHierarchy) return;
        StrategosItemVO vo = StrategosItemControl.SelectedItem.Strategosvo;
        if (vo == null) return;
        InitCurrentStrategos(vo, true);

        SingletonMono<GameBehaviourUtils>.Instance.PlayEffect("Effects/YT_pre/Effect_UIJFshengxing00", transform, 2f, null);
        SingletonMono<GameBehaviourUtils>.Instance.PlayEffect("Effects/YT_pre/Effect_UIJFshengxing01", stars[CurrentStrategos.StrategosStar - 1].transform, 2f, null);
    }
    private void GC_EMBATTLE_UPDATE()
    {
        UpdateAttrs();
    }

    /// <summary>
    /// Opens the suit window first, then broadcasts strategosSuit.
    /// </summary>
    private void OnSuitClick(GameObject go)
    {
        WindowStack.Instance.OpenWindow(WindowResId.StrategosEquipSuitPanel, this, false);
        Messenger.Broadcast("strategosSuit");
    }

    private void HideSkillTip()
    {
        skill_tip_container.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills the tip for one skill hole in three cases. A closed hole shows the star level it opens
    /// at. An open hole whose next level needs no more than the current star shows that level's
    /// condition text and the current tips. Otherwise, below 5 stars, it shows the next level's
    /// tips with current star + 1 as the condition, for example 2 stars shows 3. At 5 stars with an
    /// unmet need, tip and condition stay empty.
    /// </summary>
    private void ShowSkillTip(object hole, object tfTransform)
    {
        StrategosSkillHoleVO h = hole as StrategosSkillHoleVO;
        if (h == null) return;
        NGUITools.SetActive(skill_tip_container, true);
        skill_name_label.text = h.SkillLevelData.name;
        skill_info_label.text = h.SkillLevelData.info;
        skill_cost_label.text = "" + h.SkillLevelData.consume;
        skill_label_status.gameObject.SetActive(!h.IsOpen);

        // The level text is shown only for open holes; the status label is shown only for closed
        // ones.
        skill_level_label.text = h.IsOpen ? h.SkillLevel + LS.Str("tongyidengjixianshi_1") : "";
        skill_type_label.text = h.IsActive ? LS.Str("file_cs_StrategosModuleControl_0") : LS.Str("file_cs_StrategosModuleControl_1");
        string tip = "";
        string cond = "";
        if (!h.IsOpen)//如果不开启返回提示
        {
            tip = LS.Str("file_cs_StrategosModuleControl_2") + h.NeedStarLevel + LS.Str("file_cs_StrategosModuleControl_3");
            cond = LS.Str("file_cs_StrategosModuleControl_4");
        }
        else if (h.NextSkillLevelData.need_strategos_star <= CurrentStrategos.StrategosStar) //如果星级大于需要星级
        {
            cond = LS.Str("file_cs_StrategosModuleControl_5");
            tip = h.SkillLevelData.tips;
        }
        else if (CurrentStrategos.StrategosStar < 5)
        {
            int star = CurrentStrategos.StrategosStar + 1;
            tip = h.NextSkillLevelData.tips;
            cond = LS.Str("file_cs_StrategosModuleControl_6") + star + LS.Str("file_cs_StrategosModuleControl_7");
        }
        skill_tips_label.text = tip;
        skill_condition_label.text = cond;
    }

    /// <summary>
    /// The target level is the current level + 1, capped at MaxSkillLevel: level 9 with a cap of 10
    /// gives 10, and level 10 stays at 10. The star requirement is checked first, then gold; either
    /// failure shows a tooltip and sends nothing. On success the hole index goes to
    /// CG_SKILL_UPGRADE as a byte.
    /// </summary>
    private void UpgradeSkill(object skill, object index)
    {
        StrategosSkillHoleVO h = skill as StrategosSkillHoleVO;
        if (h == null) return;
        current_skill_index = (int)index;
        int maxLevel = GlobalData.Strategosvo.MaxSkillLevel;
        // Capping at the maximum means a maxed skill looks up its own level data rather than a
        // level that does not exist.
        int level = h.SkillLevelData.level + 1 > maxLevel ? maxLevel : h.SkillLevelData.level + 1;
        Strategos_skill_levelData levelData = GlobalData.Strategosvo.GetSkillLevelDataById(h.SkillLevelData.skill_id, level);
        bool starEnough = CurrentStrategos.StrategosStar >= levelData.need_strategos_star;
        if (!starEnough)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_StrategosModuleControl_8") + levelData.need_strategos_star + LS.Str("file_cs_StrategosModuleControl_9"));
            return;
        }
        //判断元宝数量是否足够
        bool isLeftEnough = GlobalData.PlayerVo.gold >= levelData.need_gold;
        if (!isLeftEnough)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_StrategosModuleControl_10"));
            return;
        }

        StrategosDataModel.Instance.CG_SKILL_UPGRADE(CurrentStrategos.StrategosId, (byte)((int)index));
    }

    /// <summary>
    /// Closes the window, then broadcasts strategosPanelClose.
    /// </summary>
    private void OnHide(GameObject go)
    {
        Close();
        Messenger.Broadcast("strategosPanelClose");
    }

    /// <summary>
    /// 星级升星
    /// </summary>
    /// <param name="go"></param>
    private void OnStarUpdate(GameObject go)
    {
        // With too few items, the source panel opens with "have/need" text. Otherwise, the request
        // is sent only for an owned entry with the upgrade function open. The ADD_STAR reply is
        // handled by GC_ADD_STAR.
        int itemNum = GlobalData.ItemDataMng.GetItemNumByModelId(CurrentStrategos.StrategosItemId);
        if (itemNum < CurrentStrategos.StrategosItemNeedNum)
        {
            string str = itemNum + "/" + CurrentStrategos.StrategosItemNeedNum;
            OutputGotoPanel panel = WindowStack.Instance.OpenWindow(WindowResId.OutputGotoPanel, this, false) as OutputGotoPanel;
            panel.ShowPanel(CurrentStrategos.StrategosItemId, str);
        }
        else
        {
            if (!CurrentStrategos.HasNow) return;
            if (!GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.GENERAL_UPGRADE))
            {
                AudioManager.Play(AudioEnum.Audio_Tips_Window);
                ApplicationGlobal.tooltip.TooltipErrorMessage(GlobalData.FunctionOpenVO.NotOpenTips(EFunctions.GENERAL_UPGRADE));
                return;
            }
            StrategosDataModel.Instance.CG_ADD_STAR(CurrentStrategos.StrategosId);
        }
    }
    /// <summary>
    /// Returns while the panel is inactive. It refreshes the skill tip flags, builds the list from
    /// StrategosListData using a fresh template child, and shrinks each item to 0.85 scale. It then
    /// either selects the first item or re-applies the current selection with a model refresh.
    /// </summary>
    private void InitStrategosList()
    {
        if (!gameObject.activeInHierarchy) return;
        GlobalData.Strategosvo.StrategosSkillIsTip();
        GameObject itemclone = NGUITools.AddChild(strategosList.gameObject, StrategosItem);
        itemclone.AddMissingComponent<StrategosItemControl>();
        strategosList.SetData(GlobalData.Strategosvo.StrategosListData, itemclone);
        foreach (BaseCustomItem item in strategosList.GetItemList())
        {
            if (item != null)
                item.transform.localScale = Vector3.one * 0.85f;
        }
        // On first open CurrentStrategos is null, so item 0 must exist and be a
        // StrategosItemControl.
        if (CurrentStrategos == null || isShowFirst)
        {
            isShowFirst = false;
            (strategosList.GetItem(0) as StrategosItemControl).OnSelected(null);
        }
        else
        {
            InitCurrentStrategos(CurrentStrategos, true);
        }
    }

    /// <summary>
    /// Sets the entry's equipment state and the global current entry, and reloads the model only
    /// when Isupdate is true. It assigns currentStrategos before the Update calls, because they
    /// read CurrentStrategos; reversing that order would refresh the view with the previous entry.
    /// </summary>
    private void InitCurrentStrategos(Civil.Data.Strategos.StrategosItemVO item, bool Isupdate = false)
    {
        GlobalData.ItemDataMng.SetStrategosEquipState(item);
        GlobalData.Strategosvo.CurrentStrategos = item;
        if (Isupdate)
        {
            initStrategosModel(item.BaseData.Model, item.BaseData.AudioId);
        }
        currentStrategos = item;
        UpdateSkill();
        UpdateEquips();
        UpdateAttrs();
        // Lights sprites by star count, so 3 stars lights indexes 0, 1 and 2 and darkens 3 and 4.
        for (int i = 0; i < 5; i++)
        {
            UpdateStar(i, CurrentStrategos.StrategosStar);
        }
        label_lv.text = "[dbcda0]" + CurrentStrategos.Level + LS.Str("tongyidengjixianshi_1") + "[-]";
        strategosNameLabel.text = CurrentStrategos.BaseData.Name;
        strategosPowerLabel.text = CurrentStrategos.Sword.ToString();

        // The suit button is visible only while GetSuits returns at least one suit.
        int suitnum = GlobalData.Strategosvo.GetSuits().Count;
        if (suitnum > 0)
        {
            suitBtn.gameObject.SetActive(true);
        }
        else
        {
            suitBtn.gameObject.SetActive(false);
        }

        UpdateStrategosNumber();
        // Only owned entries get the star-up button; the strengthen button's caption switches
        // between strengthening and its unowned text.
        updateBtn.gameObject.SetActive(CurrentStrategos.HasNow);
        labelBtn.text = CurrentStrategos.HasNow ? LS.Str("strategos_zbqh") : LS.Str("file_cs_StrategosModuleControl_13");
    }

    /// <summary>
    /// Skips the work when the model id is unchanged, which avoids reloading the same model.
    /// Otherwise it stops the current strategos audio and points the window model at
    /// Models/General/ followed by the id.
    /// </summary>
    private void initStrategosModel(int modelid, int audioid)
    {
        if (currentStrategosModelId == modelid) return;
        AudioManager.Stop(GlobalData.Strategosvo.CurrentStrategosAudio);
        currentStrategosModelId = modelid;
        generalTexture.Modelid = modelid;
        generalTexture.SetTextureSize(400);
        generalTexture.SetReplaceModelPath("Models/General/" + modelid);
    }

    //战力变化数值放大效果
    private void tweenPlayer()
    {
        // Tween finish callback: puts the power label back to normal scale after the 1.5x pop.
        strategosPowerLabel.transform.localScale = Vector3.one;
    }

    //更新装备
    private void UpdateEquips()
    {
        dataList.Clear();
        List<StrategosEquipVo> equips = CurrentStrategos.StrategosEquips;
        for (int i = 0, max = equips.Count; i < max; i++)
        {
            StrategosEquipVo vo = equips[i];
            if (vo != null)
                dataList.Add(vo);
        }
        if (strategosEquipList.GetItemList().Length == equips.Count)
        {
            strategosEquipList.UpdataData2(dataList);
            return;
        }
        GameObject clone = NGUITools.AddChild(strategosEquipList.gameObject, StrategosCardItem);
        clone.AddMissingComponent<StrategosEquipItemControl>();
        strategosEquipList.SetData(dataList, clone);
    }

    /// <summary>
    /// The index is 1-based: items[0] gets 1 and items[2] gets 3.
    /// </summary>
    private void UpdateAttrs()
    {
        for (int i = 1, max = items.Count; i <= max; i++)
        {
            StrategosAttrItem attrItem = items[i - 1];
            if (attrItem != null)
            {
                attrItem.UpdateView(CurrentStrategos, i);
            }
        }
    }

    private void UpdateStar(int index, int star)
    {
        // Sprite index is lit when star - 1 >= index; for example, star 2 lights 0 and 1.
        bool active = (star - 1) >= index;
        stars[index].color = active ? Color.white : Color.black;
    }

    /// <summary>
    /// The first call builds the list from a template; once the list holds data, later calls only
    /// swap in the new entry's skill holes.
    /// </summary>
    private void UpdateSkill()
    {
        if (strategosSkillList.GetDataLength() > 0)
        {
            strategosSkillList.UpdateData(CurrentStrategos.GetSkillList());
            return;
        }
        GameObject clone = NGUITools.AddChild(strategosSkillList.gameObject, StrategosSkillItem);
        clone.AddMissingComponent<StrategosSkillItemControl>();
        strategosSkillList.SetData(CurrentStrategos.GetSkillList(), clone);
    }

    //逻辑
    private void GC_STRATEGOS_MAIN()
    {
        // Re-applies the current entry with a model refresh, only while the panel is visible.
        if (!gameObject.activeInHierarchy) return;
        InitCurrentStrategos(CurrentStrategos, true);
    }

    /// <summary>
    /// Ignored while hidden. It plays the upgrade sound and refreshes the list, attributes and
    /// equipment. The full refresh, without a model reload, runs only when the updated id is the
    /// selected entry.
    /// </summary>
    private void GC_UPDATE_STRATEGOS(int strategosid)
    {
        if (!gameObject.activeInHierarchy) return;
        AudioManager.Play(AudioEnum.Audio_Upgrade_Card);
        strategosList.UpdateData();
        UpdateAttrs();
        UpdateEquips();

        if (CurrentStrategos.StrategosId == strategosid)
        {
            InitCurrentStrategos(CurrentStrategos);
        }
        // The label pops only when power rose and a previous value exists; for example, 1200 to
        // 1350 scales the label from 1 to 1.5 and tweenPlayer then resets it. currentPower is
        // updated afterwards either way.
        if (CurrentStrategos.Sword > currentPower && currentPower > 0)
        {
            tweenScale.ResetToBeginning();
            tweenScale.from = Vector3.one;
            tweenScale.to = new Vector3(1.5f, 1.5f, 1.5f);
            tweenScale.PlayForward();
            tweenScale.AddOnFinished(new EventDelegate.Callback(tweenPlayer));
        }
        currentPower = CurrentStrategos.Sword;
    }

    private void OnSelectedStrategos()
    {
        // Reads the entry from the list's selected item and refreshes with a model reload while
        // the panel is visible.
        if (!gameObject.activeInHierarchy) return;
        StrategosItemVO vo = (StrategosItemControl.SelectedItem).Strategosvo;
        InitCurrentStrategos(vo, true);
        onClickSkill();
    }

    private void levUpClick(GameObject go)
    {
        // Level-up requires an owned entry and the open level-upgrade function. The exp window
        // opens first, then showLevelUpView is broadcast.
        if (!CurrentStrategos.HasNow)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_StrategosModuleControl_14"));
            return;
        }
        if (!GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.STRATEGOS_LEVEL_UPGRADE))
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(GlobalData.FunctionOpenVO.NotOpenTips(EFunctions.STRATEGOS_LEVEL_UPGRADE));
            return;
        }
        WindowStack.Instance.OpenWindow(WindowResId.StrategosExpUpPanel, this, false);
        Messenger.Broadcast("showLevelUpView");
    }
    private void onClickSkill()
    {
        // Does nothing while the skill function is closed. Otherwise it walks the entry's skill
        // holes, each of which must be a StrategosSkillHoleVO, and tip stays true once any hole
        // reports isTip.
        if (!GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.STRATEGOS_SKILL_OPEN))
        {
            return;
        }
        //顺便判断下是否要显示技能红点
        List<object> skillList = CurrentStrategos.GetSkillList();
        bool tip = false;
        StrategosSkillHoleVO h;
        for (int i = 0, count = skillList.Count; i < count; i++)
        {
            h = skillList[i] as StrategosSkillHoleVO;
            if (!tip) tip = h.isTip;
        }
    }
    private void onShowLevUpGo()
    {
        // Same steps as the end of levUpClick, without the ownership and function checks.
        WindowStack.Instance.OpenWindow(WindowResId.StrategosExpUpPanel, this, false);
        Messenger.Broadcast("showLevelUpView");
    }
    private void OnEquipOutPut(byte type)
    {
        // Opens the equipment source window, then broadcasts the type byte it received.
        WindowStack.Instance.OpenWindow(WindowResId.StrategosEquipOutPutPanel, this, false);
        Messenger.Broadcast<byte>("showEquipOutPutView", type);
    }
    private void onShowEquipList(byte index)
    {
        // Opens the equipment list window, then broadcasts the slot index byte.
        WindowStack.Instance.OpenWindow(WindowResId.StrategosEquipListPanel, this, false);
        Messenger.Broadcast<byte>("showEquipList", index);
    }
}
