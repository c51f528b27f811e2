/*
 * Main voyage map window. On Show it requests the voyage data, and each
 * "BigSailEvent_NetUpdateInfo" event then refreshes the castles, starts the bobbing animation on
 * one castle and scrolls the map to a target city. Castles are created once from the data
 * manager's castleLocs and are then shown or hidden from the per-location city state. Clicking a
 * castle leads to ShowUIBeforeBattle, which opens BigSailCityPanel for that city. The window also
 * shows a random tip once per first entry, a help text built on first open, and the attempt count
 * with a purchase button. Closing clears the fight-return flag and broadcasts an event for the
 * entrance effect.
 */
using System.Collections.Generic;
using UnityEngine;
using Civil.Data.BigSail;
public class BigSailPanel : JallavanDialogBase 
{
    private const string path = "UI/BigSail/";
    /// <summary>
    /// 城池父节点
    /// </summary>
    private GameObject cityParent;
    /// <summary>
    /// 城堡预设
    /// </summary>
    private GameObject castlePref;
    /// <summary>
    /// 退出按钮
    /// </summary>
    private GameObject backBtn;
    private GameObject characterCollider;
    private GameObject helpTip;
    private GameObject helpTipCollider;
    private GameObject oneTipShow;
    private GameObject rightBottom;
    private GameObject countTip;
    private GameObject addBtn;
    private UILabel countTipLabel;
    private UILabel helpTipLbl;
    private UILabel oneTipLbl;
    private bool helpTipInit = false;
    private GameObject bigMap;
    private GameObject prefab;
    private GameObject exitObj;
    private ReplaceWindowModel personModel;
    /// <summary>
    /// Castle components keyed by the location keys of castleLocs. RefreshCastles and UpDownMove
    /// look castles up by these same keys.
    /// </summary>
    private Dictionary<int, BigSailCastle> castles = new Dictionary<int, BigSailCastle>();
    public BigSailPanel() 
    { 
    
    
    }
    
   protected override void Initialize()
    {
        bigMap = Find("bigMap");
        // Gives the map its ±3200 horizontal clamp. UpdateMapCity later calls Restrict on this
        // component.
        NGUITools.AddMissingComponent<BigSailDragRestrict>(bigMap);
        cityParent = Find("cityParent");
        castlePref = Find("castlePref");
        backBtn = Find("backBtn");
        characterCollider = Find("characterCollider");
        helpTip = Find("helpTip");
        helpTipCollider = Find("helpTipCollider");
        oneTipShow = Find("oneTipShow");
        rightBottom = Find("rightBottom");
        countTip = Find("countTip");
        countTipLabel = Find("countTipLabel");
        helpTipLbl = Find("helpTipLbl");
        oneTipLbl = Find("oneTipLbl");
        addBtn = Find("addBtn");
        // All tip overlays start hidden and are shown later by their own triggers.
        helpTip.SetActive(false);
        helpTipCollider.SetActive(false);
        countTip.SetActive(false);
        oneTipShow.SetActive(false) ;
        exitObj = Find("exitObj");
        CreateEffectExit();
        UIEventListener.Get(backBtn).onClick = OnBackClick;
        UIEventListener.Get(helpTipCollider).onClick = OnHelpTipClick;
        UIEventListener.Get(characterCollider).onClick = OnCharacterClick;
        UIEventListener.Get(addBtn).onClick = AddClick;
        UIEventListener.Get(exitObj).onClick = OnBackClick;
        UITexture personTexture = characterCollider.GetComponent<UITexture>();
        // Renders a character model into the clickable texture at 512x512. Dispose removes the
        // model from the manager.
        personModel = WindowModelManager.GetInstance().AddModel<ReplaceWindowModel>(personTexture, 512, 512, 2);
        personModel.SetReplaceModelPath("Models/General/800003");


        Messenger.AddListener("BigSailEvent_NetUpdateInfo", UpdateMapCity);
        Messenger.AddListener("BigSailEvent_UpdateCount", UpdateCountInfo);
    }

    protected override void Dispose()
    {
        Messenger.RemoveListener("BigSailEvent_NetUpdateInfo", UpdateMapCity);
        Messenger.RemoveListener("BigSailEvent_UpdateCount", UpdateCountInfo);
        WindowModelManager.GetInstance().RemoveModel(personModel);
    }

    protected override void Show()
    {
        base.Show();
        // Requests the voyage state from the server. The reply drives UpdateMapCity and
        // UpdateCountInfo through the Messenger events subscribed in Initialize.
        BigSailModel.Instance.CG_CHANNEL();
        ShowOneTip();//进入界面有随机一句话显示
    }
    /// <summary>
    ///喵点特效
    /// </summary>
    private void CreateEffectExit()
    { 
      //出口特效生成
        ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_diturukou", exitObj);
    }

    #region 按钮事件
    void AddClick(GameObject obj)
    {
        int vipLevel = GlobalData.VipMng.CurrentVipLevel;
        int maxTime = GlobalData.BigSailDataManager.BuyTime(vipLevel);
        if (maxTime == 0)
        {
            int vipOpenLevel = GlobalData.BigSailDataManager.LessVipLevel()+1;
            ApplicationGlobal.tooltip.TooltipErrorMessage(string.Format(LS.Str("bigsail_vipdjd"), vipOpenLevel));
            return ;
        }
        int curTime = GlobalData.BigSailVO.curBuyCount;
        if (curTime >= maxTime)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(string.Format(LS.Str("bigsail_cishubugou"), vipLevel, maxTime));
            return;
        }
        curTime++;
        Channel_buy_times_priceData buyInfo = GlobalData.BigSailDataManager.GetBuyData(curTime);
        int price = buyInfo.price;
        // After confirmation, diamonds are checked against the price captured at click time. The
        // buy request is sent only when they cover it.
        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(string.Format(LS.Str("bigsail_shifougoumai"), price), () =>
        {
            if (GlobalData.PlayerVo.diamond < price)
            {
                AudioManager.Play(AudioEnum.Audio_Tips_Window);
                ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("common_zuanshibugou"), () => {
                    if (!GameCommonValue.OpenRecharge) {
                        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                    } else {
                        AudioManager.Play(AudioEnum.Audio_First_Window);
                        WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);  
                    }
                });
                return;
            }
            BigSailModel.Instance.CG_CHANNEL_BUY();
        });
    }
    #endregion
    /// <summary>
    /// 战斗前显示
    /// </summary>
    /// <param name="id"></param>
    public void ShowUIBeforeBattle(int id)
    {
        // A city with no state, or with state 0, cannot be opened, and the same error tooltip is
        // shown in both cases.
        BigSailCityVO vo = GlobalData.BigSailVO.CityInfo(id);
        if (vo == null)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("bigsail_qzsqygq"));
            return;
        }
        int state = vo.state;
        if (state == 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("bigsail_qzsqygq"));
            return;
        }
        // The popup needs the module reference set before SetData fills it.
        BigSailCityPanel panel = WindowStack.Instance.OpenWindow(WindowResId.BigSailCityPanel, this) as BigSailCityPanel;
        panel.SetBigSailModule(this);
        panel.SetData(id);
    }
    /// <summary>
    /// 随机显示一句话，进入大航海界面和战斗前
    /// </summary>
    private void ShowOneTip() 
    {
                RealShowOneTip();
    }
    /// <summary>
    /// DoShow
    /// </summary>
    private void RealShowOneTip()
    {
        // firstShowTip is cleared after the tip is shown, so the random tip appears only once
        // until that flag is set true again.
        if (GlobalData.BigSailVO.firstShowTip)
        {
            oneTipShow.SetActive(true);
            string[] tips = new string[5];
            int vipLevel = GlobalData.VipMng.CurrentVipLevel;
            int maxTime = GlobalData.BigSailDataManager.BuyTime(vipLevel);
            string tt5 = string.Format(LS.Str("bigsail_tip5"), vipLevel, maxTime);
            tips[0] = LS.Str("bigsail_tip1");
            tips[1] = LS.Str("bigsail_tip2");
            tips[2] = LS.Str("bigsail_tip3");
            tips[3] = LS.Str("bigsail_tip4");
            tips[4] = tt5;
            // Random.Range with ints excludes the maximum, so this gives 0 to 19 and then an index
            // from 0 to 4. For example, 13 gives tips[3].
            int index = UnityEngine.Random.Range(0, 20) % 5;
            oneTipLbl.text = tips[index];
            // Hides the tip after 2 seconds; OneTipDisppear is called by name.
            Invoke("OneTipDisppear", 2);
            GlobalData.BigSailVO.firstShowTip = false;
        }
    }

    private void OneTipDisppear()
    {
        oneTipShow.SetActive(false);
    }

    private void HelpTipLabelInit()
    {
        // The text, including the VIP purchase limit in tip 5, is built on the first open and kept
        // for the panel's lifetime.
        if (!helpTipInit)
        {
            int vipLevel = GlobalData.VipMng.CurrentVipLevel;
            int maxTime = GlobalData.BigSailDataManager.BuyTime(vipLevel);
            string tt5 = string.Format(LS.Str("bigsail_tip5"), vipLevel, maxTime);
            helpTipLbl.text = "1." + LS.Str("bigsail_tip1") + "\n"
            + "2." + LS.Str("bigsail_tip2") + "\n" +
            "3." + LS.Str("bigsail_tip3") + "\n" +
            "4." + LS.Str("bigsail_tip4") + "\n" +
            "5." + tt5;
            helpTipInit = true;
        }
    }

    void UpdateCountInfo()
    {
        // The counter appears only once the count info has arrived. Nothing in this class hides it
        // again.
        if (GlobalData.BigSailVO.GotCountInfo)
        {
            countTip.SetActive(true);
            countTipLabel.text = LS.Str("bigsail_bottomtip") +GlobalData.BigSailVO.leftCount + "/" + GlobalData.BigSailVO.maxCount;
        }
    }
    #region 点击事件
    private void OnHelpTipClick(GameObject obj)
    {
        helpTip.SetActive(false);
        helpTipCollider.SetActive(false);
    }
    private void OnBackClick(GameObject obj)
    {
        // Clearing enterFight makes the next map refresh centre on the challenge city instead of
        // the last fought city.
        GlobalData.BigSailVO.enterFight = false;
        RealQuit();
    }
    /// <summary>
    /// 关闭界面，并通知显示入口特效
    /// </summary>
    private void RealQuit()
    {
        WindowStack.Instance.CloseWindow(WindowResId.BigSailPanel);
        Messenger.Broadcast("BigSailEvent_ShowEnterEffect");
    }
    private void OnCharacterClick(GameObject obj)
    {
        helpTip.SetActive(true);
        helpTipCollider.SetActive(true);
        HelpTipLabelInit();
    }
    #endregion
    private void InitCastles()
    {
        // Creates castles only when the dictionary is empty, so later refreshes reuse the same
        // objects.
        if (castles.Count == 0)
        {
            //第一次初始化
            foreach(KeyValuePair<int, Vector3> kv in GlobalData.BigSailDataManager.castleLocs)
            {
                GameObject obj = NGUITools.AddChild(cityParent, castlePref);
                obj.SetActive(true);
                BigSailCastle castle = obj.GetComponent<BigSailCastle>();
                UIDragObject dragObj = obj.GetComponent<UIDragObject>();
                // Each castle can be dragged with momentum and stays within its panel.
                dragObj.enabled = true;
                dragObj.dragEffect = UIDragObject.DragEffect.Momentum;
                dragObj.momentumAmount = 35;
                dragObj.restrictWithinPanel = true;
                castle.SetLoc(kv.Value);
                castle.SetBigSailModule(this);
                castle.Hide();//首次初始化，全部隐藏
                castles.Add(kv.Key, castle);
            }
        }
    }

    /// <summary>
    /// 更新地图城堡
    /// </summary>
    private void RefreshCastles()
    {
        InitCastles();
        Dictionary<int, BigSailCityVO> cityDic = GlobalData.BigSailVO.GetLocCityDic();
        foreach (KeyValuePair<int, BigSailCityVO> kv in cityDic)
        {
            // Cities whose location key has no castle are logged and skipped.
            if (castles.ContainsKey(kv.Key))
            {
                castles[kv.Key].Show(kv.Value);
            }
            else
            {
                UnityEngine.Debug.LogError("not exit, " + kv.Key);
            }
        }
    }
    /// <summary>
    /// 指定id上下游动
    /// </summary>
    /// <param name="moveIndex"></param>
    private void UpDownMove(int moveIndex)
    {
        foreach (KeyValuePair<int, BigSailCastle> kv in castles)
        {
            // Only the castle at moveIndex bobs, and all others stop. Castles more than two keys
            // past it are hidden. For example, with moveIndex 2, keys 5 and higher are hidden even
            // if RefreshCastles just showed them.
            if (kv.Key == moveIndex)
            {
                kv.Value.StartMove();
            }
            else
            {
                kv.Value.StopMove();
            }

            if (kv.Key > moveIndex + 2)
            {
                kv.Value.Hide();
            }
        }
    }
    private int GetMovePointIndex()
    {
        int unConquerIndex = -1;
        Dictionary<int, BigSailCityVO> cityDic = GlobalData.BigSailVO.GetLocCityDic();
        // Cities are walked in dictionary enumeration order. The first city with state 0 returns
        // the key before it. For example, with states 1, 1, 0 on keys 1, 2, 3, the result is 2.
        foreach (KeyValuePair<int, BigSailCityVO> kv in cityDic)
        {
            if (kv.Value.state == 0)
            {
                return kv.Key - 1;//返回上一个还在移动的点
            }
            else
            {
                unConquerIndex = kv.Key;
            }
        }
        // If no city has state 0, the last key seen is used, but only while its score is below
        // MaxConquer. Otherwise the result is -1, which is also the result for an empty
        // dictionary, and no castle moves.
        if (cityDic.ContainsKey(unConquerIndex))
        {
            if (cityDic[unConquerIndex].score < GlobalData.BigSailVO.MaxConquer)
            {
                return unConquerIndex;
            }
            else
            {
                return -1;
            }
        }
        return -1; ;
    }
    /// <summary>
    /// 挑战节点，和返回需要定位的节点
    /// </summary>
    private int GetJointIndex()
    {
        int unConquerIndex = -1;
        Dictionary<int, BigSailCityVO> cityDic = GlobalData.BigSailVO.GetLocCityDic();
        foreach (KeyValuePair<int, BigSailCityVO> kv in cityDic)
        {
            // Returns the first state-0 city's key itself, not the one before it. If there is
            // none, it returns the last key seen, or -1 when the dictionary is empty.
            if (kv.Value.state == 0)
            {
                return kv.Key;
            }
            else
            {
                unConquerIndex = kv.Key;
            }
        }
        return unConquerIndex;
    }
    /// <summary>
    /// 找到在挑战的节点，进行显示
    /// </summary>
    private void UpdateMapCityWithAutoMove()
    {
        RefreshCastles();
        int index = GetMovePointIndex();
        // -1 means there is no castle to animate, so the bobbing states are left as they are.
        if (index != -1)
        {
            UpDownMove(index);
        }
    }
    /// <summary>
    /// 找到在挑战的节点，进行显示
    /// </summary>
    private void UpdateMapCity()
    {
        UpdateMapCityWithAutoMove();
        // After returning from a fight, the map centres on the city just fought instead of the
        // current challenge city.
        if (GlobalData.BigSailVO.enterFight && GlobalData.BigSailVO.lastFightId > 0)
        {
            Vector3 vec = GlobalData.BigSailDataManager.GetMapLocByCityId(GlobalData.BigSailVO.lastFightId);
            Vector3 pos = bigMap.transform.localPosition;
            // The map is shifted by the negated city x, which brings that city to the horizontal
            // centre. Restrict then clamps the result to ±3200.
            pos.x = vec.x * -1;
            bigMap.transform.localPosition = pos;
            bigMap.GetComponent<BigSailDragRestrict>().Restrict();
        }
        else
        {
            Dictionary<int, BigSailCityVO> cityDic = GlobalData.BigSailVO.GetLocCityDic();
            int unConquerIndex = GetJointIndex();
            // If GetJointIndex returns -1 or a key that is not in the dictionary, the map position
            // is left unchanged.
            if (cityDic.ContainsKey(unConquerIndex))
            {
                Vector3 vec = GlobalData.BigSailDataManager.GetMapLoc(cityDic[unConquerIndex].locId);
                Vector3 pos = bigMap.transform.localPosition;
                pos.x = vec.x * -1;
                bigMap.transform.localPosition = pos;
                bigMap.GetComponent<BigSailDragRestrict>().Restrict();
            }
        }
    }
}
