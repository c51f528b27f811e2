/*
 * Binds the main screen's top-left player panel: avatar, name, level, VIP level and reward effect,
 * rank text, gold, diamonds and power, the main-mission line and one highlighted grow mission.
 * Initialize looks up every widget by name, registers message listeners and press/click handlers,
 * then fills the VIP, role and rank labels from GlobalData. Most handlers re-read GlobalData; the
 * gold, diamond and power handlers print the values passed with the message. Dispose removes the
 * same listeners and records the big map's position. A power purchase sends its request only when
 * the diamond balance covers the computed cost.
 */
using UnityEngine;
using Config;
using Module.Log;
using Module.SwitchCommon;
using Module.ImportMap;
using Civil.Data.Scene;
using Civil.Data.Mission;
using Module.CommonTips;
using Newbie.Controller;
using Civil.Data.Sys;
using Game.Bag.Controller;
using Game.Bag.Model;
using Game.Vip.Controller;
using Game.Vip.Model;
using Game.Recharge.Model;
using System.Collections.Generic;
using System.Linq;
using Game.Chat;
using Game.Role.Controller;
using Game.Recharge.Controller;
using Module.Controller;
using Config.Data;


/// <summary>
/// 左上角的各种元素：包括玩家信息（头像、昵称、vip）、体力（购买界面）、金币（购买界面）、钻石（购买界面）
/// </summary>
public class MainUIProperty : WindowLayerBase
{
	public BigMapInstance instance;

    Transform transBigMap;


    /// <summary>
    /// Currency and power labels, written by UpdateRoleInfo and by the change handlers.
    /// </summary>
    UILabel labelGold,labelDiamond,labelPowerCur,labelPowerMax;
    /// <summary>
    /// Press targets: pressing one shows its property tooltip and releasing it hides the tooltip.
    /// </summary>
    GameObject goShowPowerInfo, goShowGoldInfo, goShowDiamondInfo;
    /// <summary>
    /// Click targets that start the power purchase and the diamond recharge flows.
    /// </summary>
    GameObject goBuyPower, goBuyDiamond;

    //角色信息
    UISprite playerIconSprite;
    UILabel playerNameLabel, playerLevelLabel;
    UILabel playerVipLabel;
    GameObject playerVipBg;
    /// <summary>
    /// VIP reward effect instance. updateVipTip creates it at most once under playerVipBg and sets
    /// it back to null whenever no VIP reward is claimable.
    /// </summary>
    GameObject playerVipRewardTip;
    /// <summary>
    /// Holds the rank text written by UpdateDanGrading.
    /// </summary>
    UILabel playerFightingValue;

    //当前任务
    UILabel currentMissionLabel;

    //主页当前功勋
    GameObject currentGrow;//包含整个节点
    UILabel currentGrowTitleLabel;//带底色的标题
    UILabel currentGrowLabel;//功勋详情
    GrowMissionVO showVo;//将要显示的功勋对象

    public UISpriteAnimation sprite_smallrole;
    public GameObject sprite_smallrole_effect;
    public UILabel label_target;

	public MainUIProperty ()
    {
	}

    public override void Initialize()
    {
        GlobalData.SysAttr.GetPropByKey(1, null);
        playerIconSprite = Find("playerIconSprite") as UISprite;
        playerNameLabel = Find("playerNameLabel") as UILabel;
        playerLevelLabel = Find("playerLevelLabel") as UILabel;
        playerVipLabel = Find("playerVipLabel") as UILabel;
        // playerVipBg is looked up as a UISprite; its GameObject becomes the parent of the VIP
        // reward effect.
        playerVipBg = (Find("playerVipBg") as UISprite).gameObject;
        playerFightingValue = Find("playerFightingValue") as UILabel;

        labelGold = Find("labelGold") as UILabel;
        labelDiamond = Find("labelDiamond") as UILabel;
        labelPowerCur = Find("labelPowerCur") as UILabel;
        labelPowerMax = Find("labelPowerMax") as UILabel;

        goShowPowerInfo = Find("goShowPowerInfo") as GameObject;
        goShowGoldInfo = Find("goShowGoldInfo") as GameObject;
        goShowDiamondInfo = Find("goShowDiamondInfo") as GameObject;

        goBuyPower = Find("goBuyPower") as GameObject;
        goBuyDiamond = Find("goBuyDiamond") as GameObject;
        currentMissionLabel = Find("currentMissionLabel") as UILabel;
        // The mission label's parent panel starts hidden; UpdateMainMission shows it only when the
        // main mission is in the accepted state.
        NGUITools.SetActive(currentMissionLabel.transform.parent.gameObject, false);
        //currentMissionPacel背景
        currentGrow = Find("currentGrow") as GameObject;
        currentGrowTitleLabel = Find("currentGrowTitleLabel") as UILabel;
        currentGrowLabel = Find("currentGrowLabel") as UILabel;
        // The grow panel starts hidden and only UpdateCurrentGrow shows it, once a mission with a
        // positive show_num is found. Its two labels are made active now, so they appear together
        // with the panel.
        currentGrow.SetActive(false);
        currentGrowTitleLabel.gameObject.SetActive(true);
        currentGrowLabel.gameObject.SetActive(true);
        // showVo is assigned by findShowVo; it is cleared here and at the start of each
        // UpdateCurrentGrow.
        showVo = null;
        /**
         * 添加话题按钮列
         * 
         */
        GameObject container = Find("tipsButtonContainer") as GameObject;
        // Adds MainUILeftTipButton only if the container lacks one, so a second Initialize does
        // not stack components.
        NGUITools.AddMissingComponent<MainUILeftTipButton>(container);
        sprite_smallrole = Find("Sprite_SmallRole") as UISpriteAnimation;
        sprite_smallrole_effect = Find("Sprite_RoleEffect") as GameObject;
        label_target = Find("Label_Target") as UILabel;

        // Registration uses goShowPowerInfo and the other nodes found above, so it has to come
        // after the lookups. The three calls then fill labels from GlobalData as it stands. The
        // mission line and grow panel are not filled here and stay hidden until a mission message
        // arrives.
        initEventListener();
        UpdateVipLevel();
        UpdateRoleInfo();
        UpdateDanGrading();
    }

    protected void initEventListener() {
        Messenger.AddListener(RoleEvent.ROLE_GC_INIT_INFO.ToString(), UpdateRoleInfo);
        Messenger.AddListener<bool>(RoleEvent.ROLE_EXP1.ToString(), onUpdateExp1);
        Messenger.AddListener(RoleEvent.ROLE_GC_VIP_UPGRADE_PUSH.ToString(), GC_VIP_UPGRADE_PUSH);
        Messenger.AddListener(RoleEvent.ROLE_GC_VIP_GOODS_LIST.ToString(), GC_VIP_GOODS_LIST);
        Messenger.AddListener<int>(RoleEvent.ROLE_GC_VIP_RECEIVE_GOODS.ToString(), GC_VIP_RECEIVE_GOODS);
        Messenger.AddListener(VipShopEvent.Vip_Relic_Open_Tips.ToString(), ShowShopTips);
        Messenger.AddListener(PlayerInformationEvent.Change_Player_Name.ToString(), onPlayerNameChange);

        Messenger.AddListener<int>(PlayerEvent.Gold_Change.ToString(), onGoldChange);
        Messenger.AddListener<int>(PlayerEvent.Diamond_Change.ToString(), onDiamondChange);
        Messenger.AddListener(PlayerEvent.Power_Change.ToString(), onPowerChange);

        Messenger.AddListener(PlayerInformationEvent.Change_PlayerIcon.ToString(), PlayerUpdateIconCallback);

        Messenger.AddListener<GcMissionVo>(MissionEvent.MissionMessage_GC_COMPLETE.ToString(), UpdateMission);
        Messenger.AddListener<GcMissionVo>(MissionEvent.MissionMessage_GC_ACCEPT.ToString(), UpdateMission);
        // MISSION_TIP refreshes only the grow panel. Accept and complete refresh both the
        // main-mission line and the grow panel through UpdateMission.
        Messenger.AddListener(MissionEvent.MISSION_TIP.ToString(), UpdateCurrentGrow);

        Messenger.AddListener(PlayerEvent.CALLBACK_DanGrading.ToString(), UpdateDanGrading);

        Messenger.AddListener(ResourceTipEvent.NoPowerToBuy.ToString(), NoPowerToBuy);
        Messenger.AddListener(ResourceTipEvent.OnBuyDiamond.ToString(), OnBuyDiamond);
        Messenger.AddListener(ResourceTipEvent.OnBuyGold.ToString(), OnBuyGold);


        // NGUI's onPress fires with true on press and false on release, so each info tooltip shows
        // while held and hides when let go.
        UIEventListener.Get(goShowPowerInfo).onPress = OnShowPowerInfo;
        UIEventListener.Get(goShowGoldInfo).onPress = OnShowGoldInfo;
        UIEventListener.Get(goShowDiamondInfo).onPress = OnShowDiamondInfo;
        // onClick is assigned rather than added, so it replaces any earlier delegate on these
        // objects.
        UIEventListener.Get(goBuyPower).onClick = (GameObject o) => { OnBuyPower(); };
        UIEventListener.Get(goBuyDiamond).onClick = (GameObject o) => { OnBuyDiamond(); };
    }

    void OnShowPowerInfo(GameObject go, bool state)
    {
        // The sound plays on both press and release, before the state is checked.
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        if (state)
        {
            Vector3 worldPos = new Vector3(380, 182, 0);
            string currentHave;
            // The bought count is total minus remaining; for example, total 10 and remaining 7
            // gives 3/10.
            string buyTimes = LS.Str("strength_buy_times") + (GlobalData.PlayerVo.TotalPurchaseFatigueTime - GlobalData.PlayerVo.RemainingPurchaseFatigueTime) + "/" + GlobalData.PlayerVo.TotalPurchaseFatigueTime; //购买次数：x/x
            string desc = LS.Str("strength_desc");//显示说明文字
            // At or above max power no automatic recovery happens, so the highlighted max hint
            // replaces the recovery text.
            if (GlobalData.PlayerVo.CurrPower >= GlobalData.PlayerVo.MaxPower)
            {
                currentHave = "[ffee00]" + LS.Str("strength_max_hint") + "[-]" + "\n" + buyTimes;//体力已为最大值，不会自动恢复
                ApplicationGlobal.tooltip.PropertyTooltip.Show(worldPos, "900105", currentHave, desc);
            }
            else {
                currentHave = LS.Str("strength_auto_response") + "\n" + buyTimes;//自动恢复提示
                ApplicationGlobal.tooltip.PropertyTooltip.Show(worldPos, "900105", currentHave, desc, 0, true);
            }
        }
        else
        {
            ApplicationGlobal.tooltip.PropertyTooltip.Hide();
        }
    }
    void OnShowGoldInfo(GameObject go, bool state)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        if (state)
        {
            Vector3 worldPos = new Vector3(165, 182, 0);
            string goldID = "900102";//金币的ID
            string currentHave = LS.Str("strength_current_have") + GlobalData.PlayerVo.gold + "[-]" + LS.Str("strength_a");//当前拥有金币n个
            string desc = LS.Str("strength_golb_desc");//说明：获取金币的文字
            ApplicationGlobal.tooltip.PropertyTooltip.Show(worldPos, goldID, currentHave, desc);
        }
        else
        {
            ApplicationGlobal.tooltip.PropertyTooltip.Hide();
        }
    }

    void OnShowDiamondInfo(GameObject go, bool state)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        if (state)
        {
            Vector3 worldPos = new Vector3(-102, 182, 0);
            string diamondID = "900101";//钻石的ID
            string currentHave = LS.Str("strength_current_have") + "[00ff00]" + GlobalData.PlayerVo.diamond + "[-]" + LS.Str("strength_a");//当前拥有钻石n个
            string desc = LS.Str("strength_diamond_desc");//说明：获取钻石的文字
            ApplicationGlobal.tooltip.PropertyTooltip.Show(worldPos, diamondID, currentHave, desc);
        }
        else
        {
            ApplicationGlobal.tooltip.PropertyTooltip.Hide();
        }
    }

    private void OnBuyGold()
    {
        // Reached only through the OnBuyGold message; no gold button is wired in this class.
        WindowStack.Instance.OpenWindow(WindowResId.GoldenTouchPanel);
    }

    private void OnBuyDiamond()
    {
        AudioManager.Play(AudioEnum.Audio_First_Window);
        // With recharge switched off, only an error tooltip shows and no window opens.
        if (!GameCommonValue.OpenRecharge) {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
            return;
        }

        AudioManager.Play(AudioEnum.Audio_First_Window); //购买钻石 播充值界面的打开音效
        WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);//充值页面
    }

    /// <summary>
    /// 购买体力
    /// </summary>
    private void OnBuyPower()
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        int buytimes = GlobalData.PlayerVo.TotalPurchaseFatigueTime; //总购买次数
        int remaintimes = GlobalData.PlayerVo.RemainingPurchaseFatigueTime;//剩余购买次数
        // currentbuytimes counts this purchase from 1: total 10 with 10 remaining makes this the
        // first buy.
        int currentbuytimes = buytimes - remaintimes + 1;//当前要购买的次数
        // The cost is 60 per step, rising one step every three purchases and capped at 500.
        // Purchases 1–2 cost 60, 3–5 cost 120 and 6–8 cost 180. From the 24th on the cap applies,
        // since floor(24/3+1)*60 = 540.
        int cost = Mathf.Min(Mathf.FloorToInt(currentbuytimes/3.0f+1) * 60, 500);
        //购买体力将消耗y钻石，确认购买吗？
        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(string.Format(LS.Str("strength_buy_hint"), cost), delegate
        {
            // The balance is checked when the player confirms, not when the alert opens, against
            // the cost fixed when the alert was built.
            if (GlobalData.PlayerVo.diamond < cost)
            {
                //钻石不足, 是否前往充值？
                AudioManager.Play(AudioEnum.Audio_Tips_Window);
                ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("strength_buy_not_diamond"), delegate
                {
                    // Repeats the recharge gate from OnBuyDiamond, because this second alert opens
                    // the shop window directly.
                    if (!GameCommonValue.OpenRecharge) {
                        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                        return;
                    }

                    AudioManager.Play(AudioEnum.Audio_First_Window); //购买钻石 播充值界面的打开音效
                    WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);//充值页面
                });
            }
            else
            {
                // Only this branch sends the purchase request. No label is changed here; the shown
                // values change only through the change messages or UpdateRoleInfo.
                PlayerModel.Instance.CG_BUY_RATIONS();
            }
        });
    }

    /// <summary>
    /// Opens the no-power window in answer to the NoPowerToBuy message and lets it fill itself
    /// through SetData.
    /// </summary>
    void NoPowerToBuy()
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        NoPowerTipPanel panel = WindowStack.Instance.OpenWindow(WindowResId.NoPowerTipPanel) as NoPowerTipPanel;
        panel.SetData();
    }

    /// <summary>
    /// Both updates ignore the message argument and re-read mission state from GlobalData.
    /// </summary>
    void UpdateMission(GcMissionVo missionVo) {
        UpdateMainMission(missionVo);
        UpdateCurrentGrow();
    }

    void UpdateMainMission(GcMissionVo arg1) {
        TaskData taskData = GlobalData.MissionDataMng.GetMainMission();
        // A null m is treated the same as a mission that is not in the accepted state.
        listMission m = GlobalData.MissionDataMng.GCMissionVo.GetMissionById(taskData.id);
        // The main task's accepted state decides both the mission line and where the grow panel
        // sits. With the line shown, the grow panel moves down to y -390.2; otherwise it moves up
        // to y -326 and takes the line's place.
        if(m != null && m.missionState == GcMissionVo.MissionState_ACCEPT){
            currentMissionLabel.text = taskData.name;
            NGUITools.SetActive(currentMissionLabel.transform.parent.gameObject, true);
            currentGrow.transform.localPosition = new Vector3(116.9f, -390.2f, 0);
        }else{
            NGUITools.SetActive(currentMissionLabel.transform.parent.gameObject, false);
            currentGrow.transform.localPosition = new Vector3(116.9f, -326, 0);
        }
    }

    void UpdateCurrentGrow() {
        Dictionary<int, GrowMissionVO> rewardMissions = GlobalData.GrowMissionMng.RewardMissions;
        Dictionary<int, GrowMissionVO> unFinishedMissions = GlobalData.GrowMissionMng.UnfinishedMissions;
        // Clearing showVo first means a panel from an earlier call cannot stay up when no mission
        // qualifies.
        showVo = null;
        int showTab = -1;//显示优先值
        // The first search's showTab is passed into the second, so an unfinished mission wins only
        // with a strictly smaller show_num than every reward mission. For example, reward 3 and
        // unfinished 2 picks the unfinished one, while a tie at 3 keeps the reward mission.
        showTab = findShowVo(rewardMissions, showTab);//已完成优先
        showTab = findShowVo(unFinishedMissions, showTab);//未完成其次
        if (showVo != null)
        {
            if (showVo.State == GrowMissionState.Finish)
            {
                currentGrowTitleLabel.text = LS.Str("bigMapModule_growFinish");
            }
            else
            {
                currentGrowTitleLabel.text = LS.Str("bigMapModule_growUnfinish");
            }
            currentGrowLabel.text = showVo.StaticData.info;
            currentGrow.SetActive(true);
        }
        else {
            currentGrow.SetActive(false);
        }
        
    }

    /// <summary>
    /// Returns the smallest positive show_num seen so far and sets showVo to that mission as a side
    /// effect. Entries with show_num of 0 or below are skipped, and a null dictionary returns
    /// showTab unchanged. Keys are copied to a list and each value is looked up by key; among equal
    /// values, the first in enumeration order stays.
    /// </summary>
    int findShowVo(Dictionary<int, GrowMissionVO> data, int showTab) {
        if (data != null)
        {
            int length = data.Count;
            List<int> keys = data.Keys.ToList();
            for (int i = 0; i < length; i++)
            {
                int k = keys[i];
                GrowMissionVO vo = data[k];
                int tab = vo.StaticData.show_num;
                if (tab > 0)
                {
                    // A showTab of 0 or below means no candidate yet, so the first positive tab is
                    // taken as is.
                    if (showTab <= 0)
                    {
                        showTab = tab;
                        showVo = vo;
                    }
                    else if (showTab > tab){
                        showTab = tab;
                        showVo = vo;
                    }
                }
            }
        }
        return showTab;
    }

    /// <summary>
    /// Removes every listener added in initEventListener, one for one. A listener added there
    /// without a matching removal here would keep calling into this panel after it is gone.
    /// </summary>
    public override void Dispose()
    {
        Messenger.RemoveListener(RoleEvent.ROLE_GC_INIT_INFO.ToString(), UpdateRoleInfo);

        Messenger.RemoveListener<bool>(RoleEvent.ROLE_EXP1.ToString(), onUpdateExp1);
        Messenger.RemoveListener(RoleEvent.ROLE_GC_VIP_UPGRADE_PUSH.ToString(), GC_VIP_UPGRADE_PUSH);
        Messenger.RemoveListener(RoleEvent.ROLE_GC_VIP_GOODS_LIST.ToString(), GC_VIP_GOODS_LIST);
        Messenger.RemoveListener<int>(RoleEvent.ROLE_GC_VIP_RECEIVE_GOODS.ToString(), GC_VIP_RECEIVE_GOODS);
        Messenger.RemoveListener(VipShopEvent.Vip_Relic_Open_Tips.ToString(), ShowShopTips);
        Messenger.RemoveListener(PlayerInformationEvent.Change_Player_Name.ToString(), onPlayerNameChange);

        Messenger.RemoveListener<int>(PlayerEvent.Gold_Change.ToString(), onGoldChange);
        Messenger.RemoveListener<int>(PlayerEvent.Diamond_Change.ToString(), onDiamondChange);
        Messenger.RemoveListener(PlayerEvent.Power_Change.ToString(), onPowerChange);

        Messenger.RemoveListener(PlayerInformationEvent.Change_PlayerIcon.ToString(), PlayerUpdateIconCallback);

        Messenger.RemoveListener<GcMissionVo>(MissionEvent.MissionMessage_GC_COMPLETE.ToString(), UpdateMission);
        Messenger.RemoveListener<GcMissionVo>(MissionEvent.MissionMessage_GC_ACCEPT.ToString(), UpdateMission);
        Messenger.RemoveListener(MissionEvent.MISSION_TIP.ToString(), UpdateCurrentGrow);

        Messenger.RemoveListener(PlayerEvent.CALLBACK_DanGrading.ToString(), UpdateDanGrading);
        Messenger.RemoveListener(ResourceTipEvent.NoPowerToBuy.ToString(), NoPowerToBuy);
        Messenger.RemoveListener(ResourceTipEvent.OnBuyDiamond.ToString(), OnBuyDiamond);
        Messenger.RemoveListener(ResourceTipEvent.OnBuyGold.ToString(), OnBuyGold);

        // Stores the big map's local position in BigMapPos.RecordPos, if that child exists under
        // this panel.
        Transform transBigMap = transform.Find("BigMapClip/BigMap");
        if (transBigMap != null)
        {
            BigMapPos.RecordPos = transBigMap.localPosition;
        }
    }

    protected override void Start()
    {
        base.Start();
    }

    private void onDiamondChange(int diamond)
    {
        labelDiamond.text = diamond.ToString();
    }

    private void onGoldChange(int gold)
    {
        labelGold.text = gold.ToString();
    }

    /// <summary>
    /// Prints the passed values with ToString. It then restarts the scale and colour tweens on the
    /// current-power label from their start, so every change plays the animation again. Both tween
    /// components must be on that label.
    /// </summary>
    private void onPowerChange(object current, object max, object update)
    {
        labelPowerCur.text = current.ToString();
        labelPowerMax.text = max.ToString();
        TweenScale ts = labelPowerCur.GetComponent<TweenScale>();
        ts.ResetToBeginning();
        ts.PlayForward();
        TweenColor tc = labelPowerCur.GetComponent<TweenColor>();
        tc.ResetToBeginning();
        tc.PlayForward();
    }

    void UpdateDanGrading()
    {
        // When the rank table has no row for the chosen id, the label keeps its old text and
        // FightRankLevel is left unchanged.
        object rankData = DATA.GetItemInFileById("rank", GetRankIdByScore());
        if (rankData == null)
            return;
        RankData rankDataItem = (RankData)rankData;
        playerFightingValue.text = rankDataItem.info;
        GlobalData.FightRankLevel = rankDataItem.info;
    }

    /// <summary>
    /// Scans every rank row and keeps the id of the last one whose inclusive range [min_rank,
    /// max_rank] contains PlayerVo.Basis; with no match it returns 1. For example, rows 1:[0,999]
    /// and 2:[1000,1999] with Basis 1000 give 2. Overlapping ranges resolve to whichever matching
    /// row the dictionary yields last.
    /// </summary>
    int GetRankIdByScore()
    {
        int RankId = 1;
        Dictionary<int, object> rankList = (Dictionary<int, object>)DATA.GetItemsByFilename("rank");
        foreach (var data in rankList)
        {
            RankData rankData = (RankData)data.Value;
            if (rankData.max_rank >= GlobalData.PlayerVo.Basis && rankData.min_rank <= GlobalData.PlayerVo.Basis)
                RankId = rankData.id;
        }
        return RankId;
    }

    void onPlayerNameChange()
    {
        playerNameLabel.text = GlobalData.PlayerVo.playerName;
    }

    private void GC_VIP_UPGRADE_PUSH()
    {
        // A VIP upgrade refreshes both the level text and the reward effect; the receive and
        // goods-list messages refresh only the effect.
        UpdateVipLevel();
        updateVipTip();
    }

    private void GC_VIP_RECEIVE_GOODS(int arg1)
    {
        updateVipTip();
    }

    void ShowShopTips()
    {
        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vipshop_relic_open_tips"));
    }

    private void GC_VIP_GOODS_LIST()
    {
        updateVipTip();
    }

    void onUpdateExp1(bool isUpgrade)
    {
        // The level is read from PlayerVo; the isUpgrade flag is not used.
        playerLevelLabel.text = GlobalData.PlayerVo.Level.ToString();
    }

    void PlayerUpdateIconCallback()
    {
        playerIconSprite.spriteName = Util.Instance.GetPlayerIcon(GlobalData.PlayerVo.playerIconId);
    }

    void UpdateVipLevel()
    {
        playerVipLabel.text = string.Empty + GlobalData.VipMng.CurrentVipLevel;
    }

    void updateVipTip()
    {
        int canGetRewardVipCount = 0;
        // A null CanGetRewardVips counts as zero claimable rewards, which removes the effect.
        if(GlobalData.VipMng.CanGetRewardVips != null){
            canGetRewardVipCount = GlobalData.VipMng.CanGetRewardVips.Count;
        }
        if (canGetRewardVipCount > 0)
        {
            if (playerVipRewardTip == null)
            {
                // Created only when missing, so repeated messages while rewards are pending don't
                // stack copies. It is placed under the VIP background at scale one, 2 units up.
                playerVipRewardTip = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_vip") as GameObject;
                playerVipRewardTip.transform.parent = playerVipBg.transform;
                playerVipRewardTip.transform.localScale = Vector3.one;
                playerVipRewardTip.transform.localPosition = new Vector3(0f, 2f, 0f);
            }
        }
        else
        {
            if (playerVipRewardTip != null)
            {
                GameObject.Destroy(playerVipRewardTip);
                // The field is nulled so the next claimable reward creates a fresh effect.
                playerVipRewardTip = null;
            }
        }
    }

    /// <summary>
    /// 根据服务器传回的playerVO对象，更新所有属性
    /// </summary>
    void UpdateRoleInfo()
    {
        // Fills icon, name, level, gold, diamonds and power from PlayerVo. VIP, rank and the
        // mission panels are left to their own updates.
        PlayerVO playerVo = GlobalData.PlayerVo;
        playerIconSprite.spriteName = Util.Instance.GetPlayerIcon(GlobalData.PlayerVo.playerIconId);
        playerNameLabel.text = playerVo.playerName;
        playerLevelLabel.text = playerVo.Level.ToString();
        labelGold.text = playerVo.gold.ToString();
        labelDiamond.text = playerVo.diamond.ToString();
        labelPowerCur.text = playerVo.CurrPower.ToString();
        labelPowerMax.text = playerVo.MaxPower.ToString();
        
    }
}
