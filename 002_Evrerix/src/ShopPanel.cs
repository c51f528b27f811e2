/*
 * Drives the recharge shop dialog. Initialize looks up the widgets, wires the close and VIP
 * buttons, draws the VIP progress and subscribes to the purchase, shop-enter and VIP-upgrade
 * messages, which Dispose removes. Show requests shop data from the server if none has been
 * requested yet, and the later SHOP_ENTER_SHOP message then calls OnEnterShop; otherwise Show
 * builds the list at once. Successful purchases and VIP upgrade pushes redraw the progress, and
 * OnEnterShop fills the CustomGrid with the buyable ShopVo entries through one ShopItem template.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Civil;
using Civil.Data;
using Civil.Data.Vip;


public class ShopPanel : JallavanDialogBase
{
    private GameObject closeBtn;
    private GameObject vipBtn;
    private UILabel labelShow;
	private UILabel label_level_now;
	private UILabel label_level_next;
	private UIProgressBar progressBar;
	private UILabel progressLabel;
    private CustomGrid itemList;
    private GameObject item;
	private GameObject panelTop;
    /// <summary>
    /// The list is reused between refreshes, and OnEnterShop clears it before refilling.
    /// </summary>
    private List<System.Object> itemDataList = new List<System.Object>();

	// 初始化
	protected override void Initialize ()
	{
		base.Initialize ();
        closeBtn = Find("Button_Back") as GameObject;
        vipBtn = Find("ButtonVip") as GameObject;
        labelShow = Find("LabelString") as UILabel;
        itemList = Find("table") as CustomGrid;
        item = Find("Item") as GameObject;
		progressBar = Find ("ProgressBar") as UISlider;
		progressLabel = Find ("progressLabel") as UILabel;
		panelTop = Find("PanelTop") as GameObject;
		label_level_now = Find ("LevelNow") as UILabel;
		label_level_next = Find ("LevelNext") as UILabel;
		(Find("Label_Title") as UILabel).text = LS.Str("vip_recharge_title");
		(Find("LabelBtnVip") as UILabel).text = LS.Str("vip_recharge_privilege");

        // = replaces any earlier click handler on these buttons instead of adding to it.
        UIEventListener.Get(closeBtn).onClick = OnCloseBtnClick;
        UIEventListener.Get(vipBtn).onClick = OnVipBtnClick;
		// The VIP info is drawn once here, before any shop data request made in Show.
		UpdateVipInfo ();
		Messenger.AddListener (ShopEvent.SHOP_BUY_GOODS_SUCCEED.ToString(), OnBuyGoodsSucceed);
        Messenger.AddListener (ShopEvent.SHOP_ENTER_SHOP.ToString(), OnEnterShop);
		Messenger.AddListener (RoleEvent.GC_VIP_UPGRADE_PUSH.ToString (), GC_VIP_UPGRADE_PUSH);
	}
	protected override void Dispose ()
	{
		Messenger.RemoveListener (ShopEvent.SHOP_BUY_GOODS_SUCCEED.ToString(), OnBuyGoodsSucceed);
        Messenger.RemoveListener (ShopEvent.SHOP_ENTER_SHOP.ToString(), OnEnterShop); 
		Messenger.RemoveListener (RoleEvent.GC_VIP_UPGRADE_PUSH.ToString (), GC_VIP_UPGRADE_PUSH);
	}
	// 显示前
	protected override void Show ()
	{
        base.Show ();
        if (!GlobalData.ShopData.IsRequest)
        { 
            ShopModel.Instance.CG_SHOP_JOIN(); 
        }
        else 
        { 
            OnEnterShop(); 
        }
	}

	// 关闭按钮
    private void OnCloseBtnClick(GameObject go)
    { 
        this.Close();
	}

	// vip按钮
    private void OnVipBtnClick(GameObject go)
	{
        AudioManager.Play(AudioEnum.Audio_Popup_Window);
        WindowStack.Instance.OpenWindow(WindowResId.VipPanel);
	}

    /// <summary>
    /// Computes progress toward the next VIP level. At level 0 the target is Vips[0].ReachPay and
    /// the progress is the whole RechargeDiamond. From level 1 up to the limit, progress counts
    /// from the previous level's ReachPay: at level 2 with Vips[1].ReachPay 500, Vips[2].ReachPay
    /// 1500 and 800 recharged, the bar shows 300/1000, a value of 0.3. At or above the limit the
    /// top panel and the next-level label are hidden.
    /// </summary>
    private void UpdateVipInfo()
    { 
		VipManager vipMgr = GlobalData.VipMng; 
		int currentVipLevel = vipMgr.CurrentVipLevel;

		string description = string.Empty;
		int upgradeVipRechargeConst = 1;
		int reachPay = 0;

		panelTop.SetActive(true);
		label_level_next.gameObject.SetActive(true);

		if (currentVipLevel == 0) 
		{
			label_level_now.text = currentVipLevel.ToString();
			label_level_next.text = (currentVipLevel + 1).ToString();
			// "[49d718]" and "[-]" are NGUI color markup around the remaining amount, which at
			// level 0 is Vips[0].ReachPay minus RechargeDiamond.
			description = LS.Str("file_cs_ShopModule_0") + "[49d718]" + (vipMgr.Vips[0].ReachPay - GlobalData.ShopData.RechargeDiamond) + "[-]" + LS.Str("file_cs_ShopModule_1") + "VIP" + label_level_next.text;
			upgradeVipRechargeConst = vipMgr.Vips[0].ReachPay;
		} 
		else 
		{
			if (currentVipLevel < GameUtils.VipLevelUpperLimit) 
			{
				label_level_now.text = currentVipLevel.ToString();
				label_level_next.text = (currentVipLevel + 1).ToString();
				VipVO vipMinus = vipMgr.Vips[currentVipLevel - 1];
				// Here the amount shown is the previous level's UpgradeVipPay field, not a value
				// computed from RechargeDiamond.
				description = LS.Str("file_cs_ShopModule_0") + "[49d718]" + vipMinus.UpgradeVipPay + "[-]" + LS.Str("file_cs_ShopModule_1") + "VIP" + label_level_next.text;
				VipVO vo = vipMgr.Vips[currentVipLevel];
				reachPay = vipMgr.Vips[(currentVipLevel - 1)].ReachPay;
				upgradeVipRechargeConst = vo.ReachPay - reachPay;
			}
			else
			{
				panelTop.SetActive(false);
				label_level_next.gameObject.SetActive(false);
			}
		}
		// reachPay and upgradeVipRechargeConst keep their starting values of 0 and 1 unless a
		// branch above sets them. The 1 keeps the divisor non-zero when no level branch changes
		// it.
		int upgradeVipRecharge = GlobalData.ShopData.RechargeDiamond - reachPay;
		float progressValue = (float)upgradeVipRecharge / upgradeVipRechargeConst;
		
		progressBar.value = progressValue;
		progressLabel.text = "" + upgradeVipRecharge + "/" + upgradeVipRechargeConst;
        
		labelShow.text = description;
		label_level_now.text = GlobalData.VipMng.CurrentVipLevel.ToString ();
    }

	private void OnEnterShop()
	{
		// When the dialog is inactive the list is not built here; Show calls this method directly
		// once data has already been requested.
		if (!gameObject.activeInHierarchy)
		{
			return;
		}
        itemDataList.Clear();
        List<ShopVo> list = GlobalData.ShopData.GetShopDatasByType();
        for (int i = 0, imax = list.Count; i < imax; ++i)
        {
            ShopVo vo = list[i];
            // On a local-area network connection, the first entry is skipped when its Product is
            // "-".
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                if (vo != null && vo.Product.Equals("-") && i == 0)
                    continue;
            // Null entries and entries with IsBuy false are left out.
            if(vo == null || !vo.IsBuy)
            {
                continue;
            }
            this.itemDataList.Add(vo);
        }
        // With nothing buyable the grid is not touched, so it keeps what it showed before.
        if(itemDataList.Count == 0)
        {
            return;
        }
        // Each refresh makes a new template clone with a ShopItem component and hands it to the
        // grid together with the data list.
        GameObject clone = NGUITools.AddChild(itemList.gameObject, this.item);
		clone.SetActive(true);
		clone.AddComponent<ShopItem>();
		this.itemList.SetData(itemDataList, clone);
	}
	private void GC_VIP_UPGRADE_PUSH()
	{
		UpdateVipInfo ();
	}
	private void OnBuyGoodsSucceed()
	{
		AudioManager.Play(AudioEnum.Audio_Tips_Window);
		ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ShopModule_5"));
		UpdateVipInfo();
	}
}
