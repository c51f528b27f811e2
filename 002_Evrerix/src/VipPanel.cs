/*
 * Drives the VIP screen: a row of level tabs, the privilege text, the reward grid with its claim
 * or recharge button, and a progress bar toward the next level. Initialize finds the widgets,
 * localises fixed labels, builds one tab per level and registers three messenger listeners, which
 * Dispose removes. OnEnable selects the player's current level, or level 1 at level 0. Every later
 * refresh goes through SetInfoByLevel with selectedLevel, so tab clicks, claim replies, goods
 * lists and upgrade pushes all redraw the same chosen level, and level n reads data.Vips[n - 1].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Civil;
using Civil.CommonItem;
using Civil.Const;
using Civil.Data;
using Civil.Data.Card;
using Civil.Data.Scene;
using Civil.Data.Vip;
using UnityEngine;
using deponame;

public class VipPanel : JallavanDialogBase
{
    #region 组件

    private GameObject goVipLevel;
    private GameObject goGridLevel;
    private GameObject goDian;

    private GameObject goItemInfo;
    private GameObject goGridInfo;

    private GameObject goItemGoods;
    private GameObject goGridGoods;

    private GameObject goBtnGetReward;
    private GameObject goBtnGoShop;

    private GameObject goBtnClose;

    private GameObject panelTop;

    private List<GameObject> goVipLevels;

    private UILabel labelLevel_now;
    private UILabel labelLevel_next;
    private UILabel labelLevel;
    private UILabel labelLevel2;
    private UILabel labelCost;
    private UILabel labelString;
    private UILabel labelProgressBar;
    private UILabel labelTitle; //VIP特权
    private UILabel labelNeedDiamond; // 需消费
    private UILabel labelGotoRecharge; //前往充值
    private UILabel labelHasGet; //已领取

    #endregion

    /// <summary>
    /// Level whose details are shown, counted from 1; it is set by SetPostionByLevel and by tab
    /// clicks, sent with the claim request and used by every refresh.
    /// </summary>
    private int selectedLevel = 0;
    private VipManager data;
    private UIProgressBar progressBar;

    protected override void OnEnable()
    {
        base.OnEnable();

        data = GlobalData.VipMng;

        var curLevel = data.CurrentVipLevel;

        // A player at level 0 has no tab of their own, so level 1 is scrolled to, toggled and
        // shown instead.
        if (curLevel == 0)
        {
            // The coroutine turns the toggle on one frame later.
            StartCoroutine(ActiveToggleByLevel(1));

            SetPostionByLevel(1);
            SetInfoByLevel(1);
            return;
        }

        SetPostionByLevel(curLevel);
        StartCoroutine(ActiveToggleByLevel(curLevel));

        SetInfoByLevel(curLevel);
    }

    protected override void Initialize()
    {
        base.Initialize();

        goGridLevel = Find("Grid") as GameObject;
        goVipLevel = Find("ItemVIPLevel") as GameObject;
        goDian = Find("Sprite") as GameObject;

        goGridInfo = Find("GridInfo") as GameObject;
        goItemInfo = Find("ItemInfo") as GameObject;

        goGridGoods = Find("GridGoods") as GameObject;
        goItemGoods = Find("Item") as GameObject;

        goBtnGetReward = Find("BtnGetReward") as GameObject;
        goBtnGoShop = Find("BtnGoShop") as GameObject;

        goBtnClose = Find("Button_Back") as GameObject;

        labelLevel_now = Find("LevelNow") as UILabel;
        labelLevel_next = Find("LevelNext") as UILabel;
        labelLevel = Find("LabelLevel") as UILabel;
        labelLevel2 = Find("LabelLevel2") as UILabel;
        labelCost = Find("LabelCost") as UILabel;

        panelTop = Find("PanelTop") as GameObject;

        progressBar = Find("ProgressBar") as UIProgressBar;
        labelProgressBar = Find("LabelPB") as UILabel;

        labelString = Find("LabelString") as UILabel;

        labelTitle = Find("Label_Title") as UILabel;
        labelNeedDiamond = Find("LabelC") as UILabel;
        labelGotoRecharge = Find("LabelGoShop") as UILabel;
        labelHasGet = Find("LabelHasGet") as UILabel;

        labelNeedDiamond.text = LS.Str("vip_privilege_need_diamond");
        labelTitle.text = LS.Str("vip_privilege_title");
        labelGotoRecharge.text = LS.Str("vip_privilege_goto_recharge");
        labelHasGet.text = LS.Str("file_cs_VipModule_2");

        InitPanelVIPLevels();

        // Listeners added here are removed in Dispose, and each one only redraws selectedLevel.
        Messenger.AddListener(RoleEvent.VIP_GOODS_LIST.ToString(), GC_VIP_GOODS_LIST);
        Messenger.AddListener<int>(RoleEvent.VIP_RECEIVE_GOODS.ToString(), GC_VIP_RECEIVE_GOODS);
        Messenger.AddListener(RoleEvent.VIP_UPGRADE_PUSH.ToString(), GC_VIP_UPGRADE_PUSH);


        UIEventListener.Get(goBtnGoShop).onClick = LoadShopModule;
        UIEventListener.Get(goBtnGetReward).onClick = GetReward;
        UIEventListener.Get(goBtnClose).onClick = OnClickBack;
    }

    private void GetReward(GameObject go)
    {
        // Requests the rewards of the shown level; the reply arrives through VIP_RECEIVE_GOODS,
        // which redraws the panel.
        VipModel.Instance.CG_VIP_RECEIVE_GOODS(selectedLevel);
    }

    void OnClickBack(GameObject go)
    {
        // Close is followed by Dispose, so the messenger listeners are dropped when the panel is
        // left through this button.
        Close(); 
        Dispose();
    }

    protected override void Dispose()
    {
        Messenger.RemoveListener(RoleEvent.VIP_GOODS_LIST.ToString(), GC_VIP_GOODS_LIST);
        Messenger.RemoveListener<int>(RoleEvent.VIP_RECEIVE_GOODS.ToString(), GC_VIP_RECEIVE_GOODS);
        Messenger.RemoveListener(RoleEvent.VIP_UPGRADE_PUSH.ToString(), GC_VIP_UPGRADE_PUSH);
    }

    private void UpdateCurVipInfo()
    {
        SetInfoByLevel(selectedLevel);
    }

    private void GC_VIP_UPGRADE_PUSH()
    {
        SetInfoByLevel(selectedLevel);
    }

    private void GC_VIP_RECEIVE_GOODS(int arg1)
    {
        SetInfoByLevel(selectedLevel);

    }

    private void GC_VIP_GOODS_LIST()
    {
        SetInfoByLevel(selectedLevel);
    }

    // 初始化那个V展示面板
    private void InitPanelVIPLevels()
    {
        // Clones the ItemVIPLevel template once per level up to VipLevelUpperLimit; index 0
        // becomes a tab named "1" and labelled "VIP1", so goVipLevels[level - 1] is the tab for a
        // given level.
        goVipLevels = new List<GameObject>();

        for (int i = 0; i < GameUtils.VipLevelUpperLimit; i++)
        {
            GameObject goVip = NGUITools.AddChild(goGridLevel, goVipLevel);

            goVip.SetActive(true);

            string goName = (i + 1).ToString();
            goVip.name = goName;

            UILabel label2 = goVip.GetComponentInChildren<UILabel>();
            label2.text = "VIP" + goName;

            // j is copied on each iteration so every click handler keeps its own level; capturing
            // the loop variable i would give all handlers its final value.
            int j = i + 1;
            UIEventListener.Get(goVip).onClick += delegate(GameObject o)
            {
                SetInfoByLevel(j);
                selectedLevel = j;
            };

            goVipLevels.Add(goVip);
        }
    }

    /// <summary>
    /// Redraws everything that depends on the chosen level; level must run from 1 to the number of
    /// Vips entries, since UpdateInfo and UpdateGoods read Vips[level - 1].
    /// </summary>
    private void SetInfoByLevel(int level)
    {
        UpdateInfo(level);
        UpdateGoods(level);
        SwitchButton(level);
        UpdateGoods(level);
        UpdateLevelAndCost(level);
    }

    /// <summary>
    /// The level argument only changes the two title labels; cost, progress and next-level text
    /// follow the player's current level, not the chosen tab.
    /// </summary>
    private void UpdateLevelAndCost(int level)
    {
        var vipData = GlobalData.VipMng;
        var curLevel = vipData.CurrentVipLevel;

        labelLevel.text = "VIP" + level + " " + LS.Str("file_cs_VipModule_0");
        labelLevel2.text = "VIP" + level + " " + LS.Str("vip_libao");

        string s = "";
        int reachPay = 1;
        int curReachPay = 0;

        panelTop.SetActive(true);
        labelLevel_next.gameObject.SetActive(true);

        // At level 0 the step runs from zero to Vips[0].ReachPay: with ReachPay 100 and 30
        // recharged the text asks for 70 more and the bar reads 30/100, value 0.3.
        if (curLevel == 0)
        {
            labelLevel_now.text = (curLevel.ToString());
            labelLevel_next.text = (curLevel + 1).ToString();

            s = LS.Str("file_cs_ShopModule_0") + "[49d718]" + (vipData.Vips[0].ReachPay - GlobalData.ShopData.RechargeDiamond) + "[-]" + LS.Str("file_cs_ShopModule_1") + "VIP" + labelLevel_next.text;
            reachPay = vipData.Vips[0].ReachPay;
        }
        else if (curLevel >= GameUtils.VipLevelUpperLimit)
        {
            // At the top level there is no next level, so the top panel and next label are hidden;
            // reachPay stays 1 and curReachPay 0, which makes the bar value the raw recharged
            // amount.
            panelTop.SetActive(false);
            
            labelLevel_next.gameObject.SetActive(false);
        }
        else
        {
            // Between levels the bar spans this level's ReachPay to the next one's: at level 2
            // with Vips[1].ReachPay 500, Vips[2].ReachPay 1200 and 800 recharged, temp is 300,
            // reachPay 700, and the bar shows 300/700, about 0.43. The text amount comes from
            // UpgradeVipPay instead.
            var curVip = vipData.Vips[curLevel - 1];
            labelLevel_now.text = (curLevel.ToString());
            
            labelLevel_next.text = (curLevel + 1).ToString();

            s = LS.Str("file_cs_ShopModule_0") + "[49d718]" + curVip.UpgradeVipPay + "[-]" + LS.Str("file_cs_ShopModule_1") + "VIP" + labelLevel_next.text;
            
            var nextLevelVip = vipData.Vips[curLevel];
            curReachPay = vipData.Vips[curLevel - 1].ReachPay;
            reachPay = nextLevelVip.ReachPay - curReachPay;
        }


        int temp = GlobalData.ShopData.RechargeDiamond - curReachPay;
        float value = (float)temp / reachPay;
        progressBar.value = value;
        labelProgressBar.text = System.String.Empty + temp + "/" + reachPay;


        labelString.text = s;
        // Written again from the current level so the top-level case, which skips the branches
        // that set it, still shows a value.
        labelLevel_now.text = GlobalData.VipMng.CurrentVipLevel.ToString();

        // Shows the size of the current step, not a cost of the chosen level.
        labelCost.text = reachPay.ToString();
    }

    private void SetPostionByLevel(int level)
    {
        // Besides selecting the level, scrolls the tab list from its reset position by 84 units
        // per level, clamped to the range of levels 1 to 11: level 5 moves 336, and level 15 stops
        // at 840.
        selectedLevel = level;

        UIScrollView scrollView = goGridLevel.transform.parent.GetComponent<UIScrollView>();
        scrollView.ResetPosition();
        scrollView.MoveRelative(new Vector3(0, Mathf.Clamp(level - 1, 0, 10) * 84, 0));
    }

    IEnumerator ActiveToggleByLevel(int level)
    {
        // Waits one frame before turning on the tab's toggle; level must be at least 1 to index
        // goVipLevels.
        yield return null;
        goVipLevels[level - 1].GetComponent<UIToggle>().value = true;
    }

    /// <summary>
    /// 展示掉VIP卡片信息
    /// </summary>
    /// <param name="level"></param>
    void UpdateInfo(int level)
    {
        // Destroys only active children, leaving any inactive template in place; Unity defers
        // Destroy to the end of the frame, so childCount and GetChild stay valid through the loop.
        int count = goGridInfo.transform.childCount;

        for (int i = 0; i < count; i++)
        {
            GameObject tempGo = goGridInfo.transform.GetChild(i).gameObject;

            if (tempGo.activeSelf)
            {
                GameObject.Destroy(tempGo);
            }
        }

        // Each description line of the level becomes one row, passed through FormatDescription
        // with the player's country.
        List<string> vipInfos = data.Vips[level - 1].Description;

        for (int i = 0; i < vipInfos.Count; i++)
        {
            string s = vipInfos[i];
            GameObject go = NGUITools.AddChild(goGridInfo, goItemInfo);

            go.SetActive(true);

            Transform item = go.transform;
            UILabel labelInfo = item.Find("Label").GetComponent<UILabel>();

            byte country = ((ScenePlayerVO)GlobalData.PlayerVo).country;

            string formatDescription = FormatDescription(s, "--", "*", "/", (CountryId)country);
            labelInfo.text = formatDescription;
        }

        // The grid relayout is flagged and the scroll view is moved back to its start so the new
        // rows are shown from the beginning.
        UIGrid gridInfo = goGridInfo.GetComponent<UIGrid>();
        gridInfo.repositionNow = true;

        UIScrollView scrollView = goGridInfo.transform.parent.GetComponent<UIScrollView>();
        scrollView.ResetPosition();
    }

    // 显示掉落
    void UpdateGoods(int level)
    {
        // Reward outputs of the chosen level; old active cells are cleared the same way as in
        // UpdateInfo.
        List<OutputDataBaseVO> outPuts = data.Vips[level - 1].GetNewOutPut();

        int count = goGridGoods.transform.childCount;

        for (int i = 0; i < count; i++)
        {
            GameObject tempGo = goGridGoods.transform.GetChild(i).gameObject;

             if (tempGo.activeSelf)
             {
                 GameObject.Destroy(tempGo);
             }
        }

        for (int i = 0; i < outPuts.Count; i++)
        {
            GameObject go = NGUITools.AddChild(goGridGoods, goItemGoods);

            go.SetActive(true);

            GameObject commonGo = CivilCommonItem.AddCommonItem(go.gameObject, new Vector2(0, 0));

            Transform trans = commonGo.transform;
            UISprite spriteIcon = trans.Find("Sprite_Icon").GetComponent<UISprite>();
            UILabel labelNum = trans.Find("Label_Num").GetComponent<UILabel>();
            UISprite spriteQuality = trans.Find("Sprite_Quality").GetComponent<UISprite>();
            UISprite spriteIconBg = trans.Find("Sprite_IconBg").GetComponent<UISprite>();
            UISprite spriteFu = trans.Find("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();


            // SpriteHasGet marks a reward as claimed: it is hidden above the current level and
            // while the level is still in CanGetRewardVips, and shown for reached levels no longer
            // in that list.
            GameObject go2 = go.transform.Find("SpriteHasGet").gameObject;

            labelNum.gameObject.SetActive(true);
            var vipVos = data.CanGetRewardVips;

            // Each reward cell gets a tooltip component, which is added only if missing.
            AddTipListener(commonGo.gameObject, outPuts[i]);

            if (level > data.CurrentVipLevel)
            {
                go2.SetActive(false);

            }
            else
            {
                bool flag = true;

                for (int j = 0; j < vipVos.Count; j++)
                {
                    VipVO vo = vipVos[j];
                    if (vo.Level == level)
                    {
                        flag = false;
                        go2.SetActive(false);
                        break;
                    }
                }

                if (flag)
                {
                    go2.SetActive(true);
                }
            }

            labelNum.text = " *" + outPuts[i].Number;

            ItemVo itemInfo = null;
            // The output id serves as the default sprite name; the ARM case replaces it with the
            // stone icon or the item's icon number.
            spriteIcon.spriteName = outPuts[i].outputid.ToString();

            switch (outPuts[i].ItemType)
            {
                case OutputType.CARD: //卡牌

                    CardData cardData = (CardData)DATA.GetItemInFileById("card", outPuts[i].outputid);

                    #region AtlasType
                    AtlasType icon;
                    // A card_type of 1 uses the first card atlas, and any other value the second.
                    if (cardData.card_type == 1)
                        icon = AtlasType.Card1;
                    else
                        icon = AtlasType.Card2;
                    #endregion
                    SpriteProxy.SetSpriteProxy(spriteIcon, icon);

                    spriteQuality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)cardData.quality_level);

                    break;

                case OutputType.ARM: //装备

                    itemInfo = GlobalData.ItemDataMng.GetItemData(outPuts[i].outputid);
                    spriteQuality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemInfo.quality, itemInfo.type);

                    SpriteProxy.SetSpriteProxy(spriteIcon, itemInfo.atlasType);
                    // Equipment hides the icon background behind the item.
                    spriteIconBg.gameObject.SetActive(false);
                    ItemData itemData = (ItemData)DATA.GetItemInFileById("item", itemInfo.itemModelId);
                    if (itemData.type == (int)ItemType.STONE)
                    {
                        CivilCommonItem.setMatrixStoneIcon(itemInfo.itemModelId, spriteIcon, spriteFu);
                    }
                    else
                    {
                        spriteIcon.spriteName = itemInfo.icon.ToString();
                    }

                    break;

                case OutputType.ITEM: //道具

                    itemInfo = GlobalData.ItemDataMng.GetItemData(outPuts[i].outputid);

                    SpriteProxy.SetSpriteProxy(spriteIcon, itemInfo.atlasType);
                    spriteQuality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)itemInfo.quality);

                    break;

                default:
                    break;
            }
        }

        // Coroutines cannot start on an inactive object, so the deferred grid relayout is skipped
        // while the panel is hidden.
        if (!this.gameObject.activeSelf)
        {
            return;
        }
        StartCoroutine(RepositionGridGoods());
    }

    private void AddTipListener(GameObject itemobj, OutputDataBaseVO vo)
    {
        ItemToolTipsItemManager tip = itemobj.GetComponent<ItemToolTipsItemManager>();
        if (tip == null)
        {
            tip = itemobj.AddComponent<ItemToolTipsItemManager>();
        }
        SetData(tip, vo);
    }

    private void SetData(ItemToolTipsItemManager tip, OutputDataBaseVO vo)
    {
        // Tooltip type is 1 for cards and 0 for everything else; the output's quality is passed as
        // a byte.
        int type = 0;
        int itemId = vo.outputid;
        ItemVo itemvo = null;
        switch (vo.ItemType)
        {
            case OutputType.CARD:
                type = 1;
                break;
            case OutputType.ARM:
                type = 0;
                itemvo = GlobalData.ItemDataMng.GetItemData(vo.outputid);
                break;
            default:
                type = 0;
                break;
        }

        tip.SetItemModuleId(vo.outputid, type, (byte)vo.Quality);

    }

    IEnumerator RepositionGridGoods()
    {
        // The relayout is flagged one frame after the cells are created.
        yield return null;
        goGridGoods.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// 前往充值
    /// </summary>
    /// <param name="level"></param>
    void SwitchButton(int level)
    {
        // Reached levels show the claim button, which is enabled, white and labelled
        // file_cs_VipModule_1 only while the level is in CanGetRewardVips; otherwise it is
        // disabled, blackened and labelled file_cs_VipModule_2. Unreached levels show the
        // go-to-shop button instead.
        if (level <= data.CurrentVipLevel)
        {
            List<VipVO> vipVos = data.CanGetRewardVips;

            goBtnGoShop.SetActive(false);
            goBtnGetReward.SetActive(true);

            UISprite spriteBg = goBtnGetReward.GetComponent<UISprite>();
            // labels[0] is the first UILabel found under the button, inactive ones included.
            var labels = spriteBg.GetComponentsInChildren<UILabel>(true);

            for (int i = 0; i < vipVos.Count; i++)
            {
                VipVO vo = vipVos[i];
                if (vo.Level == level)
                {
                    spriteBg.GetComponent<Collider>().enabled = true;
                    spriteBg.color = Color.white;

                    labels[0].text = LS.Str("file_cs_VipModule_1");

                    return;
                }
            }

            goBtnGetReward.SetActive(true);
            spriteBg.GetComponent<Collider>().enabled = false;
            spriteBg.color = Color.black;

            labels[0].text = LS.Str("file_cs_VipModule_2");
        }
        else
        {
            goBtnGoShop.SetActive(true);
            goBtnGetReward.SetActive(false);
        }
    }

    #region Methods

    private void LoadShopModule(GameObject go)
    {
        // With recharge switched off, an error tooltip is shown and the shop is not opened.
        if (!GameCommonValue.OpenRecharge)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
            return;
        }
     
        AudioManager.Play(AudioEnum.Audio_First_Window);
        WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);
    }

    /// <summary>
    /// Replaces a slash-separated list in a line with the entry for the player's country, where
    /// country 1 picks the first entry. For "A--p/q/r/s*B", splitting on "--" gives "A" and
    /// "p/q/r/s*B", splitting that on "*" gives "p/q/r/s" and "B", then four parts; country 2 picks
    /// "q" and the result is "A--q*B". Lines lacking "--" or "*", or with fewer than four parts,
    /// come back unchanged.
    /// </summary>
    private string FormatDescription(string s, string s1, string s2, string s3, CountryId country)
    {
        //--ATK--*100.01--2000--3000--4000--/天剑堂--天尸堂--天羽堂--魔人堂	
        if (s.Contains(s1) && s.Contains(s2))
        {
            string[] as1 = s.Split(new string[] { s1 }, StringSplitOptions.RemoveEmptyEntries);
            string[] as2 = as1[1].Split(new string[] { s2 }, StringSplitOptions.RemoveEmptyEntries);
            string[] as3 = as2[0].Split(new string[] { s3 }, StringSplitOptions.RemoveEmptyEntries);

            if (as3.Length < 4)
            {
                return s;
            }

            string s5 = as3[(int)country - 1];
            s = as1[0] + s1 + s5 + s2 + as2[1];
        }

        return s;
    }
    #endregion
}
