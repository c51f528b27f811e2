/*
 * Shows a popup for one city on the voyage map: its name, description, sweep rewards, conquest
 * progress and remaining attempts, with buttons to sweep, buy attempts and fight. SetData(id)
 * fills every widget from the city's static data and the player's state for that city, and it
 * keeps the id for later calls. Two Messenger events keep the popup current while it is open: one
 * re-runs SetData and the other redraws the count label. The sweep button's sprite colour also
 * serves as its enabled state. SetData paints it black until the city's score reaches MaxConquer,
 * and the click handler checks that colour.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 点击城池
/// </summary>
public class BigSailCityPanel : JallavanDialogBase 
{
    /// <summary>
    /// Local y positions for the sweep button. The higher value is used while the conquest bar is
    /// visible, so the button sits clear of the bar.
    /// </summary>
    const float yLocAreadyConquer = 138;
    const float yLocNotConquer = 167;
    private GameObject button_close;
    private UIButton  button_fight;
    private UILabel label_name;
    private UILabel label_info;
    /// <summary>
    /// -1 means SetData has not run yet. NetUpdateInfo and Fight both check for this value before
    /// they use the id.
    /// </summary>
    private int curCityId = -1;
    private CitySystemItemVo curCity;
    private CitySystemDungeonVo curDungeon;
    /// <summary>
    /// Reward icons cloned by the last SetData call. They are kept here so the next refresh can
    /// destroy them first.
    /// </summary>
    private List<GameObject> sweepItem = new List<GameObject>();
    /// <summary>
    /// A hidden template object that is cloned once for each sweep reward.
    /// </summary>
    private GameObject sweepItemPref;
    private UIGrid sweepOutGrid;
    private GameObject sweepOutObj;
    private UILabel label_count;
    private GameObject sweepBtn;
    private GameObject buyCountBtn;
    private GameObject conquerWhole;
    private UILabel conquerLbl;
    private UISprite conquerProgress;
    private UILabel label_sweep;
    private UILabel Label_Zhengfudu;
    private UILabel label_BiaoqianMiaoshu;
    private UILabel label_BiaoqianChanchu;
    private UILabel label_Cishu;

    private BigSailPanel bigSailModule;
    public BigSailCityPanel()
    {
        
    }
    protected override void Initialize()
    {
        button_close = Find("button_close");
        button_fight = Find("button_fight");
        sweepBtn = Find("sweepBtn");
        buyCountBtn = Find("buyCountBtn");
        label_Cishu = Find("label_Cishu");
        label_sweep = Find("label_sweep");
        label_name = Find("label_name");
        // The labels that only show fixed text are localised once here. Dynamic text is filled in
        // by SetData and UpdateCountInfo.
        label_sweep.text = LS.Str("bigsail_sweep");
        label_Cishu.text = LS.Str("biasail_times");
        Label_Zhengfudu = Find("Label_Zhengfudu");
        Label_Zhengfudu.text = LS.Str("bigsail_zhenfudu");
        label_BiaoqianMiaoshu = Find("label_BiaoqianMiaoshu");
        label_BiaoqianMiaoshu.text = LS.Str("bigsail_few_info");
        label_BiaoqianChanchu = Find("label_BiaoqianChanchu");
        label_BiaoqianChanchu.text = LS.Str("biasail_output");
        label_info = transform.FindChild("Label_Info").GetComponent<UILabel>();
        label_count = transform.FindChild("CishuLabel").GetComponent<UILabel>();
        sweepItemPref = transform.FindChild("Sweep/Item").gameObject;
        sweepOutObj = transform.FindChild("Sweep/Grid").gameObject;
        sweepOutGrid = sweepOutObj.GetComponent<UIGrid>();


        conquerWhole = transform.FindChild("Conquer").gameObject;
        conquerLbl = conquerWhole.transform.FindChild("ConquerLabel").gameObject.GetComponent<UILabel>();
        conquerProgress = conquerWhole.transform.FindChild("ConquerProgress").gameObject.GetComponent<UISprite>();
        
        
        UIEventListener.Get(button_close).onClick = OnClose;
        EventDelegate.Add(button_fight.onClick, OnFight);
        UIEventListener.Get(sweepBtn).onClick = OnSweepBtnClick;
        UIEventListener.Get(buyCountBtn).onClick = OnBuyBtnClick;
        // These subscriptions must match the two RemoveListener calls in Dispose, or handlers stay
        // registered after the panel is gone.
        Messenger.AddListener("BigSailEvent_NetUpdateInfo", NetUpdateInfo);
        Messenger.AddListener("BigSailEvent_UpdateCount", UpdateCountInfo);
    }

    protected override void Dispose()
    {
        Messenger.RemoveListener("BigSailEvent_NetUpdateInfo", NetUpdateInfo);
        Messenger.RemoveListener("BigSailEvent_UpdateCount", UpdateCountInfo);
    }

    /// <summary>
    /// 设置大航海模块
    /// </summary>
    /// <param name="module"></param>
    public void SetBigSailModule(BigSailPanel module)
    {
        this.bigSailModule = module;
    }

    void UpdateCountInfo()
    {
        // Shows "left/max" from the shared voyage state. For example, 3 attempts left out of 5
        // gives "3/5".
        int left = GlobalData.BigSailVO.leftCount;
        int max = GlobalData.BigSailVO.maxCount;
        label_count.text = "" + left + "/" + max;
    }

    void NetUpdateInfo()
    {
        // Refreshes only a visible popup that already has a city. Network updates that arrive
        // before the first SetData, or while the popup is hidden, are ignored.
        if (gameObject.activeSelf && curCityId > -1)
        {
            SetData(curCityId);
        }
    }
    void OnSweepBtnClick(GameObject obj)
    {
        UISprite sprite = sweepBtn.GetComponent<UISprite>();
        // Black is the colour SetData gives the button when the conquest score is below
        // MaxConquer. In that state sweeping is refused and an error tooltip is shown.
        if (sprite.color == Color.black)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("bigsail_ZhengFuDuWeiDaDao"));
            return;
        }
        //弹出扫荡
        BigSailSweepPanel panel = WindowStack.Instance.OpenWindow(WindowResId.BigSailSweepPanel, this, false) as BigSailSweepPanel;
        panel.SetID(curCityId);
    }
    void OnBuyBtnClick(GameObject obj)
    {
        int vipLevel = GlobalData.VipMng.CurrentVipLevel;
        // A limit of 0 means the player's VIP level allows no purchases. The message then names
        // the level just above LessVipLevel() as the level that unlocks buying.
        int maxTime = GlobalData.BigSailDataManager.BuyTime(vipLevel);
        if (maxTime == 0)
        {
            int vipOpenLevel = GlobalData.BigSailDataManager.LessVipLevel() + 1;
            ApplicationGlobal.tooltip.TooltipErrorMessage(string.Format(LS.Str("bigsail_vipdjd"), vipOpenLevel));
            return;
        }
        int curTime = GlobalData.BigSailVO.curBuyCount;
        if (curTime >= maxTime)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(string.Format(LS.Str("bigsail_cishubugou"), vipLevel, maxTime));
            return;
        }
        // The price is looked up for the next purchase. For example, with 2 purchases already
        // made, GetBuyData(3) gives the price of the third.
        curTime++;
        Channel_buy_times_priceData buyInfo = GlobalData.BigSailDataManager.GetBuyData(curTime);
        int price = buyInfo.price;
        // price is captured when the click happens. The diamond check and the buy request run only
        // if the player confirms the dialog.
        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(string.Format(LS.Str("bigsail_shifougoumai"), price), () =>
        {
            // When diamonds are short, a second dialog offers the shop instead. The shop opens
            // only if recharge is enabled.
            if (GlobalData.PlayerVo.diamond < price)
            {
                AudioManager.Play(AudioEnum.Audio_Tips_Window);
                ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("common_zuanshibugou"), () =>
                {
                    if (!GameCommonValue.OpenRecharge)
                    {
                        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                    }
                    else
                    {
                        AudioManager.Play(AudioEnum.Audio_First_Window);
                        WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);  
                    }
                });
                return;
            }
            BigSailModel.Instance.CG_CHANNEL_BUY();
        });
    }
    private void OnFight()
    {
        // The popup is hidden before the lineup window opens. The fight itself starts later
        // through the Fight callback stored in StartFightFun.
        gameObject.SetActive(false);
        AudioManager.Play(AudioEnum.Audio_First_Window);
        GlobalData.StartFightFun = Fight;
        GameCommonValue.Battle = BattleType.bigsail;
        WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel, this); 
    }
    private void Fight()
    {
        // Sends the fight request only if a city was set. It uses the id stored by the last
        // SetData call.
        if (curCityId > -1)
        {
            BigSailModel.Instance.CG_CHANNEL_FIGHT(curCityId);
        }
    }
    private void OnClose(GameObject obj) {
        Close();
    } 
    
    public void SetData(int id) {
        curCityId = id;
        Channel_dunData vo = GlobalData.BigSailDataManager.GetData(id);
        label_name.text = vo.name;
        label_info.text = vo.description;
        int sweepOutId = vo.sweep_out_put_id;
        // Previous reward icons are destroyed before the list is rebuilt, so repeated refreshes do
        // not pile up icons under the grid.
        for (int i = 0; i < sweepItem.Count; i++) {
            UnityEngine.GameObject.Destroy(sweepItem[i]);
        }
        sweepItem.Clear();
        List<OutputDataBaseVO> list = GlobalData.OutputDataMng.GetNewOutPut(sweepOutId.ToString()).NewOwnLists;
        for (int i = 0; i < list.Count; i++) {
            OutputDataBaseVO output = list[i];
            ItemVo itemVo = GlobalData.ItemDataMng.GetItemData(output.outputid);
            // Each reward is a clone of the template, parented under the grid and activated. It
            // also gets a tooltip for its output entry.
            GameObject itemobj = NGUITools.AddChild(sweepOutObj, sweepItemPref);
            itemobj.SetActive(true);
            sweepItem.Add(itemobj);
            itemobj.GetComponent<CommonItem>().SetItemData(itemVo, true);
            AddTipListener(itemobj, output);
        }
        // Asks the UIGrid to lay out the new children again.
        sweepOutGrid.repositionNow = true;
        BigSailCityVO city = GlobalData.BigSailVO.CityInfo(id);
        // If there is no per-city state, the conquest bar and the sweep button keep whatever state
        // the previous SetData call gave them.
        if (city != null)
        {
            // Full conquest hides the progress bar, enables the sweep button (white) and moves the
            // button up to yLocAreadyConquer.
            if (city.score >= GlobalData.BigSailVO.MaxConquer)
            {
                conquerWhole.SetActive(false);
                sweepBtn.GetComponent<UISprite>().color = Color.white;
                Vector3 buttomLoc = sweepBtn.transform.localPosition;
                buttomLoc.y = yLocAreadyConquer;
                sweepBtn.transform.localPosition = buttomLoc;
            }
            else
            {
                conquerWhole.SetActive(true);
                Vector3 buttomLoc = sweepBtn.transform.localPosition;
                buttomLoc.y = yLocNotConquer;
                sweepBtn.transform.localPosition = buttomLoc;
                sweepBtn.GetComponent<UISprite>().color = Color.black;
                conquerLbl.text = city.score + "/" + GlobalData.BigSailVO.MaxConquer;
                // The multiply by 1.0f avoids integer division. For example, a score of 30 with
                // MaxConquer 100 gives a fill of 0.3.
                conquerProgress.fillAmount = city.score * 1.0f / GlobalData.BigSailVO.MaxConquer;
            }
        }

        // The attempt count is redrawn on every refresh, as well as on its own event.
        UpdateCountInfo();
    }

    private void AddTipListener(GameObject itemobj, OutputDataBaseVO vo)
    {
        // An existing tooltip component on the clone is reused. A new one is added only when none
        // is present.
        ItemToolTipsItemManager tip = itemobj.GetComponent<ItemToolTipsItemManager>() ;
        if (tip == null)
        {
            tip = itemobj.AddComponent<ItemToolTipsItemManager>();
        }
        SetData(tip, vo);
    }

    private void SetData(ItemToolTipsItemManager tip, OutputDataBaseVO vo)
    {
        int moduleId = 0;
        int cloudTag = vo.outputid;
        // Plain items use module id 1. Equipment, magic and all other output types use 0.
        switch (vo.ItemType)
        {
            case OutputType.item:
                moduleId = 1;
                break;
            case OutputType.equipment:
                moduleId = 0;
                break;
            case OutputType.Magic:
                moduleId = 0;
                ItemVo itemVo = GlobalData.ItemDataMng.GetItemData(vo.outputid);
                break;
            default:
                moduleId = 0;
                break;
        }
        // The output id, module id and quality (cast to a byte) are passed to the tooltip
        // component.
        tip.SetItemModuleId(vo.outputid, moduleId, (byte)vo.Quality);
    }
}
