/*
 * Drives one banner-colour swatch built from an existing transform: the constructor caches its
 * sprite and selection overlay and hooks the click, UpdateInfo tints the swatch from a colour, a
 * banner record or a banner id, and OnSelect toggles the overlay.
 */
using UnityEngine;

class BannerColor {

	public Transform transform;
	
	private UISprite sprite_color;
	
	private UISprite sprite_onSelect;
	
	private bool onSelect = false;
	
	private System.Action<int> onClick;
	
	public BannerColor(Transform trans, System.Action<int> action)
	{
		transform = trans;
		sprite_color = transform.GetComponent<UISprite>();
		sprite_onSelect = transform.Find("Sprite_OnSelect").GetComponent<UISprite>();
		UIEventListener.Get(transform.gameObject).onClick = OnClickBannerColor;
		sprite_onSelect.gameObject.SetActive(onSelect);
		onClick = action;
	}
	
	private void OnClickBannerColor(GameObject go)
	{
		// The object's name must be a plain integer, for example "3" passes 3 to the callback;
		// int.Parse throws on any other name.
		onClick(int.Parse(transform.name));
	}
	
	public void UpdateInfo(CitySystemBannerVo data)
	{
		if(data == null){
			return;
		}
		UpdateInfo(data.BannerColor);
	}
	
	public void UpdateInfo(Color color)
	{
		sprite_color.color = color;
	}
	
	public void UpdateInfo(int bannerId)
	{
		UpdateInfo(GlobalData.CitySystemVo.GetBannerVo(bannerId));
	}
	
	public void OnSelect(bool isSelect)
	{
		onSelect = isSelect;
		sprite_onSelect.gameObject.SetActive(onSelect);
	}
}
