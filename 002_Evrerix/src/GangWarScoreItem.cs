/*
 * Draws one gang-war ranking row for either a player or a gang. SetData takes the wrapper object
 * that CustomItemList passes in and dispatches on its type tag to one of two SetData2 overloads.
 * The dialog also calls SetIsSelf and SetData2 directly for its pinned own-entry row. Init caches
 * the child widgets lazily, so it runs on whichever of these calls comes first. Ranks 1 to 3 are
 * shown as medal sprites and any other rank as a number.
 */
using UnityEngine;

public class GangWarScoreItem : BaseItem
{
	bool init = false;
	
	protected UILabel Label_LV;
	protected UILabel Label_JF;
	protected UILabel Label_ScoreRightBottom;
	protected UISprite Sprite_Paiming;
	protected UILabel Label_NameUp;
	protected UILabel Label_Mingci;
	protected UILabel Label_GangScoreOrMine;
	protected UILabel Label_NameDown;
	protected UISprite Icon;

	/// <summary>
	/// Child lookups run only once; later calls return at once. The self label starts hidden and is
	/// shown only by the self branch of SetData2.
	/// </summary>
	protected void Init ()
	{
		if(init){
			return;
		}
		init = true;
		Label_LV = transform.Find("Label_LV").GetComponent<UILabel>() ; 
		Label_JF = transform.Find("Label_JF").GetComponent<UILabel>() ; 
		Label_ScoreRightBottom = transform.Find("Label_ScoreRightBottom").GetComponent<UILabel>() ; 
		Sprite_Paiming = transform.Find("Sprite_Paiming").GetComponent<UISprite>() ; 
		Label_NameUp = transform.Find("Label_NameUp").GetComponent<UILabel>() ; 
		Label_Mingci = transform.Find("Label_Mingci").GetComponent<UILabel>() ; 
		Label_GangScoreOrMine = transform.Find("Label_GangScoreOrMine").GetComponent<UILabel>() ; 
		Label_NameDown = transform.Find("Label_NameDown").GetComponent<UILabel>() ; 
		Icon = transform.Find("Sprite_GangIcon").GetComponent<UISprite>() ; 

		Label_GangScoreOrMine.gameObject.SetActive(false);
	}

	// type:0 person 1:gang 
	public override void SetData (object obj)
	{
		// A null object returns here. An object of any other type throws at the cast instead.
		GangWarScoreItemInfo temp = (GangWarScoreItemInfo )obj; 
		if(temp == null){
			return;
		}
		gameObject.SetActive(true);
		Init();

		// Only type 1 is read as a gang entry. Every other value falls through to the player
		// overload.
		if(temp.type == 1){
			SetData2(temp.info as listGangWarGangRank);
		}else{
			SetData2(temp.info as listGangWarPlayerRank);
		}
	}

	/// <summary>
	/// Once set to true, this flag is never reset by SetData, so it stays on for the lifetime of
	/// the row.
	/// </summary>
	bool self = false;
	public void SetIsSelf(bool state){
		Init();
		self = state;
	}

	// 个人数据
	public void SetData2(listGangWarPlayerRank playerRank){
		Init();
		if(self){
			Label_GangScoreOrMine.gameObject.SetActive(true);
			Label_GangScoreOrMine.text = LS.Str("gang_war_WoDePaiming");
			// On the player tab, the pinned self row stops taking clicks by disabling its
			// collider. The gang overload does not touch the collider.
			GetComponent<Collider>().enabled = false;
		}
		
		Sprite_Paiming.gameObject.SetActive(false);
		Label_Mingci.gameObject.SetActive(false);
		// Both rank widgets are hidden first, then exactly one is turned on. Rank 2 shows the
		// "icon-dierming" sprite, while rank 7, or any rank outside 1 to 3 including 0, shows the
		// label "7" or that number.
		if(playerRank.rank == 1){
			Sprite_Paiming.gameObject.SetActive(true);
			Sprite_Paiming.spriteName = "icon-diyiming";
		}else if(playerRank.rank == 2){
			Sprite_Paiming.gameObject.SetActive(true);
			Sprite_Paiming.spriteName = "icon-dierming";
		}else if(playerRank.rank == 3){
			Sprite_Paiming.gameObject.SetActive(true);
			Sprite_Paiming.spriteName = "icon-disanming";
		}else{
			Label_Mingci.gameObject.SetActive(true);
			Label_Mingci.text = playerRank.rank.ToString();
		}
		
		Label_NameUp.text = playerRank.playerName;
		// The lower line is a localized prefix, a colon and the player's gang name.
		Label_NameDown.text = LS.Str("gang_gonghui") +":"+ playerRank.gangName;
		Label_LV.text = LS.Str("tongyidengjixianshi") + playerRank.level;
		Label_JF.text = LS.StrFormat("gang_war_JF",playerRank.score);
		Label_ScoreRightBottom.text = LS.StrFormat("gang_war_Zhanli",playerRank.sword);
		// The gang emblem sprite name is "gonghui-" followed by the icon value, so icon 4 becomes
		// "gonghui-4".
		Icon.spriteName = "gonghui-" + playerRank.gangIcon;
	}

	// 军团数据
	public void SetData2(listGangWarGangRank gangRank){
		// This overload uses the same medal and number rules as the player version. It shows the
		// gang name, the leader name and the point count instead of player fields.
		if(self){
			Label_GangScoreOrMine.gameObject.SetActive(true);
			Label_GangScoreOrMine.text = LS.Str("gang_war_GongHuiPaiMing");
		}
		
		Sprite_Paiming.gameObject.SetActive(false);
		Label_Mingci.gameObject.SetActive(false);
		if(gangRank.rank == 1){
			Sprite_Paiming.gameObject.SetActive(true);
			Sprite_Paiming.spriteName = "icon-diyiming";
		}else if(gangRank.rank == 2){
			Sprite_Paiming.gameObject.SetActive(true);
			Sprite_Paiming.spriteName = "icon-dierming";
		}else if(gangRank.rank == 3){
			Sprite_Paiming.gameObject.SetActive(true);
			Sprite_Paiming.spriteName = "icon-disanming";
		}else{
			Label_Mingci.gameObject.SetActive(true);
			Label_Mingci.text = gangRank.rank.ToString();
		}
		
		Label_NameUp.text = gangRank.gangName;
		Label_NameDown.text = LS.Str("gang_huizhang") +":"+ gangRank.leaderName;
		Label_LV.text = LS.Str("tongyidengjixianshi")+gangRank.gangLevel;
		Label_JF.text = LS.StrFormat("gang_war_JF",gangRank.score);
		// The bottom-right text is the gang's pointCount, formatted by the "gang_war_Judian"
		// string.
		Label_ScoreRightBottom.text = LS.StrFormat("gang_war_Judian",gangRank.pointCount);
		Icon.spriteName = "gonghui-" + gangRank.gangIcon;
	}
}
