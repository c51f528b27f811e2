/*
 * Runs the store dialog. OnEnable asks the server for the goods of the current store type, and the
 * GC_GET_GOODS_SUCCESS reply makes SetStoreData fill the title, refresh info and a grid of
 * StoreItemControl cells. A cell click arrives as SHOW_BUY_PANEL and opens BuyItemPanel; its
 * confirm button goes through BuyItemCallBack and CheckConsume before the buy is sent, and a
 * GC_BUY_GOODS_SUCCESS reply redraws the grid. The refresh button asks for confirmation, checks
 * the cost the same way and sends the refresh request. The three messenger listeners added in
 * Initialize are removed in Dispose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.utils;
using Civil.Const;

public class StorePanel:JallavanDialogBase
{
	private StoreVO currentStore;
	
	UIButton backBtn;
	
	UIButton refreshBtn;
	
	UILabel titleLabel;
	
	UILabel refreshInfoLabel;
	
	UILabel talkLabel;
	
	CustomGrid itemGrid;
	
	UISprite talkSprite;
	
	GameObject storerTexture;
	
	/// <summary>
	/// The store talk table is keyed from 1 up to its count. OnChangeTalk loads it again if it is
	/// null.
	/// </summary>
	private Dictionary<int, object> talkData;
	
	/// <summary>
	/// This is true while the talk bubble is shown; it blocks a new line until HideTalk clears it
	/// after three seconds.
	/// </summary>
	bool isShowTalk;
	
	UILabel refreshTimes;//当前商店剩余刷新次数
	
	/// <summary>
	/// The value stored here is the grid cell index broadcast by StoreItemControl, and it is used
	/// as the key into StoreGoods.
	/// </summary>
	int currentItemId;//当前点击购买的商品Id
	
	#region 重写事件
	protected override void OnEnable()
	{
		base.OnEnable();
		
		// The reply is handled by GC_STORE_GET_GOODS, which redraws the panel.
		StoreDataModel.Instance.CG_STORE_GET_GOODS((short)GlobalData.StoresBaseVO.CurrentType);
	}
	
	protected override void Initialize ()
	{
		base.Initialize ();
		
		backBtn = this.Find("BackBtn")as UIButton;
		
		refreshBtn = this.Find("RefreshBtn") as UIButton;
		
		talkSprite = this.Find("TalkSp")as UISprite;
		
		storerTexture = this.Find("StorerTex")as GameObject;

		itemGrid = this.Find("StoreItemGrid") as CustomGrid;
		
		titleLabel = this.Find("TitleLbl")as UILabel;
		
		refreshInfoLabel = this.Find("RefreshInfoLbl")as UILabel;
		
		talkLabel = this.Find("TalkLbl")as UILabel;

        refreshTimes = this.Find("lblRefreshTimes") as UILabel;
		
		(this.Find("RefreshButtonLbl") as UILabel).text = LS.Str("common_refresh");

        talkData = DATA.GetItemsByFilename("store_talk") as Dictionary<int, object>;
		
		UIEventListener.Get(this.backBtn.gameObject).onClick += OnClickBack;
		
		UIEventListener.Get(this.refreshBtn.gameObject).onClick += OnRefreshStore;
		// the store shown until its goods come: no refresh left to spend
		currentStore = GlobalData.StoresBaseVO.CurrentStore;
		refreshBtn.isEnabled = currentStore.Times > 0;

        UIEventListener.Get(this.storerTexture).onClick += OnChangeTalk;

		Messenger.AddListener<int>(StoreEvent.GC_GET_GOODS_SUCCESS.ToString(), GC_STORE_GET_GOODS);
		
		Messenger.AddListener<int>(StoreEvent.GC_BUY_GOODS_SUCCESS.ToString(), GC_STORE_BUY_GOODS);
		
		Messenger.AddListener(StoreEvent.SHOW_BUY_PANEL.ToString(), ShowBuyPanel);
	}

	/// <summary>
	/// 请求商店数据
	/// </summary>
	private void RefreshStore()
	{
		// CurrentConsume was computed by CetConsume in OnRefreshStore before the confirmation
		// alert was shown.
		CheckConsume(currentStore.CurrentConsume.id, SendCmdRefreshStore);
	}
	
	/// <summary>
	/// Gold is checked before diamonds. A gold cost the player can pay runs the callback at once; a
	/// gold shortfall raises an alert that offers GoldenTouchPanel. A diamond cost works the same
	/// way, with its alert leading to BuyItemAlertCallBack; for example, a cost of 50 diamonds with
	/// 30 held fails 30 &gt;= 50 and shows the alert. When both costs are 0, the callback never
	/// runs.
	/// </summary>
	private void CheckConsume(int consumeId, System.Action callback)
	{
		bool isConsumeEnough = false;
		
		ConsumeStruct consumeStruct = GlobalData.ConsumeDataMng.GetConsumeById(consumeId);
		if(consumeStruct.consume_gold > 0)
		{
			var haveGold = GlobalData.PlayerVo.gold;
			isConsumeEnough = haveGold >= consumeStruct.consume_gold;
			//提示金币不足
			if(isConsumeEnough)
			{
				callback();
				// Returning here skips the diamond check once gold has paid.
				return;
			}else
			{
				ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("common_not_gold"), () =>
				{
					AudioManager.Play(AudioEnum.Audio_First_Window);
					WindowStack.Instance.OpenWindow(WindowResId.GoldenTouchPanel, this, true);
				});
			}
		}
		if(consumeStruct.consume_diamond > 0)
		{
			var haveDiamond = GlobalData.PlayerVo.diamond;
			
			isConsumeEnough = haveDiamond >= consumeStruct.consume_diamond;
			//提示钻石不足
			if(isConsumeEnough)
			{
				callback();
			}else
			{
				ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("file_cs_StoreModule_0"), BuyItemAlertCallBack);
			}
		}
	}
	
	private void SendCmdRefreshStore()
	{
		StoreDataModel.Instance.CG_STORE_REFRESH_GOODS((short)currentStore.BaseStoreData.id);		
	}
	
	private void ShowBuyPanel(object arg1, object itemmodelid)
	{
		// arg1 is the cell index; it is kept so that BuyItemCallBack and SendCmdBuyItem can find
		// the same goods.
		currentItemId = (int)arg1;
		var buyItemPanel = WindowStack.Instance.OpenWindow(WindowResId.BuyItemPanel, this, false) as BuyItemPanel;
		if(null == buyItemPanel)
		{
			return;
		}
		// State 0 is passed, and BuyItemCallBack becomes the action of the buy panel's button.
		buyItemPanel.UpdateInfo((int)itemmodelid, 0, BuyItemCallBack);
	}

	private void BuyItemCallBack()
	{
		StoreItemVO storeItemVO  = currentStore.StoreGoods[currentItemId];
		if(null==storeItemVO)
		{
			return;
		}
		// The buy request is sent only through CheckConsume, that is, only when the goods' cost
		// can be paid.
		CheckConsume(storeItemVO.BaseData.consumeId, SendCmdBuyItem);
	}
	
	private void SendCmdBuyItem()
	{
		
		StoreItemVO storeItemVO  = currentStore.StoreGoods[currentItemId];
		if(null==storeItemVO)
		{
			return;
		}

		// The request carries the store type, the goods id and the cell index.
		StoreDataModel.Instance.CG_STORE_BUY_GOODS((int)GlobalData.StoresBaseVO.CurrentType, storeItemVO.goodsId, currentItemId);
	}

	private void BuyItemAlertCallBack()
	{
        if (!GameCommonValue.OpenRecharge)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
            return;
        }
        AudioManager.Play(AudioEnum.Audio_First_Window);
        WindowStack.Instance.OpenWindow(WindowResId.ShopPanel, this, true);
	}
	
	private void GC_STORE_BUY_GOODS(int arg1)
	{
		// The grid redraws from its data, which lets cells such as StoreItemControl show their
		// bought state.
		itemGrid.UpdateData();
		
		refreshTimes.text = string.Format(LS.Str("shop_refresh_times"), currentStore.Times);
	}
	
	/// <summary>
	/// 收到服务器响应的商店数据
	/// </summary>
	/// <param name="arg1"></param>
	private void GC_STORE_GET_GOODS(int arg1)
	{
		// The store is read again because the server reply may have replaced the current store
		// object.
		currentStore = GlobalData.StoresBaseVO.CurrentStore;
		StartCoroutine(SetStoreData());
	}
	
	private void OnChangeTalk(GameObject go)
	{
		if (isShowTalk) return;
		
		talkData = talkData ?? DATA.GetItemsByFilename("store_talk") as Dictionary<int, object>;
		
		if(null == talkData)
		{
			return;
		}
		// Random.Range with ints leaves out the upper bound, so keys run from 1 to Count; with
		// one entry the result is always 1.
		var randomTalkInedex = Random.Range(1, talkData.Count + 1);
		string newTalk = (talkData[randomTalkInedex] as Store_talkData).talk;
		
		// If the line drawn equals the one on screen and there is more than one line, this draws
		// again; with a single line, the repeat is shown.
		if(newTalk.Equals(talkLabel.text)&&talkData.Count>1)
		{
			OnChangeTalk(null);
		}else
		{
			isShowTalk = true;
			talkSprite.gameObject.SetActive(isShowTalk);
			talkLabel.text = newTalk;
			// The bubble is made 40 pixels wider than the text to leave padding.
			talkSprite.width = talkLabel.width + 40;
			StartCoroutine(HideTalk());
		}
	}
	
	private IEnumerator HideTalk()
	{
		yield return new WaitForSeconds(3);
		isShowTalk = false;
		NGUITools.SetActive(talkSprite.gameObject, isShowTalk);
	}
	
	private IEnumerator SetStoreData()
	{
		OnChangeTalk(null);
		
		// Refresh is enabled only while Times is above 0, so at 0 refreshes left the button is
		// disabled.
		refreshTimes.text = string.Format(LS.Str("shop_refresh_times"), currentStore.Times);
		
		refreshBtn.isEnabled = currentStore.Times > 0;
		
		titleLabel.text = currentStore.BaseStoreData.title;
		
		refreshInfoLabel.text = currentStore.InfoStrings[currentStore.CurrentIndex];
		
		List<object> items = currentStore.StoreGoodsList;
		
		// An empty goods list stops here, so the grid keeps whatever it showed before.
		if(items.Count == 0)
		{
			yield break;
		}
		
		// One StoreItem template is created under the grid, given a StoreItemControl if it lacks
		// one, and handed to the grid along with the goods list.
		GameObject itemGo = ResourceLoader.Instantiate("UI/Store/StoreItem", itemGrid.gameObject);
		NGUITools.AddMissingComponent<StoreItemControl>(itemGo);
        itemGrid.SetData(items, itemGo);
        yield return null;
	}
	
	private void OnRefreshStore(GameObject go)
	{
		// This must run before the alert text is built, since the text reads CurrentConsume.info.
		currentStore.CetConsume();
		ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("file_cs_StoreModule_1") + currentStore.CurrentConsume.info, RefreshStore);
	}
	
	#endregion
	
	private void OnClickBack(GameObject go)
	{
		// Clearing the flag lets the next talk click show a line.
		isShowTalk = false;
		StopCoroutine(HideTalk());
        Close();
	}
	
	/// <summary>
	/// The listeners added in Initialize are removed here, so the messenger no longer calls into
	/// this panel.
	/// </summary>
	protected override void Dispose()
	{
		Messenger.RemoveListener<int>(StoreEvent.GC_GET_GOODS_SUCCESS.ToString(), GC_STORE_GET_GOODS);
		
		Messenger.RemoveListener<int>(StoreEvent.GC_BUY_GOODS_SUCCESS.ToString(), GC_STORE_BUY_GOODS);
		
		Messenger.RemoveListener(StoreEvent.SHOW_BUY_PANEL.ToString(), ShowBuyPanel);
	}
}
