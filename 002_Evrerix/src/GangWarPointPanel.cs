using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A point of the gang war map, where the player's figure stands: which point (SetLoc) and the score it yields
/// (SetJifenShouyi); on showing it asks for the point's players, the gang's on one side and the enemy's on the other
/// (GangWarPlayerItem rows), and the gangs' progress in taking it (GangWarPointInfo, also on its progress button);
/// its fight button starts a fight there, and a refused request shows why.
/// </summary>
public class GangWarPointPanel : JallavanDialogBase
{
    public int loc;
    public int score;

    private CustomItemList memberList;
    private CustomItemList enemyList;
    private GameObject playerItem;
    private GangWarPointInfo progressInfo;

    protected override void Initialize()
    {
        base.Initialize();
        memberList = Find("MemberList") as CustomItemList;
        enemyList = Find("EnemyList") as CustomItemList;
        playerItem = FindTransform(transform, "PlayerItem").gameObject;
        progressInfo = FindTransform(transform, "PointInfo").GetComponent<GangWarPointInfo>();
        progressInfo.gameObject.SetActive(false);
        UIEventListener.Get(FindTransform(transform, "Button_Close").gameObject).onClick = go => Close();
        UIEventListener.Get(FindTransform(transform, "Button_Fight").gameObject).onClick = go => NetService.Send(new C2062_CG_GANG_WAR_START_FIGHT_1011());
        UIEventListener.Get(FindTransform(transform, "Button_Progress").gameObject).onClick = go =>
        {
            progressInfo.gameObject.SetActive(true);
            NetService.Send(new C2062_CG_GANG_WAR_GET_POINT_PROGRESS_1021());
        };
        Messenger.AddListenerProtocol(C2062_GC_GANG_WAR_GET_POINT_INFO.CmdKey.ToString(), GC_GANG_WAR_GET_POINT_INFO);
        Messenger.AddListenerProtocol(C2062_GC_GANG_WAR_GET_POINT_PROGRESS.CmdKey.ToString(), GC_GANG_WAR_GET_POINT_PROGRESS);
        Messenger.AddListenerProtocol(C2062_GC_GANG_WAR_START_FIGHT.CmdKey.ToString(), FightAnswered);
        Messenger.AddListenerProtocol(C2062_GC_GANG_WAR_PUSH_REQUEST_FAIL.CmdKey.ToString(), RequestFailed);
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListenerProtocol(C2062_GC_GANG_WAR_GET_POINT_INFO.CmdKey.ToString(), GC_GANG_WAR_GET_POINT_INFO);
        Messenger.RemoveListenerProtocol(C2062_GC_GANG_WAR_GET_POINT_PROGRESS.CmdKey.ToString(), GC_GANG_WAR_GET_POINT_PROGRESS);
        Messenger.RemoveListenerProtocol(C2062_GC_GANG_WAR_START_FIGHT.CmdKey.ToString(), FightAnswered);
        Messenger.RemoveListenerProtocol(C2062_GC_GANG_WAR_PUSH_REQUEST_FAIL.CmdKey.ToString(), RequestFailed);
    }

    protected override void Show()
    {
        base.Show();
        NetService.Send(new C2062_CG_GANG_WAR_GET_POINT_INFO_1019());
    }

    public void SetLoc(int point)
    {
        loc = point;
        UILabel label = Find("Label_Name") as UILabel;
        if (label != null)
            label.text = LS.Str("gang_war_point_" + point);
    }

    public void SetJifenShouyi(int jifen)
    {
        score = jifen;
        UILabel label = Find("Label_Score") as UILabel;
        if (label != null)
            label.text = jifen.ToString();
    }

    private void GC_GANG_WAR_GET_POINT_INFO(object obj)
    {
        C2062_GC_GANG_WAR_GET_POINT_INFO info = (C2062_GC_GANG_WAR_GET_POINT_INFO)obj;
        if (ErrorInfo.Refused(info.status))
            return;
        memberList.SetItemData(CommonUtil.GetList(new List<ListGangWarMember>(info.memberList)), playerItem, null);
        enemyList.SetItemData(CommonUtil.GetList(new List<ListGangWarMember>(info.enemyList)), playerItem, null);
        progressInfo.ProgressDeal(new List<listProgress>(info.progressList));
    }

    private void GC_GANG_WAR_GET_POINT_PROGRESS(object obj)
    {
        C2062_GC_GANG_WAR_GET_POINT_PROGRESS info = (C2062_GC_GANG_WAR_GET_POINT_PROGRESS)obj;
        if (ErrorInfo.Refused(info.status))
            return;
        progressInfo.ProgressDeal(new List<listProgress>(info.progressList));
    }

    /// <summary>A fight's start: a refusal shows why.</summary>
    private void FightAnswered(object obj)
    {
        ErrorInfo.Refused(((C2062_GC_GANG_WAR_START_FIGHT)obj).status);
    }

    /// <summary>Any request the war refused: shows why.</summary>
    private void RequestFailed(object obj)
    {
        ErrorInfo.Refused(((C2062_GC_GANG_WAR_PUSH_REQUEST_FAIL)obj).status);
    }
}
