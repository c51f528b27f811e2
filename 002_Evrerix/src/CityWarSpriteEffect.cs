/*
 * Manages one clickable reward box. SetData records the box's position and index and lights the
 * effect child when that box can be claimed. A click on a lit box requests that position's revenue
 * for the current city; otherwise it opens the salary panel at this index. GetAward unlights the
 * box.
 */
using UnityEngine;

public class CityWarSpriteEffect : MonoBehaviour {

	UISprite sprite_box;

	Transform sprite_effect;
	
	int index;
	
	int pos;

	int current;

	public CityWarCastellanPanel ParWindow = null;

	void Awake()
	{
		sprite_box = GetComponent<UISprite>();
		sprite_effect = transform.FindChild("Sprite_Effect");
		UIEventListener.Get(sprite_box.gameObject).onClick += OnClickBox;
		NGUITools.SetActive(sprite_effect.gameObject,false);
	}
	
	void OnClickBox(GameObject go)
	{
		if(sprite_effect.gameObject.activeInHierarchy)
		{
			CitySystemDataModel.Instance.CG_CITY_REVENUE(GlobalData.CitySystemVo.CurrentCity,pos);
		}else{
			CityWarSalaryPanel window = (CityWarSalaryPanel)WindowStack.Instance.OpenWindow(WindowResId.CityWarSalaryPanel,ParWindow, false);
			window.SetData(index);
		}
	}
	
	public void SetData(int p_pos,int p_index,int p_current)
	{
		index = p_index;
		pos = p_pos;
		current = p_current;

		sprite_box.spriteName = "icon-baoxiang-b";
		// Example: with current 3, indexes 1 to 3 light up and index 4 stays dark.
		sprite_effect.gameObject.SetActive(index <= current);
	}

	internal void GetAward()
	{
		sprite_effect.gameObject.SetActive(false);
		sprite_box.spriteName = "icon-baoxiang-a";
	}
}
