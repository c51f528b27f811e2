/*
 * A gang-war score ranking dialog with two tabs, one listing gangs and one listing players. The
 * type field records the current tab. Show and each tab click send the matching network request.
 * The reply arrives through a protocol listener registered in Initialize, and is used only if it
 * succeeded and still matches the current tab. SetData then pins the viewer's own entry in a
 * separate row above the list, wraps every entry with a type tag, sorts the entries by rank and
 * hands them to CustomItemList, which uses the "Item" child as its row template.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class GangWarScore : DomamolDialogBase
{
	bool init = false;

	UISprite BtnSprite_bth_guanbi;
	UILabel Label_Title;
	UISprite BtnSprite_bth_yeqian_b;
	UILabel LocalLabel_GHPM;
	UISprite BtnSprite_bth_yeqian_a;
	UILabel LocalLabel_GRPM;

	CustomItemList customList;
	GameObject itemPref;
	GameObject myinfoItem;
	
	List<GameObject> gameList = new List<GameObject>();

	protected override void Initialize ()
	{
		BtnSprite_bth_guanbi = transform.Find("CommonWindow/BtnSprite_bth-guanbi").GetComponent<UISprite>() ; 
		Label_Title = transform.Find("CommonWindow/Label_Title").GetComponent<UILabel>() ; 
		BtnSprite_bth_yeqian_b = transform.Find("BtnSprite_bth-yeqian-b").GetComponent<UISprite>() ; 
		LocalLabel_GHPM = transform.Find("BtnSprite_bth-yeqian-b/LocalLabel_GHPM").GetComponent<UILabel>() ; 
		BtnSprite_bth_yeqian_a = transform.Find("BtnSprite_bth-yeqian-a").GetComponent<UISprite>() ; 
		LocalLabel_GRPM = transform.Find("BtnSprite_bth-yeqian-a/LocalLabel_GRPM").GetComponent<UILabel>() ; 
		LocalLabel_GHPM.text = LS.Str("gang_war_GHPM");
		LocalLabel_GRPM.text = LS.Str("gang_war_GRPM");
		Label_Title.text = LS.Str("gang_war_JiFenPaiMing");
		itemPref = transform.Find("Item").gameObject;
		customList = transform.Find("CustomList").GetComponent<CustomItemList>();

		UIEventListener.Get(BtnSprite_bth_guanbi.gameObject).onClick = OnBtnSprite_bth_guanbiClick; 
		UIEventListener.Get(BtnSprite_bth_yeqian_b.gameObject).onClick = OnBtnSprite_bth_yeqian_bClick; 
		UIEventListener.Get(BtnSprite_bth_yeqian_a.gameObject).onClick = OnBtnSprite_bth_yeqian_aClick; 

		// The own-entry row is created once and pinned above the list at y=106. SetData hides it
		// and turns it on again only when the new list has a match.
		myinfoItem = NGUITools.AddChild(gameObject,itemPref);
		myinfoItem.transform.localPosition = new Vector3(0,106,0);

		// Protocol listeners are keyed by the message number as a string. Each one is removed
		// again in Dispose with the same key.
		Messenger.AddListenerProtocol(20621014.ToString(), GC_GANG_WAR_GET_PLAYER_RANK);
		Messenger.AddListenerProtocol(20621016.ToString(), GC_GANG_WAR_GET_GANG_RANK);
	}

	protected override void Dispose ()
	{
		Messenger.RemoveListenerProtocol(20621014.ToString(), GC_GANG_WAR_GET_PLAYER_RANK);
		Messenger.RemoveListenerProtocol(20621016.ToString(), GC_GANG_WAR_GET_GANG_RANK);
	}

	protected override void Show ()
	{
		// Every time the dialog is shown it requests fresh data for whichever tab type currently
		// holds.
		Request();
	}

	/// <summary>
	/// 0 selects the gang ranking and 1 selects the player ranking. The field keeps its value
	/// between showings, so reopening the dialog requests the tab that was last chosen.
	/// </summary>
	int type = 0;
	void OnBtnSprite_bth_guanbiClick(GameObject obj)
	{
		Close();
	}
	
	void OnBtnSprite_bth_yeqian_bClick(GameObject obj)
	{
		type = 0;
		// The selected tab gets the "bth-yeqian-b" sprite and the other tab gets "bth-yeqian-a".
		// The handler below swaps them.
		BtnSprite_bth_yeqian_b.spriteName = "bth-yeqian-b";
		BtnSprite_bth_yeqian_a.spriteName = "bth-yeqian-a";
		Request();
	}

	void OnBtnSprite_bth_yeqian_aClick(GameObject obj)
	{
		type = 1;
		BtnSprite_bth_yeqian_b.spriteName = "bth-yeqian-a";
		BtnSprite_bth_yeqian_a.spriteName = "bth-yeqian-b";
		Request();
	}

	void Request()
	{
		// 1 个人 0 军团
		if(type == 1){
			CG_GANG_WAR_GET_PLAYER_RANK();
		}else{
			CG_GANG_WAR_GET_GANG_RANK();
		}
	}

	public void CG_GANG_WAR_GET_PLAYER_RANK(){
		C2062_CG_GANG_WAR_GET_PLAYER_RANK_1013 cs = new C2062_CG_GANG_WAR_GET_PLAYER_RANK_1013 ();
		NetService.Send(cs);
	}

	public void CG_GANG_WAR_GET_GANG_RANK(){
		C2062_CG_GANG_WAR_GET_GANG_RANK_1015 cs = new C2062_CG_GANG_WAR_GET_GANG_RANK_1015 ();
		NetService.Send(cs);
	}

	void SetData(listGangWarPlayerRank[] list){
		// 有时响应回来的consume在模态隐藏之后
		if(!gameObject.activeInHierarchy){
			return;
		}
		if(list == null){
			return;
		}

		myinfoItem.SetActive(false);
		listGangWarPlayerRank tempItem = null;
		long id = GlobalData.PlayerVo.playerId;
		// The first entry whose playerId equals the local player's id becomes the pinned own row.
		// If there is no match, the row stays hidden from the step above.
		for(int i=0;i<list.Length;i++){
			if(id == list[i].playerId){
				tempItem = list[i];
				break;
			}
		}

		if(tempItem != null){
			myinfoItem.SetActive(true);
			GangWarScoreItem myinfo = myinfoItem.GetComponent<GangWarScoreItem>();
			myinfo.SetIsSelf(true);
			myinfo.SetData2(tempItem);
		}

		// Each entry is tagged with type 0, so GangWarScoreItem.SetData routes it to the player
		// overload of SetData2.
		List<object> newList = new List<object>();
		for(int i=0;i<list.Length;i++){
			GangWarScoreItemInfo t = new GangWarScoreItemInfo();
			t.type = 0;
			t.info = list[i] ;
			newList.Add(t);
		}

		// The entries are sorted ascending by rank. Server ranks 3, 1, 2 become 1, 2, 3, and
		// because OrderBy is stable, equal ranks keep their server order.
		newList = newList.OrderBy(x=> {
			GangWarScoreItemInfo a = x as GangWarScoreItemInfo;
			listGangWarPlayerRank b = a.info as listGangWarPlayerRank;
			return b.rank;}).ToList();

		customList.SetItemData(newList, itemPref,null);
	}

	void SetData(listGangWarGangRank[] list){
		// 有时响应回来的consume在模态隐藏之后
		if(!gameObject.activeInHierarchy){
			return;
		}
		if(list == null){
			return;
		}

		myinfoItem.SetActive(false);
		listGangWarGangRank tempItem = null;
		for(int i=0;i<list.Length;i++){
			// Gang membership is decided by GangDataMng.IsMyGang, not by comparing ids here. The
			// first gang it accepts becomes the pinned row.
			if(GlobalData.GangDataMng.IsMyGang(list[i].gangId)){
				tempItem = list[i];
				break;
			}
		}
		
		if(tempItem != null){
			myinfoItem.SetActive(true);
			GangWarScoreItem myinfo = myinfoItem.GetComponent<GangWarScoreItem>();
			myinfo.SetIsSelf(true);
			myinfo.SetData2(tempItem);
		}


		List<object> newList = new List<object>();
		for(int i=0;i<list.Length;i++){
			GangWarScoreItemInfo t = new GangWarScoreItemInfo();
			// Type 1 routes these rows to the gang overload of SetData2.
			t.type = 1;
			t.info = list[i] ;
			newList.Add(t);
		}
		newList = newList.OrderBy(x=> {
			GangWarScoreItemInfo a = x as GangWarScoreItemInfo;
			listGangWarGangRank b = a.info as listGangWarGangRank;
			return b.rank;}).ToList();

		customList.SetItemData(newList, itemPref,null);
	}

	private void GC_GANG_WAR_GET_PLAYER_RANK(object obj){
		C2062_GC_GANG_WAR_GET_PLAYER_RANK cs =(C2062_GC_GANG_WAR_GET_PLAYER_RANK)obj;
		// A successful reply is applied only while the player tab is selected. A late reply that
		// arrives after switching tabs is dropped, so it cannot overwrite the other list.
		if (cs.status == 0) {
			if(type == 1){
				SetData(cs.gangWarPlayerRankList);
			}
		} else {
			// A failed status shows the error tooltip whichever tab is currently selected.
			ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(cs.status));
		}
	}

	private void GC_GANG_WAR_GET_GANG_RANK(object obj){
		C2062_GC_GANG_WAR_GET_GANG_RANK cs =(C2062_GC_GANG_WAR_GET_GANG_RANK)obj;
		if (cs.status == 0) {
			if(type == 0){
				SetData(cs.gangWarGangRankList);
			}
		} else {
			ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(cs.status));
		}
	}
}
