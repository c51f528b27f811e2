/*
 * List row for one city reminder: Awake caches the label and localises the goto button,
 * OnSetItemData stores the boxed city id and fills the text with that city's name, and the button
 * closes ParControl before broadcasting the id.
 */
using UnityEngine;

public class CitySalaryRemindItem : BaseCustomItem {

	UILabel label_content;

	UIButton button_goto;

	private int id;

	public CityWarSalaryRemindPanel ParControl;
	
	protected override void Awake ()
	{
		base.Awake ();
		label_content = transform.FindChild("Label").GetComponent<UILabel>();
		button_goto = transform.FindChild("Button").GetComponent<UIButton>();
		UILabel label = transform.FindChild("Button/Label").GetComponent<UILabel>();
		label.text = LS.Str("button_qw");
		EventDelegate.Add(button_goto.onClick, OnClickGoto);
	}

	private void OnClickGoto(){
		// Zero, the default before any data, means no city, so clicks do nothing; ParControl must
		// be set before a click with a valid id.
		if(id > 0){
			ParControl.Close();
			Messenger.Broadcast<int>(CitySystemModuleEvent.CityWarCityGoto.ToString(), id);
		}
	}

	public override void OnSetItemData (int index, object obj)
	{
		Debug.LogError("---------------  index " + index);
		base.OnSetItemData (index, obj);
		if(obj == null) {
			return;
		}
		id = (int)obj;
		label_content.text = string.Format(LS.StrWithCharp("city_war_cssstx_info"), 
		                                   GlobalData.CitySystemVo.CityDictionary[id].BaseData.name);
	}

}
