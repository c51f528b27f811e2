/*
 * Shows one item's details in a dialog with a single confirm button: quality frame, icon, name,
 * how many the player owns, its description and its attribute text. Initialize adds a common item
 * widget and looks up its child sprites and the panel's labels once, so it must run before
 * UpdateInfo. UpdateInfo reads the item from the item data manager, fills every part and stores an
 * optional callback. The button runs that callback, then closes the panel.
 */
using UnityEngine;
using Civil.Item;
using Assets.Scripts.Common;
using Assets.Scripts.utils;
using Civil.CommonItem;
using Civil.Const;

public class BuyItemPanel : JallavanDialogBase
{
	/// <summary>
	/// buy nums
	/// </summary>
	UILabel numLabel;
	GameObject commonItem;

	UISprite iconBg;
	UISprite icon;

	UISprite fuWenIcon;
	UISprite quality;

	UILabel nameLabel;
	UILabel infoLabel;

	UIButton compoundButton;
	UILabel ownLabel;
	UILabel attrLabel;
	System.Action callAction;
	private ItemVo itemVo;

	/// <summary>
	/// Only the parameterless UpdateInfo reads this back, to redraw with the same value; nothing
	/// else here uses it.
	/// </summary>
	int itemState;// 0: compound, 1:store 2:fuwen  3:worldTree


	protected override void Initialize()
	{
		base.Initialize();

		this.allowMaskClick = true;
		this.commonItem = CivilCommonItem.AddCommonItem(this.transform.gameObject, new Vector2(-130, 190));
		// With its collider off, the icon only displays and takes no clicks in this panel.
		this.commonItem.GetComponent<BoxCollider>().enabled = false;

		iconBg = this.commonItem.transform.FindChild("Sprite_IconBg").GetComponent<UISprite>();
		this.icon = this.commonItem.transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
		this.quality = this.commonItem.transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
		this.numLabel = this.commonItem.transform.FindChild("Label_Num").GetComponent<UILabel>();
		// The rune overlay is nested under the icon, so its path goes through Sprite_Icon.
		this.fuWenIcon = this.commonItem.transform.FindChild("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
		this.compoundButton = this.Find("CompoundButton") as UIButton;
		
		this.nameLabel = this.Find("NameLabel") as UILabel;
		this.ownLabel = this.Find("OwnLabel") as UILabel;
		this.infoLabel =  this.Find("InfoLabel") as UILabel;
		this.attrLabel = this.Find("AtrrLabel") as UILabel;

		
		// The count label of the common item is blanked because this panel shows one item, not a
		// stack.
		this.numLabel.text = string.Empty;

		(this.Find("ButtonLabel") as UILabel).text = LS.Str("file_cs_TipsMaterialInfo_1");

		UIEventListener.Get(this.compoundButton.gameObject).onClick += OnClickBtnCompound;
	}
	
	/// <summary>
	/// The callback runs while the panel is still open, and the panel closes afterwards; with no
	/// callback the button only closes the panel.
	/// </summary>
	private void OnClickBtnCompound(GameObject go)
	{
	
		if ( callAction != null)
		{
			callAction();
		}
		this.Close();
	}

	/// <summary>
	/// Updates the info.
	/// </summary>
	/// <param name="itemModelId">Item model identifier.</param>
	/// <param name="state">State.</param>
	/// 0: compound  1:store 2:fuwen  3:worldTree
	public void UpdateInfo( int itemModelId, int state, System.Action callback = null)
	{
		string tmpStr = string.Empty as string;
		itemState = state;
		// The callback is replaced on every call, so a call without one clears any earlier
		// callback.
		this.callAction = callback;
		this.gameObject.SetActive(true);
		itemVo = GlobalData.ItemDataMng.GetItemData(itemModelId);

		quality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemVo.quality,itemVo.type);
		
		// The icon background shows only for the four XMW equipment types and is hidden for every
		// other type.
		if(itemVo.type == (byte)ItemType.TYPE_XMW_WEAPON || 
		   itemVo.type == (byte)ItemType.TYPE_XMW_ARMOR || 
		   itemVo.type == (byte)ItemType.TYPE_XMW_NECK || 
		   itemVo.type == (byte)ItemType.TYPE_XMW_RING)
		{
			iconBg.gameObject.SetActive(true);
		}
		else
		{
			iconBg.gameObject.SetActive(false);
		}
		
		if (itemVo.type == (byte)ItemType.ItemType_Fuwen)
		{
			// For rune items, setMatrixStoneIcon fills both the main icon and the rune overlay
			// sprite.
			CivilCommonItem.setMatrixStoneIcon(itemModelId, this.icon, fuWenIcon);
		}
		else
		{
			// The atlas is set before the sprite name so that the name is looked up in that atlas.
			SpriteProxy.SetSpriteProxy(icon,itemVo.atlasType);
			icon.spriteName = itemVo.icon.ToString();
		}
		
		nameLabel.text = Util.Instance.GetColorByQuality(itemVo.name,(byte)itemVo.quality);

		// The owned count comes from the data manager by model id. It is wrapped in red markup and
		// then placed into the localized template.
		tmpStr = Util.Instance.GetStringColor( GlobalData.ItemDataMng.GetItemNumByModelId(itemVo.itemModelId).ToString(),ColorType.Red);
		ownLabel.text = string.Format(LS.Str("file_cs_TipsMaterialInfo_0"), tmpStr);

		infoLabel.text = itemVo.info;

		attrLabel.text = GlobalData.ItemDataMng.GetItemEquitById(itemVo.itemModelId).GetStrDate(null);
	}

	public void UpdateInfo()
	{
		// This passes no callback, so redrawing this way also clears the stored callback.
		this.UpdateInfo(itemVo.itemModelId, itemState);
	}

}
