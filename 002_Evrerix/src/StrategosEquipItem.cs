/*
 * Draws one equipment row for the current strategos and sends equip or unequip requests. OnCreate
 * finds the row's parts and builds the names of the attribute types. OnSetItemData fills the row
 * from an ItemVo and picks a state from who wears it: 2 when nobody does, 1 when the current
 * strategos does, and 3 when another one does, whose id is kept. It also compares the item with
 * the one the strategos wears in the same slot to pick an up or down marker. The button sends an
 * unequip for state 1 and otherwise an equip carrying the state.
 */
using UnityEngine;
using Civil.Item;
using Civil.Data.Strategos;

public class StrategosEquipItem : BaseCustomItem {

	UISprite spriteIcon;
	UISprite spriteQuality;
	UILabel labelName;
	UILabel labelType;
	UILabel labelNum;
	GameObject headGo;
	UIButton button;
	UILabel labelBtn;
	UILabel labelCount;
	UISprite spriteHead;
	UISprite spriteTip;
	/// <summary>
	/// 1 means worn by the current strategos, 2 free, and 3 worn by another strategos.
	/// </summary>
	byte state;
	/// <summary>
	/// This is set only in state 3; in other states it keeps its earlier value, which is still sent
	/// with the equip request.
	/// </summary>
	int changId;
	StrategosItemVO currentVo;
	GameObject suitGo;
	ItemVo item;
	int equipType;

    string[] STR_ARR;

	UILabel label_need;
	UILabel label_equip;

	public override void OnCreate()
	{
		base.OnCreate();
        // The array is indexed by item.AttType, so AttType must be 0 to 4; index 4 is home HP.
        STR_ARR = new string[5];
        STR_ARR[0] = LS.Str("file_cs_StrategosEquipItem_0");
        STR_ARR[1] = LS.Str("file_cs_StrategosEquipItem_1");
        STR_ARR[2] = LS.Str("file_cs_StrategosEquipItem_2");
        STR_ARR[3] = LS.Str("file_cs_StrategosEquipItem_3");
        STR_ARR[4] = LS.Str("homeHp");
		spriteIcon = transform.FindChild("SpriteIcon").GetComponent<UISprite>();
		spriteQuality = transform.FindChild("SpriteIconBg").GetComponent<UISprite>();
		labelName = transform.FindChild("LabelName").GetComponent<UILabel>();
		labelType = transform.FindChild("LabelAttrTip").GetComponent<UILabel>();
		labelNum = transform.FindChild("LabelAttrNum").GetComponent<UILabel>();

		headGo = transform.FindChild("SpritePowerBg").gameObject;
		headGo.SetActive(false);
		spriteHead = transform.FindChild("SpritePowerBg/SpriteHead").GetComponent<UISprite>();
		label_equip = transform.FindChild("SpritePowerBg/LabelPower").GetComponent<UILabel>();
		label_equip.text = LS.Str("strategos_equiping");
		spriteTip = transform.FindChild("SpriteTip").GetComponent<UISprite>();

		labelCount = transform.FindChild("LabelAttrCount").GetComponent<UILabel>();
		labelCount.text = string.Empty;
		button = transform.FindChild("Button_Equip").GetComponent<UIButton>();
		labelBtn = button.transform.FindChild("Label").GetComponent<UILabel>();
		label_need = transform.FindChild("Label_Need").GetComponent<UILabel>();
		suitGo = transform.FindChild("SpriteSuit").gameObject;
		suitGo.SetActive(false);
		
		// Assigning with = replaces any click handler already set on the button.
		UIEventListener.Get(button.gameObject).onClick = clickHandler;
	}

	private void clickHandler(GameObject go)
	{
        AudioManager.Play(AudioEnum.Audio_Equipment_Goods);
		// Unequipping needs only the strategos and the slot, while equipping also sends the item
		// id, the previous wearer and the state.
		if(state == 1)	
		{
			//卸下
			
			StrategosDataModel.Instance.CG_STRATEGOS_EQUIP_UNINSTALL(currentVo.StrategosId, (byte)equipType);
		}else
		{
            //穿戴
			StrategosDataModel.Instance.CG_STRATEGOS_EQUIP(currentVo.StrategosId, item.itemId, changId, (byte)equipType, state);
		}
	}
	
	public override void OnSetItemData(int index, object obj)
	{
		base.OnSetItemData(index, obj);

		// A null suitGo means OnCreate has not run yet, so the row's parts do not exist.
		if(obj == null || suitGo == null)
		{
			return;
		}
		// The need label is cleared first, so the early returns below leave it blank.
		label_need.text = string.Empty;
		currentVo = GlobalData.Strategosvo.CurrentStrategos;
		if(currentVo == null)return;

		item = obj as ItemVo;
		if(item == null)return;

		equipType = item.EquipType;
		
		suitGo.SetActive(item.IsSuit);

		SpriteProxy.SetSpriteProxy(spriteIcon, item.atlasType);
		spriteIcon.spriteName = item.icon.ToString();
		spriteQuality.spriteName = Assets.Scripts.utils.GameColorUtils.GetIconSpriteNameByQuality((byte)item.quality);
		labelName.text = item.name;

		// The requirement shows red when the item's level limit is above the strategos level and
		// green otherwise; a limit of 30 at level 25 is red, and equal levels are green.
		string nameColor = item.use_limit_level > currentVo.Level ? "[f2100a]" : "[47d44a]";

		label_need.text = nameColor + LS.Str("strategos_xydj") + item.use_limit_level + "[-]";

		labelType.text = STR_ARR[item.AttType];
        labelNum.text = "+" + item.AttValue;
		// An EquipStrategosId of 0 means no strategos wears the item.
		if(item.EquipStrategosId == 0)
		{
			headGo.SetActive(false);
			labelBtn.text = LS.Str("file_cs_StrategosEquipItem_5");
			state = 2;
		}else if(item.EquipStrategosId == currentVo.StrategosId)
		{
			headGo.SetActive(true);
			
			spriteHead.spriteName = item.EquipStrategosId.ToString();
			
			labelBtn.text = LS.Str("strategos_xx");
			
			state = 1;
		}else 
		{
			changId = item.EquipStrategosId;
			
			headGo.SetActive(true);
			
			spriteHead.spriteName = item.EquipStrategosId.ToString();
			
			labelBtn.text = LS.Str("file_cs_StrategosEquipItem_6");
			
			state = 3;
		}
		
		// The loop finds the worn item whose slot Index matches this item's EquipType and compares
		// their values. A worn value below this item's shows icon-ranking1, a higher one shows
		// icon-ranking2, and an equal one shows no marker. With no match, the marker keeps its
		// previous sprite.
		for (int i = 0, length = currentVo.StrategosEquips.Count; i < length; i++)
		{
			StrategosEquipVo strategosEquipVo = currentVo.StrategosEquips[i];
			
			if(strategosEquipVo == null)continue;
			
			ItemVo itemVo = GlobalData.ItemDataMng.GetStrategosEquipItemVo(strategosEquipVo.Id);
			if(itemVo != null && strategosEquipVo.Index == item.EquipType)
			{
				float currentValue = itemVo.AttValue;

				string tipSpriteName = string.Empty;

				if(currentValue < item.AttValue)
				{
					tipSpriteName = "icon-ranking1";
				}else if(currentValue > item.AttValue)
				{
					tipSpriteName = "icon-ranking2";
				}

				spriteTip.spriteName = tipSpriteName;
			}

		}
	}

	
}
