/*
 * Shows one strategos attribute and reacts to clicks on it. In UpdateView, state 1 shows legion
 * attack, state 2 legion defense and any other state home HP, each with its localized name and its
 * total value. The state is also kept for clickHandler: 0 opens level-up once that function is
 * open, while 1 and 2 show a warning tooltip.
 */
using Civil.Data;
using UnityEngine;
using Civil.Data.Strategos;

public class StrategosAttrItem : MonoBehaviour {

	UILabel labelLv;
	/// <summary>
	/// This holds the state last given to UpdateView; only clickHandler reads it.
	/// </summary>
	byte attrType;
	GameObject bgGo;
	UILabel label_armygtoup_property;

	void Awake()
	{
		labelLv = transform.FindChild("Label_Level").GetComponent<UILabel>();
		bgGo = transform.FindChild("SpriteIconBg").gameObject;
		// Assigning with = replaces any click handler already set on the background.
		UIEventListener.Get(bgGo).onClick = clickHandler;
		label_armygtoup_property = transform.FindChild("Label_Tip").GetComponent<UILabel>();
	}

	public void UpdateView(StrategosItemVO strategosVo, int state)
	{
		attrType = (byte)state;

		AttributeValueVo valueVo;
		if (state == 1) {							//军团攻击
			label_armygtoup_property.text = LS.Str("strategos_jtgj");
			valueVo = strategosVo.StrategosAttrs.GetAttributeValueVo (AttrEnums.LEGATK);
		} else if (state == 2) {					//军团防御
			label_armygtoup_property.text = LS.Str("strategos_jtfy");
			valueVo = strategosVo.StrategosAttrs.GetAttributeValueVo (AttrEnums.LEGDEF);
		} else {									//大本生命
			label_armygtoup_property.text = LS.Str("homeHp");
			valueVo = strategosVo.StrategosAttrs.GetAttributeValueVo (AttrEnums.HOMEHP);
		}
		// A total of 0 shows nothing; any other total is rounded to an int, so 12.6 shows "13",
		// and 12.5 shows "12" because Mathf.RoundToInt rounds halves to even.
		labelLv.text ="" +(valueVo.TotalAttrValue == 0 ? string.Empty : string.Concat(Mathf.RoundToInt(valueVo.TotalAttrValue), string.Empty));
	}
	
	void clickHandler(GameObject go)
	{
		// Level-up is blocked, with a not-open tooltip, until the strategos VIP function is open.
		if(attrType == 0 && !GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.EVIPOPEN_STRATEGOS))
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(GlobalData.FunctionOpenVO.NotOpenTips(Civil.Data.EFunctions.EVIPOPEN_STRATEGOS));
			return;
		}
		if(attrType == 0){
			
			Messenger.Broadcast("StrategosLevelUp");
			
		}else {
			string str = string.Empty;
			
			// For a type other than 0, 1 or 2, the string stays empty, and the warning sound and
			// an empty tooltip still play.
			if(attrType == 1) {
				str = LS.Str("file_cs_StrategosAttrItem_0");
			}else if(attrType == 2) {
				
				str = LS.Str("file_cs_StrategosAttrItem_1");
			}
            AudioManager.Play(AudioEnum.Audio_Warn_Tips);
			ApplicationGlobal.tooltip.TooltipErrorMessage(str);
		}
		
	}
}
