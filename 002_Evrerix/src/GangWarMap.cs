/*
 * Renders the gang war battle map: a draggable Whole node holding stronghold items built from the
 * shared map info, the player's own figure, four fuhuodian spots with crowds of figures around
 * mounts, and walking figures for other players. Server pushes come in through protocol handlers
 * registered in Awake and update point owners, shine, counts and crowds. Taps are checked against
 * the GangWar battle state and turned into moves through GangWarCharacterMove. Map points 0 to 3
 * are the fuhuodian spots, and server point n is map point n + 3, which is pointList entry n - 1.
 */
using UnityEngine;
using System.Collections.Generic;

using Civil.Data.Scene ;

public class GangWarMap : MonoBehaviour {

	public GangWarMapInfo.MapInfo mapInfo {
		get {
			return GlobalData.GangDataMng.MapInfo;
		}
	}


	Transform whole ;
	/// <summary>
	/// Holds one entry per stronghold, in map order after the four fuhuodian spots. InitEmpty fills
	/// it once, and it is indexed by server point number minus one.
	/// </summary>
	List<GangWarPoint> pointList = new List<GangWarPoint> ();

	GameObject itemPref ;
	GangWarCharacter character ;
	GangWarCharacterMove characterMove ;
	
	int fuhuodian ;
	GameObject fuhuodian1 ;
	GameObject fuhuodian2 ;
	GameObject fuhuodian3 ;
	GameObject fuhuodian4 ;
	GameObject mount1;
	GameObject mount2;
	GameObject mount3;
	GameObject mount4;
	/// <summary>
	/// Pool of crowd figures reused by SetFuhuodianCount. It only grows; surplus figures are hidden
	/// rather than destroyed.
	/// </summary>
	List<GameObject> mountList = new List<GameObject> ();
	/// <summary>
	/// Running count adjusted by FuhuodianCountChange; every SetFuhuodianCount call overwrites it
	/// with the count it draws.
	/// </summary>
	int mount1CharacterNum ;
	GameObject otherCharacterPref;

	GangWar gangWar ;
	UIPanel uiPanel ;
	GangWarBattleMapRestrict restrict ;
	BoxCollider wholeBox;

	GameObject characterObj ;

	public List<GangWarPoint> PointList {
		get {
			return pointList ;
		}
	}

	/// <summary>
	/// Sets up momentum dragging kept inside the panel and clones the Character template into the
	/// player's own figure, which stays hidden until SetChacterLoc places it. It then finds the
	/// spots, mounts and crowd template, starts in the half-size view and registers the server
	/// handlers.
	/// </summary>
	void Awake () {
		whole = transform.Find("Whole");
		uiPanel = GetComponent<UIPanel>();
		restrict = whole.GetComponent<GangWarBattleMapRestrict>();
		wholeBox = whole.GetComponent<BoxCollider>();

		UIDragObject drag = whole.GetComponent<UIDragObject>();
		drag.dragEffect = UIDragObject.DragEffect.Momentum;
		drag.momentumAmount = 35f;
		drag.restrictWithinPanel = true;
		
		itemPref = transform.Find("Whole/PointItem").gameObject;
		characterObj = transform.Find("Whole/Character").gameObject;

		GameObject newPlayerObj =  NGUITools.AddChild (whole.gameObject, characterObj);
		character = newPlayerObj.AddComponent <GangWarCharacter>();
		characterMove = newPlayerObj.AddComponent<GangWarCharacterMove>();
		character.SetIsMine (true);
		GangMyVo gangInfo = GlobalData.GangDataMng.GetGangInfo ();
		bool isLeader = false;
		character.SetIsLeader (isLeader);
		character.gameObject.SetActive (false);
		characterMove.SetMap (this);

		fuhuodian1 = whole.Find ("Fuhuodian1").gameObject;
		fuhuodian2 = whole.Find ("Fuhuodian2").gameObject;
		fuhuodian3 = whole.Find ("Fuhuodian3").gameObject;
		fuhuodian4 = whole.Find ("Fuhuodian4").gameObject;
		mount1 = whole.Find("Mount1").gameObject;
		mount2 = whole.Find("Mount2").gameObject;
		mount3 = whole.Find("Mount3").gameObject;
		mount4 = whole.Find("Mount4").gameObject;
		otherCharacterPref = whole.Find("OtherCharacterPref").gameObject;
		Suoxiao ();

		UIEventListener.Get (fuhuodian1).onClick = OnFuhuodain1Click;
		UIEventListener.Get (fuhuodian2).onClick = OnFuhuodain2Click;
		UIEventListener.Get (fuhuodian3).onClick = OnFuhuodain3Click;
		UIEventListener.Get (fuhuodian4).onClick = OnFuhuodain4Click;

		// These keys must match the ones removed in OnDestroy exactly, or the handlers stay
		// registered after the map is gone.
		Messenger.AddListenerProtocol (20621030.ToString (), GC_GANG_WAR_PUSH_POINT_CHANGE);
		Messenger.AddListenerProtocol (20621038.ToString (), GC_GANG_WAR_PUSH_JOIN_POINT);
		Messenger.AddListenerProtocol (20621040.ToString (), GC_GANG_WAR_PUSH_POINT_STATE);
		Messenger.AddListenerProtocol (20621042.ToString (), GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT);
		Messenger.AddListenerProtocol (C2062_GC_GANG_WAR_START_MOVE.CmdKey.ToString (), GC_GANG_WAR_MOVE);
		Messenger.AddListenerProtocol (C2062_GC_GANG_WAR_END_MOVE.CmdKey.ToString (), GC_GANG_WAR_MOVE);
	}
	
	void OnDestroy () {
		Messenger.RemoveListenerProtocol (20621030.ToString (), GC_GANG_WAR_PUSH_POINT_CHANGE);
		Messenger.RemoveListenerProtocol (20621038.ToString (), GC_GANG_WAR_PUSH_JOIN_POINT);
		Messenger.RemoveListenerProtocol (20621040.ToString (), GC_GANG_WAR_PUSH_POINT_STATE);
		Messenger.RemoveListenerProtocol (20621042.ToString (), GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT);
		Messenger.RemoveListenerProtocol (C2062_GC_GANG_WAR_START_MOVE.CmdKey.ToString (), GC_GANG_WAR_MOVE);
		Messenger.RemoveListenerProtocol (C2062_GC_GANG_WAR_END_MOVE.CmdKey.ToString (), GC_GANG_WAR_MOVE);
	}

	/// <summary>
	/// Full-size view: scale 1, with the collider and drag restriction enabled so the map can be
	/// dragged.
	/// </summary>
	public void FangDa ()
	{
		whole.transform.localPosition = Vector3.zero;
		whole.transform.localScale = Vector3.one;
		restrict.enabled = true;
		wholeBox.enabled = true;
	}

	public int GetCurLoc ()
	{
		return character.curLoc;
	}

	/// <summary>
	/// Half-size view: the map is recentred at scale 0.5 and its collider is off, so NGUI sends it
	/// no drag input.
	/// </summary>
	public void Suoxiao ()
	{
		whole.transform.localPosition = Vector3.zero;
		whole.transform.localScale = Vector3.one *0.5f;
		uiPanel.transform.localPosition = Vector3.zero;
		wholeBox.enabled = false;
		restrict.enabled = false;
	}

	void GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT(object obj) {
		C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT data = (C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT)obj;
		if (data.status != 0) {
			ApplicationGlobal.tooltip.TooltipErrorMessage (ErrorInfo.GetInfo (data.status));
			return ;
		}

		int currentNum = data.count;
		// The own figure's fuhuodian is 0-based, while attackPoint is 1-based. The own figure is a
		// separate object, so the crowd at the player's own spot draws one fewer. For example,
		// fuhuodian 2 matches attackPoint 3, and a count of 5 draws 4 figures.
		if (data.attackPoint == character.fuhuodian + 1) {
			currentNum--;
		}

		SetFuhuodianCount (data.attackPoint, currentNum);
	}

	/// <summary>
	/// Shows count figures from the pool, each at a random angle within a 90-degree sector starting
	/// at the mount's base angle and at a random distance below 100. For example, index 3 has base
	/// 180, so draws of 0.5 and 0.4 give 225 degrees at distance 40, about (-28, -28). Any index
	/// other than 1 to 3 uses mount 4 with base 90.
	/// </summary>
	public void SetFuhuodianCount (int index, int count) {
		GameObject mount = null;
		float mountDirectionBase = 0;
		List<GameObject> list = mountList;
		mount1CharacterNum = count;
		if (index == 1) {
			mount = mount1;
			mountDirectionBase = 0;
		} else if (index == 2) {
			mount = mount2;
			mountDirectionBase = -90;
		} else if (index == 3) {
			mount = mount3;
			mountDirectionBase = 180;
		} else {
			mount = mount4;
			mountDirectionBase = 90;
		}

		if (list.Count < count) {
			int newNum = count - list.Count;
			for (int i = 0; i < newNum; ++i) {
				GameObject otherChar = NGUITools.AddChild (mount, otherCharacterPref);
				list.Add (otherChar);
			}
		}

		float directionAdd = 0;
		float dis = 0;
		float x = 0;float y = 0;
		// A new Random is created on each call, so every redraw reshuffles all visible figures.
		System.Random rand = new System.Random ();
		for (int i = 0; i < list.Count; ++i) {
			if (i < count) {
				directionAdd = (float)rand.NextDouble () * 90;
				dis = (float)rand.NextDouble () * 100;
					
				directionAdd += mountDirectionBase;
				x = Mathf.Cos (directionAdd * Mathf.PI / 180) * dis;
				y = Mathf.Sin (directionAdd * Mathf.PI / 180) * dis;
				list [i].SetActive (true);
				list [i].transform.localPosition = new Vector3 (x, y);
				GameAnimationControl ctrl = list [i].GetComponentInChildren<GameAnimationControl> ();
				ctrl.PlayAnimation (CityRoleType.role, GameAnimationDirection.UP, GameAnimationAction.st);
			} else {
				list [i].SetActive (false);
			}
		}

	}

	/// <summary>
	/// An isJoin of 1 adds one figure and any other value removes one. The count is floored at 0
	/// before the spot is redrawn.
	/// </summary>
	public void FuhuodianCountChange (int index, byte isIn) {
		if (isIn == 1) {
			mount1CharacterNum++;
		} else {
			mount1CharacterNum--;
		}
		if (mount1CharacterNum < 0) {
			mount1CharacterNum = 0;
		}

		SetFuhuodianCount (index, mount1CharacterNum);
	}

	public void SetGangWar (GangWar gangWar) 
	{
		this.gangWar = gangWar;
	}

	/// <summary>
	/// Only the Zhandou state allows moves. ZhandouJieShu also shows a localized message; any other
	/// state refuses silently.
	/// </summary>
	bool CheckState ()
	{
		if (gangWar.BattleState == GangWarBattleState.ZhandouJieShu) {
			ApplicationGlobal.tooltip.TooltipErrorMessage (LS.Str("gang_war_YiJieShu"));
			return false;
		} else if (gangWar.BattleState != GangWarBattleState.Zhandou) {
			return false;
		}
		return true;
	}

	
	void OnFuhuodain1Click (GameObject obj) {
		if (!CheckState ()) {
			return ;
		}
		// A spot responds only when it is the player's own (fuhuodian is 0-based), and the move
		// targets that spot's map point, 0 to 3.
		if (character.fuhuodian == 0) {
			characterMove.SetMove (0);
		}
	}
	void OnFuhuodain2Click (GameObject obj) {
		if (!CheckState ()) {
			return ;
		}
		if (character.fuhuodian == 1) {
			characterMove.SetMove (1);
		}
	}
	void OnFuhuodain3Click (GameObject obj) {
		if (!CheckState ()) {
			return ;
		}
		if (character.fuhuodian == 2) {
			characterMove.SetMove (2);
		}
	}
	void OnFuhuodain4Click (GameObject obj) {
		if (!CheckState ()) {
			return ;
		}
		if (character.fuhuodian == 3) {
			characterMove.SetMove (3);
		}
	}

	
	void GC_GANG_WAR_PUSH_POINT_CHANGE(object obj) {
		C2062_GC_GANG_WAR_PUSH_POINT_CHANGE data = (C2062_GC_GANG_WAR_PUSH_POINT_CHANGE)obj;
		if (data.status != 0) {
			ApplicationGlobal.tooltip.TooltipErrorMessage (ErrorInfo.GetInfo (data.status));
			return ;
		}
		int index = data.point - 1;
		pointList [index].ChangeGangId (data.gangId);
	}

	void GC_GANG_WAR_PUSH_POINT_STATE(object obj) {
		C2062_GC_GANG_WAR_PUSH_POINT_STATE data = (C2062_GC_GANG_WAR_PUSH_POINT_STATE)obj;
		if (data.status != 0) {
			ApplicationGlobal.tooltip.TooltipErrorMessage (ErrorInfo.GetInfo (data.status));
			return ;
		}
		int index = data.point - 1;
		// State 1 turns the shine on; any other value turns it off.
		pointList [index].SetShining (data.state == 1 ? true : false);
	}

	void GC_GANG_WAR_PUSH_JOIN_POINT(object obj) {
		C2062_GC_GANG_WAR_PUSH_JOIN_POINT data = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)obj;
		if (data.status != 0) {
			ApplicationGlobal.tooltip.TooltipErrorMessage (ErrorInfo.GetInfo (data.status));
			return ;
		}
		PlayOtherCharacterMove (data); // another player who moved (from movePoint) shows on the map
		// Points 1 to 35 are strongholds. Point 0 is the fuhuodian area, where only other players
		// change the crowd at the player's own spot, because the own figure is drawn separately.
		if (data.point >= 1 && data.point <= 35) {
			int index = data.point - 1;
			pointList [index].PersonInOrOut (data.isJoin, data.playerId, data.gangId);
		} else if (data.point == 0 && data.playerId != GlobalData.PlayerVo.playerId) {
			FuhuodianCountChange (character.fuhuodian + 1, data.isJoin);
		}
	}

	/// <summary>A move's start or end answered: a refused move shows its refusal and the figure stops where it is.</summary>
	void GC_GANG_WAR_MOVE(object obj) {
		// Start and end replies share this handler, and anything that is not a start reply is read
		// as an end reply.
		short status = obj is C2062_GC_GANG_WAR_START_MOVE ? ((C2062_GC_GANG_WAR_START_MOVE)obj).status : ((C2062_GC_GANG_WAR_END_MOVE)obj).status;
		if (ErrorInfo.Refused (status)) {
			characterMove.Stop ();
		}
	}

	/// <summary>
	/// Draws a walking figure for another player only when he actually changed points, and only for
	/// own-gang members or other gangs' leaders. Other gangs' figures are always shown with
	/// SetIsLeader(true).
	/// </summary>
	void PlayOtherCharacterMove (C2062_GC_GANG_WAR_PUSH_JOIN_POINT data) {
		if (data.movePoint == data.point) {
			return ;
		}
		GangMyVo gangInfo = GlobalData.GangDataMng.GetGangInfo ();
		if (data.playerId == GlobalData.PlayerVo.playerId) {
			return ;
		}
		if (!GlobalData.GangDataMng.IsMyGang (data.gangId) && (data.isLeader == 0)) {
			return ;
		}
		GameObject newPlayerObj =  NGUITools.AddChild (whole.gameObject, characterObj);
		GangWarCharacter ctrl = newPlayerObj.AddComponent <GangWarCharacter>();
		GangWarMove move = newPlayerObj.AddComponent <GangWarMove>();

		move.SetLoc (data.movePoint, data.point);
		if (GlobalData.GangDataMng.IsMyGang (data.gangId)) {
			move.SetIsMine (true);
			move.SetIsLeader (data.isLeader == 1 ? true : false);
		} else {
			move.SetIsMine (false);
			move.SetIsLeader (true);
		}
	}

	/// <summary>
	/// An index of 0 means the player stands at the 1-based fuhuodian, which maps to map point
	/// fuhuodian - 1. Any other index is a stronghold and maps to index + 3. For example, (0, 2)
	/// gives map point 1 and (5, 2) gives 8. A result out of range leaves the figure where it was,
	/// though character.fuhuodian is still updated.
	/// </summary>
	public void SetChacterLoc (int index, int fuhuodian) {
		character.fuhuodian = fuhuodian - 1;
		int pIndex = 0;
		if (index == 0) {
			pIndex = fuhuodian - 1;
		} else {
			pIndex = index - 1 + 4;
		}
		if (pIndex >= 0 && pIndex < mapInfo.points.Count) {
			GangWarMapInfo.Point point = mapInfo.points [pIndex];
			character.gameObject.SetActive (true);
			character.transform.localPosition = new Vector3 (point.x, point.y, 0);
			character.Play ();
			characterMove.Idle ();
			character.curLoc = pIndex;
		}
	}

	/// <summary>
	/// InitEmpty runs first, so the stronghold items exist even when the list is null. Each entry
	/// is placed by its own point number, not by its position. Entries outside 1 to 35, or beyond
	/// pointList's length, are skipped.
	/// </summary>
	public void SetListData (listGangWarPoint[] gangWarPointList)
	{
		InitEmpty (); 

		if (gangWarPointList == null) {
			return ;
		}

		for (int i = 0; i < pointList.Count && i < gangWarPointList.Length; ++i) {
			listGangWarPoint netData = gangWarPointList [i];
			if (netData == null)
				continue;
			int index = netData.point;
			
			if (index >= 1 && index <= 35) {
				GangWarPoint point = pointList [index - 1];
				SetData (point, netData);
			}
		}
	}

	void SetData (GangWarPoint point, listGangWarPoint netdata) {
		if (netdata == null) {
			return ;
		}
		if (point == null) {
			return ;
		}
		// The colour code is 3 for no gang (gangId 0 or below), 1 for the player's gang and 2 for
		// any other gang.
		if (netdata.gangId <= 0) {
			point.SetColor (3);
		} else if (GlobalData.GangDataMng.IsMyGang (netdata.gangId)) {
			point.SetColor (1);
		} else {
			point.SetColor (2);
		}
		point.ChangeGangId (netdata.gangId);
		point.ShowRenshu (netdata.gangMemberCount, netdata.enemyCount);
		point.SetShining (netdata.state == 1 ? true : false);
	}

	/// <summary>
	/// Builds the items only once, while pointList is empty. The first four map points are marked
	/// type 4 and every type-4 point is skipped, so without other type-4 points, item i sits at map
	/// point i + 4.
	/// </summary>
	void InitEmpty () {
		int index = 0;
		if (pointList.Count == 0) {
			List<GangWarMapInfo.Point> mapInfoList = mapInfo.points;
			for (int i = 0 ;i < mapInfoList.Count; ++i) {
				GangWarMapInfo.Point p = mapInfoList[i];
				if (i <= 3) {
					p.type = 4;
				}
				if (p.type == 4) {
					continue;
				}
				GameObject newItem =  NGUITools.AddChild (whole.gameObject, itemPref);
				// Items are named 1, 2 and so on, matching server point numbers, while SetLocIndex
				// gets the 0-based index.
				newItem.name = (pointList.Count + 1).ToString ();
				GangWarPoint script =  newItem.GetComponent<GangWarPoint>(); 
				script.SetWarMap (this);
				script.SetLocIndex (index);
				index ++;
				newItem.transform.localPosition = new Vector3 (p.x, p.y, 0);
				script.SetType (p.type);
				script.HideTop ();
				script.HideEffect ();
				newItem.SetActive (true);
				pointList.Add (script);
			}
		}
	}

	public void JudianClick (int index) 
	{
		if (gangWar.BattleState == GangWarBattleState.ZhandouJieShu) {
			ApplicationGlobal.tooltip.TooltipErrorMessage (LS.Str("gang_war_YiJieShu"));
			return ;
		} else if (gangWar.BattleState != GangWarBattleState.Zhandou) {
			return ;
		}

		// For example, stronghold 0 is map point 4. Tapping another point starts a move there.
		// Tapping the current point opens its panel with the 1-based point number, but only if
		// Stop returns true.
		int loc = index + 4;
		if (loc != character.curLoc) {
			characterMove.SetMove (loc);
		} else if (characterMove.Stop ()) {
			gangWar.OpenPointPanel (mapInfo.points[loc].type, index + 1);
		}
	}
}
