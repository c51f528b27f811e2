/*
 * Fills one member row in a gang war list. A playerId of 0 shows the robort panel with two fixed
 * localized labels in place of the player details. Any other playerId shows the name, a status
 * icon, the portrait looked up in player_icon data and the level. Children are looked up once, on
 * the first SetData2.
 */
using UnityEngine;

public class GangWarPlayerItem : BaseItem {
	bool init ;
	protected UISprite Sprite_General ;
	protected UILabel Label_WJMZ ;
	protected UISprite Label_ZDZ ;
	UILabel Label_WanjiaDengji ;

	Transform whole ;
	Transform robort ;
	UILabel labelUp ;
	UILabel labelDown ;

	protected void Init() {
		if(init){
			return ;
		}
		init = true;
		
		whole = transform.Find("whole");
		robort = transform.Find("robort");
		Sprite_General = whole.Find("Sprite_General").GetComponent<UISprite>();
		Label_WJMZ = whole.Find("Label_WJMZ").GetComponent<UILabel>();
		Label_ZDZ = whole.Find("Sprite_State").GetComponent<UISprite>();
		Label_WanjiaDengji = whole.Find("Label_WJDJ").GetComponent<UILabel>();

		labelUp = robort.Find ("Label_Up").GetComponent<UILabel>();
		labelDown = robort.Find ("Label_Down").GetComponent<UILabel>();
		labelUp.text = LS.Str ("gang_war_shenmiluanjun");
		labelDown.text = LS.Str ("gang_war_zhanshengluanjun");
	}

	/// <summary>
	/// Data that isn't a ListGangWarMember is ignored after the base call.
	/// </summary>
	public override void SetData (object data)
	{
		base.SetData (data);
		ListGangWarMember member = data as ListGangWarMember;
		if (member == null) {
			return ;
		}
		SetData2 (member);
	}

	public void SetData2 (ListGangWarMember member)
	{
		Init ();
		if (member.playerId == 0) {
			robort.gameObject.SetActive (true);
			whole.gameObject.SetActive (false);
			return ;
		} else {
			robort.gameObject.SetActive (false);
			whole.gameObject.SetActive (true);
		}
		Label_WJMZ.text = member.playerName;
		// Only states 0, 1 and 2 set the status sprite; any other value leaves the previous sprite
		// name in place.
		if (member.state == 0) {
			Label_ZDZ.spriteName = "icon-guanchazhong";
		} else if (member.state == 1) {
			Label_ZDZ.spriteName = "icon-pipeizhong";
		} else if (member.state == 2) {
			Label_ZDZ.spriteName = "icon-zhandouzhong";
		}
		// An iconId with no player_icon entry leaves the portrait sprite unchanged.
		object obj = DATA.GetItemInFileById ("player_icon", member.iconId);
		if (obj != null) {
			Sprite_General.spriteName = ((Player_iconData)obj).icon_id.ToString ();
		}

		Label_WanjiaDengji.text = LS.Str("tongyidengjixianshi") + member.level;
	}
}
