/*
 * Draws one cell of the store grid and starts a purchase when the cell is clicked. Awake adds a
 * common item widget, finds its parts and sets their draw depths. OnSetItemData takes a
 * StoreItemVO, shows the bought mask, replaces the cost icon and hands the output id to SetOutput,
 * which fills the name, icon, quality frame and count. A click on the cell or on the widget
 * broadcasts SHOW_BUY_PANEL with the cell index and item model id, and only for goods not yet
 * bought.
 */
using UnityEngine;
using Assets.Scripts.utils;
using Civil.CommonItem;
using Civil.Const;

public class StoreItemControl : BaseCustomItem {

	private UILabel labelName;
	Transform labelCost;
	private UISprite spriteIcon;
	private UISprite spriteQuality;
	UISprite spriteItemBg;
	StoreItemVO itemVo;
	UILabel labelNum;
	GameObject spriteMask;
	/// <summary>
	/// This is set only in SetOutput's ITEM case; for other output types it keeps whatever value it
	/// held before.
	/// </summary>
	int itemModelId;
	
	GameObject CommonItem;
	
	protected override void Awake()
	{
		base.Awake();

		this.CommonItem = CivilCommonItem.AddCommonItem(this.transform.gameObject, new Vector2(0, 30));
		
		labelName = this.transform.FindChild("Label_ItemName").GetComponent<UILabel>();
		labelCost = transform.FindChild("Label_Cost");
		labelNum = this.CommonItem.transform.FindChild("Label_Num").GetComponent<UILabel>();
		spriteIcon = this.CommonItem.transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
		spriteQuality = this.CommonItem.transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
		
		spriteMask = this.transform.FindChild("Sprite_Mask").gameObject;

        spriteItemBg = this.CommonItem.transform.FindChild("Sprite_IconBg").GetComponent<UISprite>();
		
		
		labelNum.gameObject.SetActive(true);
		// The depths stack the parts: background 24, icon 25, quality frame 26 over the icon, and
		// the count at 51 on top.
		spriteQuality.depth = 26;
		labelNum.depth = 51;
        spriteIcon.depth = 25;
        spriteItemBg.depth = 24;
		
		UIEventListener.Get(this.CommonItem.gameObject).onClick += OnClickItem;
		
		// Listening on both the widget and the cell makes a click anywhere on the cell open the
		// purchase.
		UIEventListener.Get(this.gameObject).onClick += OnClickItem;
	}
	
	void OnClickItem(GameObject go)
	{
		// An isBuy of 1 marks goods already bought; only 0 opens a purchase, and any other value
		// does nothing.
		if(null == itemVo || itemVo.isBuy == 1)
		{
			return;
		}
		if(itemVo.isBuy == 0)
		{
			// StorePanel.ShowBuyPanel receives these as the index and model id, and uses the index
			// as the key into the store's goods.
			Messenger.Broadcast(StoreEvent.SHOW_BUY_PANEL.ToString(), itemIndex, itemModelId);
		}
	}
	
	public override void OnSetItemData(int index, object obj)
	{
		base.OnSetItemData(index, obj);
		itemVo = obj as StoreItemVO;
		if(null == itemVo)
		{
			return;
		}
		
		spriteMask.SetActive(itemVo.isBuy == 1);
		// The previous cost icon is removed so that a redrawn cell holds a single one; only the
		// first child is removed.
		if(labelCost.childCount > 0)
		{
			Destroy(labelCost.GetChild(0).gameObject);
		}
		var isGoldStatus = true;
		var iconGo = ConsumeManager.Instance.CreatCostByConsumeId(ref isGoldStatus, itemVo.BaseData.consumeId, true, 120, 120);
		
		// Setting the parent keeps the world position, so the scale and local position are reset
		// to put the icon at the label's origin.
		iconGo.transform.parent = labelCost;
		iconGo.transform.localScale = Vector3.one;
		iconGo.transform.localPosition = Vector3.zero;
		
		this.SetOutput(itemVo.BaseData.outputId);
	}
	
	/// <summary>
	/// Only the first entry of NewOwnLists is drawn. If the output lookup fails, the method returns
	/// and the earlier name and icon stay.
	/// </summary>
	public void SetOutput(int outputid)
	{
		OutputDataVO outputVo = GlobalData.OutputDataMng.GetNewOutPut(outputid + "");
		if(null == outputVo)return;
		
		OutputDataBaseVO baseData = outputVo.NewOwnLists[0];
		// The icon name defaults to the output id; the ITEM case replaces it with the item's own
		// icon.
		var iconID = baseData.outputid;
                
        // The name is wrapped in NGUI colour markup, a colour code in brackets, that ends at
        // "[-]".
        labelName.text = "["+GameColorUtils.GetColorByQuality((byte)baseData.Quality) + "]" + baseData.Name + "[-]";
		
		switch(baseData.ItemType)
		{
		default:
			spriteItemBg.gameObject.SetActive(true);
			spriteQuality.spriteName = GameColorUtils.GetIconSpriteNameByQuality((byte)baseData.Quality);
			break;
		case OutputType.ITEM:
			// This local itemVo hides the StoreItemVO field inside this case; the field itself is
			// not changed.
			var itemVo = GlobalData.ItemDataMng.GetItemData(baseData.outputid);
			itemModelId = itemVo.itemModelId;
			
			SpriteProxy.SetSpriteProxy(spriteIcon,itemVo.atlasType);
			iconID = itemVo.icon;
			spriteQuality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemVo.quality,itemVo.type);
			
			if(itemVo.type==(byte)ItemType.TYPE_XMW_WEAPON || 
			   itemVo.type==(byte)ItemType.TYPE_XMW_ARMOR || 
			   itemVo.type==(byte)ItemType.TYPE_XMW_NECK  || 
			   itemVo.type==(byte)ItemType.TYPE_XMW_RING)
			{
				spriteItemBg.gameObject.SetActive(true);
			}else
			{
				spriteItemBg.gameObject.SetActive(false);
			}
			break;
		}

        spriteIcon.spriteName = iconID.ToString();
        // Number is a string, so "1" shows no count and any other value such as "5" is shown as
        // written.
        labelNum.text = baseData.Number.Equals("1") ? string.Empty : baseData.Number;
	}

	
	internal void UpdateView()
	{
		spriteMask.SetActive(itemVo.isBuy == 1);
	}
}
