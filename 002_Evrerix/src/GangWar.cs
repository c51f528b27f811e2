/*
 * Drives the gang war scene dialog. Initialize looks up the map, main and end panels, hands this
 * dialog to the map and main components and subscribes to the join, exit and score-push protocol
 * messages; Dispose unsubscribes them again. Outside code calls Show with a battle state: states 2
 * and 3 check isBaoming and then send a join request, and the join reply fills the main panel
 * scores and the map's location, point list and SetFuhuodianCount values. The static
 * enterCountWhenOver survives across dialog instances, so the end panel appears only on the first
 * state-3 entry. OnGUITest broadcasts hand-built server messages through Messenger to drive the
 * listeners without a server.
 */
using UnityEngine;
using Config;
using common.vo;

public class GangWar : DomamolDialogBase
{
    public static int YongYouGongxiandu = 20000;

    GangWarMap map;
    GangWarMain main;


    private UILabel endLabel;
    private GameObject endObj;
    private GameObject endMask;

	/// <summary>
	/// Last state passed to Show or pushed in a score message, cast from its integer value.
	/// </summary>
	public GangWarBattleState BattleState;

	/// <summary>
	/// Static, so it survives closing and reopening the dialog; it counts state-3 Show calls since
	/// the last state-2 call, which resets it to 0.
	/// </summary>
	private static int enterCountWhenOver = 0;

	protected override void Initialize()
	{
		// If any child path is missing, Find returns null and the following call throws.
		map = transform.Find("MapPanel").GetComponent<GangWarMap>();
		main = transform.Find("Main").GetComponent<GangWarMain>();


        endLabel = transform.Find("EndPanel/Label_End").GetComponent<UILabel>();
        endObj = transform.Find("EndPanel").gameObject;

		// The end panel starts hidden; only ZhandouJieShu shows it.
		endObj.SetActive(false);

        endMask = transform.Find("EndPanel/Mask").gameObject;

        // Clicking the mask child hides the end panel without closing the dialog.
        UIEventListener.Get(endMask).onClick = OnEndMaskClick;

        endLabel.text = LS.Str("gang_war_YiJieShu");

		main.SetGangWar(this);
		map.SetGangWar(this);


		// Dispose removes these three with the same keys and handlers, so any subscription added
		// here needs a matching removal there.
		Messenger.AddListenerProtocol(20621006.ToString(), GC_JOIN_GANG_WAR_SECEN);
        Messenger.AddListenerProtocol(20621018.ToString(), GC_EXIT_GANG_WAR_SECEN);
		
		Messenger.AddListenerProtocol(20621032.ToString(), GC_GANG_WAR_PUSH_PLAYER_SCORE);
	}

	protected override void Dispose()
	{

		Messenger.RemoveListenerProtocol(20621006.ToString(), GC_JOIN_GANG_WAR_SECEN);
		Messenger.RemoveListenerProtocol(20621018.ToString(), GC_EXIT_GANG_WAR_SECEN);
		
		Messenger.RemoveListenerProtocol(20621032.ToString(), GC_GANG_WAR_PUSH_PLAYER_SCORE);
	}

    void OnEndMaskClick(GameObject obj)
    {
        endObj.SetActive(false);
    }

	public void CloseButtonClick()
	{
		// The exit request goes out before Close; its reply handler only reports a non-zero
		// status.
		CG_EXIT_GANG_WAR_SECEN();

		GlobalData.GangDataMng.EnterBattle = false;

		Close();
	}

	public void Suoxiao()
	{
		map.Suoxiao();
	}

	public void FangDa()
	{
		map.FangDa();
	}

	public void OpenPointPanel(int type, int index)
	{
        // The point panel is opened with this dialog as its argument, then receives the type and
        // index.
        GangWarPointPanel panel = WindowStack.Instance.OpenWindow(WindowResId.GangWarPointPanel, this, false) as GangWarPointPanel;
		
		panel.SetJifenShouyi(type);
		panel.SetLoc(index);
	}
	
	public void OpenInfo()
	{
        WindowStack.Instance.OpenWindow(WindowResId.GangWarInfoPanel, null, false);
	}

	// --1017-- 离开家族战场景
	public void CG_EXIT_GANG_WAR_SECEN()
	{
		C2062_CG_EXIT_GANG_WAR_SECEN_1017 cg = new C2062_CG_EXIT_GANG_WAR_SECEN_1017();
		NetService.Send(cg);
	}
	
	void OnChatClick(GameObject obj)
    {
        WindowStack.Instance.OpenWindow(WindowResId.ChatPanel, null, false);
    }

	void GC_GANG_WAR_PUSH_PLAYER_SCORE(object obj)
	{
		C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE info = (C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE)obj;
		
		// A non-zero status shows the error text and leaves the scores and BattleState unchanged.
		if(info.status != 0)
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(info.status));
			return;
		}

		main.SetScore(info.gangScore, info.score);

		// The pushed state overwrites whatever Show recorded.
		this.BattleState = (GangWarBattleState)(info.state);
	}
	
	private void GC_EXIT_GANG_WAR_SECEN(object obj)
	{
		C2062_GC_EXIT_GANG_WAR_SECEN info = (C2062_GC_EXIT_GANG_WAR_SECEN)obj;
		if(info.status != 0)
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(info.status));
			return;
		}
	}

    /// <summary>
    /// Used for state 2. When isBaoming is false, the tooltip shows and the dialog closes.
    /// Otherwise the main panel shows, EnterBattle is set and a join request is sent, whose reply
    /// fills in the scene.
    /// </summary>
    void ShowZhandouJieduan(bool isBaoming)
	{
		if(!isBaoming)
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("gang_war_NiMeiBaoMingCanJia"));
			Close();
			return;
		}

		main.ShowAll();

		GlobalData.GangDataMng.EnterBattle = true;

		CG_JOIN_GANG_WAR_SECEN();
	}

	void ZhandouJieShu(bool isBaoming)
	{
		if(!isBaoming)
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("gang_war_NiMeiBaoMingCanJia"));
			Close();
			return;
		}


        // Show has already incremented enterCountWhenOver, so 1 means the first state-3 entry and
        // the end panel shows. On later entries it stays hidden, e.g. reopening the dialog during
        // state 3 gives 2. Unlike state 2, this path leaves EnterBattle unchanged.
        if (enterCountWhenOver == 1)
        {
            endObj.SetActive(true);
        }
        else
        {
            endObj.SetActive(false);
        }

		main.ShowAll();
        CG_JOIN_GANG_WAR_SECEN();
	}

	/// <summary>
	/// Any state other than 2 or 3 does nothing, not even updating BattleState.
	/// </summary>
	public void Show(int state, bool isBaoming)
	{
		if(state == 2)
		{
			enterCountWhenOver = 0;
			ShowZhandouJieduan(isBaoming);
		
			// BattleState is recorded even when the handler has just closed the dialog.
			this.BattleState = (GangWarBattleState)(state);
		}
		else if(state == 3)
		{

            enterCountWhenOver++;
            ZhandouJieShu(isBaoming);

			this.BattleState = (GangWarBattleState)(state);
		}

	}
	
	private void GC_JOIN_GANG_WAR_SECEN(object obj)
	{
		C2062_GC_JOIN_GANG_WAR_SECEN info = (C2062_GC_JOIN_GANG_WAR_SECEN)obj;	 		

		// A non-zero status returns before any panel or map is touched.
		if(info.status != 0)
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(info.status));
			return;
		}
		
		
		main.gameObject.SetActive(true);
		main.ShowAll();
		main.SetScore(info.gangScore, info.score);

		map.SetChacterLoc(info.point, info.attackPoint);

		map.SetListData(info.gangWarPointList);

        int tempCount = info.count;

        // When info.point is 0 the count handed to the map is one lower, e.g. count 5 with point 0
        // passes 4.
        if (info.point == 0)
            tempCount--;

        map.SetFuhuodianCount(info.attackPoint, tempCount);
	}

	public void CG_JOIN_GANG_WAR_SECEN()
	{
		C2062_CG_JOIN_GANG_WAR_SECEN_1005 cg = new C2062_CG_JOIN_GANG_WAR_SECEN_1005();
		NetService.Send(cg);
	}
	
	/// <summary>
	/// Test harness: each button builds a server-to-client message by hand and broadcasts it under
	/// a protocol id, so the listener registered for that id runs as if the server had sent it.
	/// </summary>
	private void OnGUITest()
	{
		GUILayout.BeginVertical();

		if(GUILayout.Button("gang tuidong", GUILayout.ExpandHeight(false)))
		{
            C2062_GC_GANG_WAR_GET_POINT_PROGRESS tempGC = new C2062_GC_GANG_WAR_GET_POINT_PROGRESS();
            listProgress[] tempArr = new listProgress[10];
            for (int i = 0; i < tempArr.Length; i++)
            {
                tempArr[i] = new listProgress();
                tempArr[i].gangName = "23423432asdfa" + i;
                tempArr[i].progress = 200 + i;
            }
            tempGC.progressList = tempArr;
            Messenger.BroadcastProtocolAction(20621022.ToString(), tempGC);

		}
		
		// These state-message buttons step state from 0 to 3, each once with isApply at its
		// default or 0 and once with isApply 1.
		if(GUILayout.Button("baoming_jieduan", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GET_GANG_WAR_STATE tempGC = new C2062_GC_GET_GANG_WAR_STATE();
			tempGC.status = 0;
			tempGC.state = 0;
			Messenger.BroadcastProtocolAction(20621036.ToString(), tempGC);
			
		}
		if(GUILayout.Button("baoming_jieduan2", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GET_GANG_WAR_STATE tempGC = new C2062_GC_GET_GANG_WAR_STATE();
			tempGC.status = 0;
			tempGC.state = 0;
			tempGC.isApply = 1;
			Messenger.BroadcastProtocolAction(20621036.ToString(), tempGC);
			
		}
		
		
		
		if(GUILayout.Button("baoming_gongshi", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GET_GANG_WAR_STATE tempGC = new C2062_GC_GET_GANG_WAR_STATE();
			tempGC.status = 0;
			tempGC.state = 1;
			Messenger.BroadcastProtocolAction(20621036.ToString(), tempGC);
			
		}
		if(GUILayout.Button("baoming_gongshi2", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GET_GANG_WAR_STATE tempGC = new C2062_GC_GET_GANG_WAR_STATE();
			tempGC.status = 0;
			tempGC.state = 1;
			tempGC.isApply = 1;
			Messenger.BroadcastProtocolAction(20621036.ToString(), tempGC);
			
		}
		
		if(GUILayout.Button("baoming_kaishi", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GET_GANG_WAR_STATE tempGC = new C2062_GC_GET_GANG_WAR_STATE();
			tempGC.status = 0;
			tempGC.state = 2;
			tempGC.isApply = 0;
			Messenger.BroadcastProtocolAction(20621036.ToString(), tempGC);
			
		}
		if(GUILayout.Button("baoming_kaishi2", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GET_GANG_WAR_STATE tempGC = new C2062_GC_GET_GANG_WAR_STATE();
			tempGC.status = 0;
			tempGC.state = 2;
			tempGC.isApply = 1;
			Messenger.BroadcastProtocolAction(20621036.ToString(), tempGC);
			
		}
		
		

		if(GUILayout.Button("baoming_jieshu", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GET_GANG_WAR_STATE tempGC = new C2062_GC_GET_GANG_WAR_STATE();
			tempGC.status = 0;
			tempGC.state = 3;
			tempGC.isApply = 0;
			Messenger.BroadcastProtocolAction(20621036.ToString(), tempGC);
			
		}
		if(GUILayout.Button("baoming_jieshu2", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GET_GANG_WAR_STATE tempGC = new C2062_GC_GET_GANG_WAR_STATE();
			tempGC.status = 0;
			tempGC.state = 3;
			tempGC.isApply = 1;
			Messenger.BroadcastProtocolAction(20621036.ToString(), tempGC);
			
		}
		
		if(GUILayout.Button("judian_tuisong_mine", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GANG_WAR_PUSH_POINT_CHANGE tempGC = new C2062_GC_GANG_WAR_PUSH_POINT_CHANGE();
			tempGC.status = 0;
			tempGC.point = 12;
			Messenger.BroadcastProtocolAction(20621030.ToString(), tempGC);
			
		}
		
		// Same label as the button above; this one also sets gangId.
		if(GUILayout.Button("judian_tuisong_mine", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GANG_WAR_PUSH_POINT_CHANGE tempGC = new C2062_GC_GANG_WAR_PUSH_POINT_CHANGE();
			tempGC.status = 0;
			tempGC.point = 12;
			tempGC.gangId = 12123123123;
			Messenger.BroadcastProtocolAction(20621030.ToString(), tempGC);
			
		}
		if(GUILayout.Button("judian_tuisong_first_jiaren", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GANG_WAR_PUSH_JOIN_POINT tempGC = new C2062_GC_GANG_WAR_PUSH_JOIN_POINT();
			
			tempGC.status = 0;
			tempGC.isJoin = 1;
			tempGC.point = 12;
			Messenger.BroadcastProtocolAction(20621038.ToString(), tempGC);
			
		}
		
		if(GUILayout.Button("judian_tuisong_first_jianren", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GANG_WAR_PUSH_JOIN_POINT tempGC = new C2062_GC_GANG_WAR_PUSH_JOIN_POINT();
			
			tempGC.status = 0;
			tempGC.isJoin = 0;
			tempGC.point = 12;
			Messenger.BroadcastProtocolAction(20621038.ToString(), tempGC);
			
		}
		
		
		if(GUILayout.Button("judian_tuisong_second_jiaren", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GANG_WAR_PUSH_JOIN_POINT tempGC = new C2062_GC_GANG_WAR_PUSH_JOIN_POINT();
			
			tempGC.status = 0;
			tempGC.gangId = 12313123213L;
			tempGC.isJoin = 1;
			tempGC.point = 12;
			Messenger.BroadcastProtocolAction(20621038.ToString(), tempGC);
			
		}
		
		if(GUILayout.Button("judian_tuisong_second_jianren", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GANG_WAR_PUSH_JOIN_POINT tempGC = new C2062_GC_GANG_WAR_PUSH_JOIN_POINT();
			
			tempGC.status = 0;
			tempGC.gangId = 31312312321L;
			tempGC.isJoin = 0;
			tempGC.point = 12;
			Messenger.BroadcastProtocolAction(20621038.ToString(), tempGC);
		}


		if(GUILayout.Button("jifenbianhua_fight", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GANG_WAR_PUSH_POINT_STATE tempGC = new C2062_GC_GANG_WAR_PUSH_POINT_STATE();
			
			tempGC.status = 0;
			tempGC.state = 1;
			tempGC.point = 12;
			Messenger.BroadcastProtocolAction(20621040.ToString(), tempGC);
			
		}
		
		if(GUILayout.Button("jifenbianhua_nofight", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GANG_WAR_PUSH_POINT_STATE tempGC = new C2062_GC_GANG_WAR_PUSH_POINT_STATE();
			
			tempGC.status = 0;
			tempGC.state = 0;
			tempGC.point = 12;
			Messenger.BroadcastProtocolAction(20621040.ToString(), tempGC);
			
		}
		
		if(GUILayout.Button("jifenbianhua_fightfail", GUILayout.ExpandHeight(false)))
		{
			C2062_GC_GANG_WAR_PUSH_REQUEST_FAIL tempGC = new C2062_GC_GANG_WAR_PUSH_REQUEST_FAIL();
			
			tempGC.status = 0;
			Messenger.BroadcastProtocolAction(20621034.ToString(), tempGC);
			
		}
		
		

		if(GUILayout.Button("jinrujiayuan", GUILayout.ExpandHeight(false)))
		{
		}

		// wode uses the player's own gangId from GlobalData; dirende below uses a fixed one.
		if(GUILayout.Button("wode", GUILayout.ExpandHeight(false)))
		{

			C2062_GC_GANG_WAR_PUSH_POINT_CHANGE tempGC = new C2062_GC_GANG_WAR_PUSH_POINT_CHANGE();
			tempGC.status = 0;
			// Derives point from the map's current location, e.g. GetCurLoc() returning 10 gives
			// point 7.
			tempGC.point = map.GetCurLoc() + 1 - 4;
			tempGC.gangId = GlobalData.GangDataMng.gangId;
			Messenger.BroadcastProtocolAction(20621030.ToString(), tempGC);
			
		}

		if(GUILayout.Button("dirende", GUILayout.ExpandHeight(false)))
		{
			
			C2062_GC_GANG_WAR_PUSH_POINT_CHANGE tempGC = new C2062_GC_GANG_WAR_PUSH_POINT_CHANGE();
			tempGC.status = 0;
			tempGC.point = map.GetCurLoc() + 1 - 4;
			tempGC.gangId = 12123123123;
			Messenger.BroadcastProtocolAction(20621030.ToString(), tempGC);
			
		}

		if(GUILayout.Button("tuisong_fuhuorenshu", GUILayout.ExpandHeight(false)))
		{			
			// Pushes four messages: attackPoint 1 to 4 with counts 10, 20, 30 and 40.
			for(int i=0;i<4;i++)
			{
				C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT tempGC = new C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT();
				tempGC.status = (short)0;
				tempGC.attackPoint = (byte)(1 + i); // 1 - 4, 四个复活点
				tempGC.count = 10*(i + 1);
				
				Messenger.BroadcastProtocolAction(20621042.ToString(), tempGC);
			}
			
		}
		
		// Closes the BeginVertical above; GUILayout needs the pair balanced.
		GUILayout.EndVertical();
	}
}
