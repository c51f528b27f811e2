/*
 * Renders one recharge offer in a shop list and handles its purchase click. The list calls
 * OnSetItemData with a ShopVo, which sets the name, icon and price and either a description or a
 * countdown start. Update then refreshes the countdown about once a second through UpdateTime. A
 * click passes a 1-second throttle, the VIP level check and the currentTimes check before the
 * price and id go to the SDK Pay call.
 */
using System;
using UnityEngine;
using Civil.Data;
using Civil.CommonItem;
using Civil;
public class ShopItem : BaseCustomItem
{
	private GameObject spriteNew;
	private GameObject CommonItem;
	private UILabel labelDesc;
    private UILabel labelConsume;
	private UILabel labelName;
	
	/// <summary>
	/// leftTime is endTime minus server time, and curRunTime is the Time.time at which it was
	/// taken. timeCount is the time of the last refresh, and currentTimes is the last computed
	/// remaining value, which also blocks purchases while above zero.
	/// </summary>
	private long leftTime;
	private float timeCount;
	private float curRunTime;
	private int currentTimes;

	private UILabel label_recommend;
	private UISprite spriteQuality;
	private UISprite spriteIcon;

	private ShopVo Item;

	protected override void Awake()
	{
		base.Awake ();
		spriteNew = Find("Sprite_NewBg") as GameObject;
		labelName = Find("Label_GoodsName") as UILabel;
		labelDesc = Find("Label_Desc") as UILabel;
        labelConsume = Find("Label_Consume") as UILabel;
		
		// The shared item widget sits 172 units left of this item's origin. Its quality frame is
		// fixed to quality 5 here, whatever the offer.
		CommonItem = CivilCommonItem.AddCommonItem (gameObject, new Vector2 (-172, 0));
		#region 设置奖励品质框
		spriteIcon = CommonItem.transform.FindChild ("Sprite_Icon").GetComponent<UISprite> ();
		spriteQuality = CommonItem.transform.FindChild ("Sprite_Quality").GetComponent<UISprite> ();
		spriteQuality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6 (5);
		#endregion

		label_recommend = Find ("label_recommend") as UILabel;
        label_recommend.text = LS.Str("vip_recharge_recommend");

		UIEventListener.Get (gameObject).onClick += OnItemClick;
	}

	protected override void Update()
	{
		base.Update ();
		if (Item == null) 
		{
			return;
		}

	    //计时，每秒改变一次时间
		if (timeCount + 1f < Time.time) 
		{
			UpdateTime ();
			timeCount = Time.time;
		}
	}

	private void UpdateTime()
	{
		// While time remains, the label shows the remaining-time prefix and the formatted value.
		// Otherwise it falls back to the offer's Info text.
		if (leftTime - (int)(Time.time - curRunTime) > 0) 
		{
			currentTimes = (int)(leftTime * 0.001 - (long)(Time.time - curRunTime));
			labelDesc.text = LS.Str("vip_recharge_residue") + Util.Instance.GetDayTime(currentTimes);
		} 
		else 
		{
			labelDesc.text = Item.Info;
		}
	}

	// 充值点击回调
	private void OnItemClick(GameObject go)
	{
		// Clicks arriving within 1 second of the previous accepted click are ignored.
		if (!SingletonMono<GameBehaviourUtils>.Instance.CheckBtnIsClick(1f))
			return;
		// go is this item's own GameObject, since Awake registered the handler on it.
		ShopItem shopItem = go.GetComponent<ShopItem>();

		
		if (shopItem == null || shopItem.data == null)
		{
			return;
		}
		
		ShopVo data = shopItem.data as ShopVo;
		if (data.VipLev > GlobalData.VipMng.CurrentVipLevel)
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ShopItem_0"));
			return;
		}
		
		// An offer whose countdown is still running cannot be bought.
		if (this.currentTimes > 0) 
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_robolet_hint"));
			return;
		}

		
		
		SingletonMono<SDKClass>.GetInstance().Pay(data.MoneyConst, data.Id);
	}

	// 设置数据回调
	public override void OnSetItemData(int index, object obj)
	{
		base.OnSetItemData (index, obj);
		Item = obj as ShopVo;
		
		// The guard checks data from the base class, while the code below reads Item, the ShopVo
		// cast of obj.
		if (data == null)
		{
			return;
		}
		
		if (Item.Type == 2)
		{
			spriteNew.SetActive(true);
		}
		else
		{
			spriteNew.SetActive(false);
		}



		// Offers without an end time show Info at once. Offers with one get their label text only
		// from UpdateTime.
		if (Item.endTime > 0)
		{
			long serTime = TimeManager.Instance.serverTimeNow;
			leftTime = Item.endTime - serTime;
			curRunTime = Time.time;
		}
		else 
		{
			labelDesc.text = Item.Info;
		}
		#region 修改图标bg
		SpriteProxy.SetSpriteProxy (spriteIcon, ResPath.RechargeIconAtlas);
		spriteIcon.spriteName = Item.Icon.ToString();
		#endregion

		labelName.text = Item.Name;
        string money = Item.MoneyConst;
        float moneyNum = 0;
        float.TryParse(Item.MoneyConst, out moneyNum);
        // Prices above 1000 are cut to whole thousands, so "2500" becomes "2K". A price that fails
        // to parse leaves moneyNum at 0 and is shown unchanged.
        if (moneyNum>1000)
        {
            money = (int)(moneyNum / 1000) + "K"; 
        }

        labelConsume.text = LS.Str("file_cs_ShopItem_1") + money;
	}
}
