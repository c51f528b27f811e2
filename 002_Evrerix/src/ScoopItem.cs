/*
 * Displays one reward item. Awake caches the icon, count, frame and background sprites, and
 * UpdateItem fills them from an ItemVo, picks the frame by quality and type, and attaches a
 * tooltip component to the icon that receives the item's model id.
 */
using UnityEngine;
using Civil.Data;

public class ScoopItem : MonoBehaviour
{
	public ItemVo vo;
	private UISprite itemBg;
	private UISprite itemIcon;
	private UISprite IconFrameBg;
	private UILabel itemNum;

	void Awake()
	{
		InitUI ();
	}

	void InitUI()
	{
		itemIcon = transform.Find ("Sprite_Icon").GetComponent<UISprite> ();
		itemNum = transform.Find ("Label_Num").GetComponent<UILabel> ();
		IconFrameBg = transform.Find ("Sprite_IconBg").GetComponent<UISprite> ();
		itemBg = transform.Find ("Background").GetComponent<UISprite> ();
	}

	public void UpdateItem(ItemVo data)
	{
		// A null item leaves the widgets and vo unchanged.
		if (data == null) 
		{
			return;
		}
		vo = data;
		itemIcon.spriteName = vo.icon.ToString ();
		itemNum.text = vo.numb.ToString ();
		IconFrameBg.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType ((byte)vo.quality, vo.type);
		// The background sprite is hidden for item types 5, 8, 11 and 12 and shown for every other
		// type.
		if (vo.type == 5 || vo.type == 8 || vo.type == 11||vo.type==12) 
		{
			itemBg.gameObject.SetActive (false);
		}else
		{
			itemBg.gameObject.SetActive (true);
		}
		SpriteProxy.SetSpriteProxy (itemIcon,vo.atlasType);
		// AddComponent runs on every call, so each update adds another tooltip component to the
		// icon.
		ItemToolTipsItemManager toolTips = itemIcon.gameObject.AddComponent<ItemToolTipsItemManager> ();
		toolTips.SetItemModuleId (vo.itemModelId);
	}


}
