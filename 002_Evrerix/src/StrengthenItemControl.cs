/*
 * Slot in the Strategos strengthening material grid. It shows one ItemVo and lets the player add
 * or remove units of it as strengthening input. Chosen counts live in the shared
 * GlobalData.Strategosvo.StrengthenItems dictionary, keyed by item model id, so they survive when
 * the cell is rebound. Each change broadcasts the experience delta on Strengthen_Changed_Strategos
 * for listeners to total. Clicking the background adds one unit; clicking the minus sprite removes
 * one.
 */
using Assets.Scripts.Game.Item;
using Config;
using Assets.Scripts.utils;
using Civil.Data.Strategos;
using Civil.CommonItem;
using UnityEngine;

/// <summary>
/// Description: 星将强化物品item控制器
/// </summary>
public class StrengthenItemControl : BaseCustomItem
{
	private UISprite sprite_quality;
	private UISprite sprite_icon;
	private UILabel label_num;
	private ItemVo itemvo;
	private GameObject sprite_bg;
	private GameObject sprite_minus;
	private GameObject sprite_num;
	private int costNum;
	private BoxCollider box;
	private UILabel label_level;
	private GameObject CommonItem;

	protected override void Awake ()
	{
		base.Awake ();
		// The common item supplies the quality frame, icon and level label; the other lookups are
		// this prefab's own children.
		CommonItem = CivilCommonItem.AddCommonItem (gameObject, new Vector2 (0, 0));
		sprite_quality = CommonItem.transform.FindChild ("Sprite_Quality").GetComponent<UISprite> ();
		sprite_icon = CommonItem.transform.FindChild ("Sprite_Icon").GetComponent<UISprite> ();
		sprite_bg = transform.FindChild ("Sprite_Bg").gameObject;
		sprite_minus = transform.FindChild ("Sprite_Minus").gameObject;
		sprite_num = transform.FindChild ("Sprite_Num").gameObject;
		label_num = transform.FindChild ("Sprite_Num/Label_Num").GetComponent<UILabel> ();
		label_level = CommonItem.transform.FindChild ("Label_Level").GetComponent<UILabel> ();
		box = transform.FindChild ("Sprite_Bg").GetComponent<BoxCollider> ();
		sprite_quality.depth = 36;
		sprite_icon.depth = 35;
		label_level.depth = 53;
		label_level.gameObject.SetActive (true);
		UIEventListener.Get (sprite_bg).onClick += OnClickItem;
		UIEventListener.Get (sprite_minus).onClick += OnClickMinus;
	}

	//点击事件
	private void OnClickMinus (GameObject go)
	{
		if (costNum > 0) {
			// The entry exists whenever costNum > 0, because costNum is read from it. The
			// broadcast sends the item's exp as a negative amount.
			GlobalData.Strategosvo.StrengthenItems [itemvo.itemModelId]--; 
			UpdateLabelNum ();
			Messenger.Broadcast<int> (StrategosModuleEvent.Strengthen_Changed_Strategos.ToString (), -itemvo.EquipExp);
		}
	}
	
	private void OnClickItem (GameObject go)
	{
		if (!GameCommonValue.hasEquipData) {
			return;
		}
		// Capped at the owned amount numb; for example, with numb 3 a fourth click does nothing.
		if (costNum < itemvo.numb) {
			if (GlobalData.Strategosvo.StrengthenItems.ContainsKey (itemvo.itemModelId)) {
				GlobalData.Strategosvo.StrengthenItems [itemvo.itemModelId]++; 
			} else {
				GlobalData.Strategosvo.StrengthenItems [itemvo.itemModelId] = 1; 
			}
			UpdateLabelNum ();
			Messenger.Broadcast<int> (StrategosModuleEvent.Strengthen_Changed_Strategos.ToString (), itemvo.EquipExp);
		}
	}
	
	public override void OnSetItemData (int index, object obj)
	{
		base.OnSetItemData (index, obj);
		itemvo = obj as ItemVo;
		sprite_minus.SetActive (false);
		bool hasObj = (itemvo != null);
		sprite_icon.gameObject.SetActive (hasObj);
		sprite_num.gameObject.SetActive (hasObj);
		label_level.text = string.Empty;
		// An empty slot shows a normal-quality frame and loses its collider so it cannot be
		// clicked.
		if (!hasObj) {
			sprite_quality.spriteName = GameColorUtils.GetV5FightIconSpriteNameByQuality ((byte)ColorType.Normal);
			box.enabled = false;
			return;
		}
		// Reset here before UpdateLabelNum reads any saved count back from the dictionary.
		costNum = 0;
		// Generic refinement stones can always be used; equipment only when its type matches the
		// type being strengthened.
		bool canUse = (itemvo.type == (int)GoodsType.EquipRfinementStone 
		|| GlobalData.Strategosvo.CurrentStrengthenType == itemvo.EquipType);//普通强化石或同类型装备可用
		box.enabled = canUse;
		SpriteProxy.SetSpriteProxy (sprite_icon, itemvo.atlasType);
		sprite_icon.spriteName = itemvo.icon.ToString ();
		sprite_quality.spriteName = GameColorUtils.GetV5FightIconSpriteNameByQuality ((byte)itemvo.quality);
		sprite_icon.color = canUse ? Color.white : Color.black;
		sprite_quality.color = canUse ? Color.white : Color.black;
		// The "+level" tag appears only on matching equipment that is itself enhanced.
		if (itemvo.type == (int)GoodsType.EQUIP && GlobalData.Strategosvo.CurrentStrengthenType == itemvo.EquipType) {
			Item_equipData equipData = (Item_equipData)DATA.GetItemInFileById ("item_equip", itemvo.itemModelId);
			if (equipData.level > 0) {
				label_level.text = "[f5f04a]+" + equipData.level + "[-]";
			}
		}
		UpdateLabelNum ();
	}

	private void UpdateLabelNum ()
	{
		if (GlobalData.Strategosvo.StrengthenItems.ContainsKey (itemvo.itemModelId)) {
			costNum = GlobalData.Strategosvo.StrengthenItems [itemvo.itemModelId]; 
			// Entries that reach zero are removed, so the dictionary holds only items actually
			// selected.
			if (costNum == 0) {
				GlobalData.Strategosvo.StrengthenItems.Remove (itemvo.itemModelId);
			}
		}
		sprite_minus.SetActive (costNum > 0);
		// With nothing selected the label shows the owned amount, such as "5"; otherwise it shows
		// selected over owned, such as "2/5".
		label_num.text = costNum == 0 ? itemvo.numb.ToString () : costNum + "/" + itemvo.numb;
	}
}
