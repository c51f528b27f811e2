/*
 * Selectable cell in the Strategos strengthening list. Selection lives in two static fields shared
 * by all cells: the selected instance and the selected StrategosId. The id survives list
 * recycling, so OnSetItemData re-marks whichever cell now holds that Strategos. OnSelected moves
 * the highlight and scale from the old cell to the new one and tells ParControl to show that
 * Strategos. Owned Strategos show their stars; unowned ones are tinted black and show owned versus
 * needed fragments.
 */
using Civil.Data.Strategos;
using Assets.Scripts.Game.Item;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Description: 星将强化选择项
/// </summary>
public class StrengthenStrategosItem : BaseCustomItem
{
	protected StrategosItemVO strategosvo;
	private UISprite icon;
	private UISprite selected;
	private UISprite background;
	private UISprite iconBg;
	protected GameObject spriteTipIcon;
	private GameObject starContaner;
    List<UISprite> stars = new List<UISprite>();
    private UISprite spriteIcon;
    private UILabel label_num;
	/// <summary>
	/// Scale used when a cell is deselected.
	/// </summary>
	protected Vector3 donwVector3 = Vector3.one;
	public static StrengthenStrategosItem SelectedStrengthenItem;
	public static int SelectedStrengthenIndex = -1;
	public StrategosItemVO Strategosvo {
		get {
			return strategosvo;
		}
	}
	
	public StrategosStrengthenPanel ParControl;

	protected override void Awake ()
	{
		base.Awake ();
		icon = transform.FindChild ("IconSprite").GetComponent<UISprite> ();
		iconBg = transform.FindChild ("Sprite").GetComponent<UISprite> ();
		selected = transform.FindChild ("SelectedSprite").GetComponent<UISprite> ();
		background = transform.FindChild ("Background1").GetComponent<UISprite> ();
		spriteTipIcon = transform.FindChild ("Sprite_TipIcon").gameObject;
		spriteTipIcon.SetActive (false);
		// Five star sprites, so StrategosStar is expected to be at most five.
		for (int i = 0; i < 5; i++) {
			UISprite spriteStar = transform.FindChild ("Container/Container/Sprite_Star" + i).GetComponent<UISprite> ();
			stars.Add (spriteStar);
		}
		starContaner = transform.FindChild ("Container/Container").gameObject;
		starContaner.SetActive (false);
		spriteIcon = transform.FindChild ("Container/Sprite_Icon").GetComponent<UISprite> ();
		spriteIcon.gameObject.SetActive (false);
		label_num = transform.FindChild ("Container/Label_Num").GetComponent<UILabel> ();
		label_num.gameObject.SetActive (false);
		UnSelected ();
		UIEventListener.Get (background.gameObject).onClick += OnSelected;
		UIEventListener.Get (iconBg.gameObject).onClick += OnSelected;
		// The cell starts at the deselected scale.
		TweenScale.Begin (gameObject, 0.2f, donwVector3);
	}

	public void OnSelected (GameObject go)
	{
		// Empty cells ignore clicks, and clicking the current selection does nothing.
		if (strategosvo != null) {
			if (SelectedStrengthenItem == this) {
				return;
			}
			if (SelectedStrengthenItem != null) {
				TweenScale.Begin (SelectedStrengthenItem.gameObject, 0.2f, donwVector3);
				SelectedStrengthenItem.UnSelected ();
			}
			SelectedStrengthenItem = this;
			// Stores the id rather than only the cell, so a rebound list can find the selection
			// again.
			SelectedStrengthenIndex = Strategosvo.StrategosId;
			TweenScale.Begin (gameObject, 0.2f, Vector3.one); 
			selected.gameObject.SetActive (true);
			iconBg.gameObject.SetActive (false);
			ParControl.ShowPanel (Strategosvo.StrategosId);
		}
	}
	
	public void UnSelected ()
	{
		// Guards against calls made before Awake has looked up the sprites.
		if (selected == null)
			return;
		selected.gameObject.SetActive (false);
		iconBg.gameObject.SetActive (true);
	}
	
	public override void OnSetItemData (int index, object obj)
	{
		base.OnSetItemData (index, obj);
		strategosvo = obj as StrategosItemVO;
		if (strategosvo == null) {
			return;
		}
		if (SelectedStrengthenIndex == strategosvo.StrategosId) {
			SelectedStrengthenItem = this;
			selected.transform.localScale = Vector3.one;
			selected.gameObject.SetActive (true);
			iconBg.gameObject.SetActive (false);
		} else {
			// A recycled cell that was the selection but now holds another Strategos must drop the
			// static reference.
			if (SelectedStrengthenItem == this)
				SelectedStrengthenItem = null;
			UnSelected ();			
		}
        icon.spriteName = strategosvo.BaseData.Id.ToString();
        // Every star is reset to the empty sprite first so a recycled cell keeps no old stars;
        // then the first StrategosStar are filled, for example indices 0 to 2 for three stars.
        resetStar();
		if (strategosvo.HasNow) {
			for (int i = 0; i < strategosvo.StrategosStar; i++) {
				UISprite sprite = stars [i];
				sprite.spriteName = "icon-stars-d";
			}
        }else
        {
        	int num = GlobalData.ItemDataMng.GetItemNumByModelId(strategosvo.StrategosItemId);
        	// For example, holding 4 of 10 needed uses the second color tag and shows "4/10";
        	// holding 10 or more uses the first.
        	if(num >=strategosvo.StrategosItemNeedNum )
        	{
        		label_num.text = "[47d44a]"+num+"[-]/"+strategosvo.StrategosItemNeedNum;
        	}else
        	{
        		label_num.text = "[f2100a]"+num+"[-]/"+strategosvo.StrategosItemNeedNum;
        	}
        }
        UpdateItemIcon();
	}
    private void UpdateItemIcon()
    {
        // Owned cells are white with the stars visible; unowned cells are black and show the
        // fragment counter instead.
        bool bo = strategosvo.HasNow;
        icon.color = bo ? Color.white : Color.black;
        background.color = bo ? Color.white : Color.black;
        iconBg.color = bo ? Color.white : Color.black;
        spriteIcon.color = bo ? Color.white : Color.black;
        starContaner.SetActive(bo);
        label_num.gameObject.SetActive(!bo);
        spriteIcon.gameObject.SetActive(!bo);
    }
	private void resetStar ()
	{
		for (int i = 0; i < stars.Count; i++) {
			stars [i].spriteName = "icon-stars-e";
		}
	}
}
