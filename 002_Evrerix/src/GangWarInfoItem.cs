/*
 * Shows one compass direction on a gang war list entry and toggles a highlight sprite for
 * selection. A Loc converts to a number from 1 to 4 and back, and that number picks a localized
 * label. Child objects are looked up lazily, on the first call of any public setter.
 */
using UnityEngine;
using Config;

public class GangWarInfoItem : MonoBehaviour {
	public enum Loc {
		East ,
		West ,
		North ,
		South ,
	}
	bool init ;
	UILabel Label_FightMembers ;
	UISprite shine ;
	int index ;
	public int GetLocIndex ()
	{
		return index;
	}

	/// <summary>
	/// Inverse of GetLoc: South gives 1, West 2, North 3 and East 4, so GetLoc(GetIndex(x)) returns
	/// x for every Loc.
	/// </summary>
	public static int GetIndex (Loc locType)
	{
		if (locType == Loc.East) {
			return 4;
		} else if (locType == Loc.South) {
			return 1;
		} else if (locType == Loc.West) {
			return 2;
		} else {
			return 3;
		}
	}

	public static string GetString (Loc locType)
	{
		if (locType == Loc.East) {
			return LS.Str ("gang_war_DongFang");
		} else if (locType == Loc.South) {
			return LS.Str ("gang_war_NanFang");
		} else if (locType == Loc.West) {
			return LS.Str ("gang_war_XiFang");
		} else {
			return LS.Str ("gang_war_BeiFang");
		}
	}

	/// <summary>
	/// Any number outside 1 to 3, including 0 or a negative, yields East.
	/// </summary>
	public static Loc GetLoc (int loc)
	{
		if (loc == 1) {
			return Loc.South;
		} else if (loc == 2) {
			return Loc.West;
		} else if (loc == 3) {
			return Loc.North;
		} else {
			return Loc.East;
		}
	}

	public void SetLocType (Loc loc)
	{
		int index = GetIndex (loc);
		SetData (index);
	}

	public void SetData (int loc)
	{
		Init ();
		GangWarInfoItem.Loc locType = GetLoc(loc);
		Label_FightMembers.text = GetString (locType);
		index = loc;
	}

	public void ShowSelected ()
	{
		Init ();
		shine.gameObject.SetActive (true);
	}
	
	public void ShowUnselected ()
	{
		Init ();
		shine.gameObject.SetActive (false);
	}

	void Init ()
	{
		if(init){
			return ;
		}
		init = true;

		Label_FightMembers = transform.Find("LocalLabel_NanFang").GetComponent<UILabel>();
		shine = transform.Find("SpriteShine").GetComponent<UISprite>();
	}
}
