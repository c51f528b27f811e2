
/// <summary>
/// The friends' requests and answers: the friend list, the invites, agreements, refusals, removals and the
/// friends' coming on and off line fill FriendManager and redraw the open friend window (FriendViewControl) and the
/// main screen's friend dot. Init registers the answers once, from GameMain.
/// </summary>
public class FriendController
{
    /// <summary>
    /// Created on the first access to Instance and then kept; nothing else here assigns it.
    /// </summary>
    private static FriendController instance;

    public static FriendController Instance
    {
        get { return instance ?? (instance = new FriendController()); }
    }

    /// <summary>
    /// Maps each server answer or push to its handler; until this runs, none of the friend messages
    /// below reach FriendManager or the windows, so it has to run before the first friend request
    /// is sent.
    /// </summary>
    public void Init()
    {
        NetService.Add(C2009_GC_FRIEND.CmdKey, GC_FRIEND);
        NetService.Add(C2009_GC_FRIEND_ADD_LIST.CmdKey, GC_FRIEND_ADD_LIST);
        NetService.Add(C2009_GC_FRIEND_ADD_PUSH.CmdKey, GC_FRIEND_ADD_PUSH);
        NetService.Add(C2009_GC_FRIEND_ADD_AGREE.CmdKey, GC_FRIEND_ADD_AGREE);
        // On an accepted status, refusing an invite drops that player's invite and refreshes the
        // invite views, through RemoveInvite.
        NetService.Add(C2009_GC_FRIEND_ADD_REFUSE.CmdKey, val => RemoveInvite(((C2009_GC_FRIEND_ADD_REFUSE)val).status, ((C2009_GC_FRIEND_ADD_REFUSE)val).playerId));
        // Another player refused this player's invite: it is shown as a tip only while the big
        // map's main UI exists, and otherwise the push is dropped.
        NetService.Add(C2009_GC_FRIEND_ADD_REFUSE_PUSH.CmdKey, val =>
        {
            C2009_GC_FRIEND_ADD_REFUSE_PUSH msg = (C2009_GC_FRIEND_ADD_REFUSE_PUSH)val;
            if (!ErrorInfo.Refused(msg.status) && Tooltip() != null)
                Tooltip().RefuseAddFriend(msg.playerId, msg.playerName);
        });
        // a duel: its replies' errors, a friend's challenge (answered from the main screen's alert), his agreeing and refusing
        NetService.Add(C2009_GC_FRIEND_PVP.CmdKey, val => ErrorInfo.Refused(((C2009_GC_FRIEND_PVP)val).status));
        // These answers change no state; their only effect is the ErrorInfo.Refused check of their
        // status.
        NetService.Add(C2009_GC_FRIEND_PVP_AGREE.CmdKey, val => ErrorInfo.Refused(((C2009_GC_FRIEND_PVP_AGREE)val).status));
        NetService.Add(C2009_GC_FRIEND_PVP_REFUSE.CmdKey, val => ErrorInfo.Refused(((C2009_GC_FRIEND_PVP_REFUSE)val).status));
        NetService.Add(C2009_GC_FRIEND_PVP_PUSH.CmdKey, val =>
        {
            C2009_GC_FRIEND_PVP_PUSH msg = (C2009_GC_FRIEND_PVP_PUSH)val;
            // Without the main screen's tooltip the challenge is neither shown nor kept for later.
            if (Tooltip() != null)
                Tooltip().OnFriendPvpPush(msg.playerId, msg.startTime, msg.endTime);
        });
        NetService.Add(C2009_GC_FRIEND_PVP_AGREE_PUSH.CmdKey, val =>
        {
            // Duel agree and refuse pushes are shown only for players still in FriendList, so such
            // a push from someone already removed is ignored.
            if (Tooltip() != null && GlobalData.FriendManager.GetFriendById(((C2009_GC_FRIEND_PVP_AGREE_PUSH)val).playerId) != null)
                Tooltip().AgreedPvp(((C2009_GC_FRIEND_PVP_AGREE_PUSH)val).playerId);
        });
        NetService.Add(C2009_GC_FRIEND_PVP_REFUSE_PUSH.CmdKey, val =>
        {
            if (Tooltip() != null && GlobalData.FriendManager.GetFriendById(((C2009_GC_FRIEND_PVP_REFUSE_PUSH)val).playerId) != null)
                Tooltip().RefusedPvp(((C2009_GC_FRIEND_PVP_REFUSE_PUSH)val).playerId);
        });
        NetService.Add(C2009_GC_FRIEND_CLEAR_ADD_LIST.CmdKey, GC_FRIEND_CLEAR_ADD_LIST);
        // The answer and the push both go through RemoveFriend, so both drop the player from
        // FriendList when their status is accepted.
        NetService.Add(C2009_GC_FRIEND_REMOVE.CmdKey, val => RemoveFriend(((C2009_GC_FRIEND_REMOVE)val).status, ((C2009_GC_FRIEND_REMOVE)val).playerId));
        NetService.Add(C2009_GC_FRIEND_REMOVE_PUSH.CmdKey, val => RemoveFriend(((C2009_GC_FRIEND_REMOVE_PUSH)val).status, ((C2009_GC_FRIEND_REMOVE_PUSH)val).playerId));
        // Online changes touch only players already in FriendList; the FriendManager.OnLine or
        // OffLine value is stored as given in OnLineState.
        NetService.Add(C2009_GC_FRIEND_LINE_ON.CmdKey, val => SetOnLine(((C2009_GC_FRIEND_LINE_ON)val).playerId, FriendManager.OnLine));
        NetService.Add(C2009_GC_FRIEND_LINE_DOWN.CmdKey, val => SetOnLine(((C2009_GC_FRIEND_LINE_DOWN)val).playerId, FriendManager.OffLine));
        // Sending an invite changes no list here; only the status is checked.
        NetService.Add(C2009_GC_FRIEND_ADD.CmdKey, val => ErrorInfo.Refused(((C2009_GC_FRIEND_ADD)val).status));
        NetService.Add(C2009_GC_FRIEND_RECOMMEND.CmdKey, GC_FRIEND_RECOMMEND);
        NetService.Add(C2009_GC_FRIEND_FIND.CmdKey, GC_FRIEND_FIND);
        NetService.Add(C2009_GC_FRIEND_DETAIL.CmdKey, GC_FRIEND_DETAIL);
        NetService.Add(C2009_GC_FRIEND_APPLY_AGREE_ALL.CmdKey, val => ErrorInfo.Refused(((C2009_GC_FRIEND_APPLY_AGREE_ALL)val).status));
        NetService.Add(C2009_GC_FRIEND_AGREE_ALL.CmdKey, GC_FRIEND_AGREE_ALL);
        NetService.Add(C2009_GC_FRIEND_UPPER_LIMIT.CmdKey, val =>
        {
            // The limit is stored even while the friend window is closed; only the open window
            // redraws its count.
            GlobalData.FriendManager.MaxFriendNum = ((C2009_GC_FRIEND_UPPER_LIMIT)val).upperLimit;
            FriendViewControl view = View;
            if (view != null)
                view.UpdateFriendNum();
        });
    }

    // every invite accepted: the friends they added
    private void GC_FRIEND_AGREE_ALL(object val)
    {
        C2009_GC_FRIEND_AGREE_ALL msg = (C2009_GC_FRIEND_AGREE_ALL)val;
        if (ErrorInfo.Refused(msg.status))
            return;
        // The whole list goes through Befriended as one array, so the invite views and the
        // main-screen dot refresh once rather than once per friend.
        Befriended(System.Array.ConvertAll(msg.friendList, f => Friend(f.playerId, f.playerName, f.icon, f.level, f.vipLevel, f.sword, f.onLineType)));
    }

    private void GC_FRIEND_RECOMMEND(object val)
    {
        C2009_GC_FRIEND_RECOMMEND msg = (C2009_GC_FRIEND_RECOMMEND)val;
        if (ErrorInfo.Refused(msg.status))
            return;
        // The recommendations replace IntroduceList entirely, so an empty answer leaves it empty.
        Players(GlobalData.FriendManager.IntroduceList, msg.recommendFriendList);
        FriendViewControl view = View;
        if (view != null)
            view.InitIntroduceList();
    }

    private void GC_FRIEND_FIND(object val)
    {
        C2009_GC_FRIEND_FIND msg = (C2009_GC_FRIEND_FIND)val;
        if (ErrorInfo.Refused(msg.status))
            return;
        // Search results replace PlayerList in the same way, so each search shows only its own
        // matches.
        Players(GlobalData.FriendManager.PlayerList, msg.friendList);
        FriendViewControl view = View;
        if (view != null)
            view.InitFindView();
    }

    /// <summary>
    /// Clears the list and then refills it, so it holds exactly the given players in message order,
    /// stored as FriendItemData in a list typed object.
    /// </summary>
    private static void Players(System.Collections.Generic.List<object> list, listFriend[] players)
    {
        list.Clear();
        foreach (listFriend f in players)
            list.Add(Friend(f.playerId, f.playerName, f.icon, f.level, f.vipLevel, f.sword, f.onLineType));
    }

    // the open friend window's view, or null
    private FriendViewControl View
    {
        get
        {
            // Null when WindowStack returns no FriendPanel or the panel has no view; every caller
            // checks for this before redrawing.
            FriendPanel panel = WindowStack.Instance.GetWindow(WindowResId.FriendPanel) as FriendPanel;
            return panel != null ? panel.ViewControl : null;
        }
    }

    /// <summary>The main screen's tips, while the big map stands (hidden under a window too).</summary>
    private static MainUITooltip Tooltip()
    {
        // Null unless the current scene is the big map and it has a main UI panel; callers fetch
        // it again on each use rather than caching it.
        BigMapInstance map = ApplicationGlobal.gameController.GetSceneInstance() as BigMapInstance;
        return map != null && map.mainUIPanel != null ? map.mainUIPanel.mainUITooltip : null;
    }


    private static FriendItemData Friend(long playerId, string name, int icon, int level, int vipLevel, int sword, int onLineType)
    {
        // The message's sword value is kept as Potency; the other fields copy across by meaning.
        return new FriendItemData { PlayerId = playerId, PlayerName = name, Icon = icon, Level = level, VipLevel = vipLevel, Potency = sword, OnLineState = onLineType };
    }

    private void GC_FRIEND(object val)
    {
        C2009_GC_FRIEND msg = (C2009_GC_FRIEND)val;
        if (ErrorInfo.Refused(msg.status))
            return;
        FriendManager friends = GlobalData.FriendManager;
        // A full friend list replaces the old one, and IsInitData marks that the list has been
        // loaded at least once.
        friends.FriendList.Clear();
        foreach (listFriend f in msg.friendList)
            friends.FriendList.Add(Friend(f.playerId, f.playerName, f.icon, f.level, f.vipLevel, f.sword, f.onLineType));
        friends.IsInitData = true;
        FriendViewControl view = View;
        if (view != null)
            view.StartCoroutine(view.InitViewControl());
    }

    private void GC_FRIEND_ADD_LIST(object val)
    {
        C2009_GC_FRIEND_ADD_LIST msg = (C2009_GC_FRIEND_ADD_LIST)val;
        if (ErrorInfo.Refused(msg.status))
            return;
        // The server's full invite list replaces the local one; the two are not merged.
        GlobalData.FriendManager.InviteList.Clear();
        foreach (listFriendMsg m in msg.friendMsgList)
            GlobalData.FriendManager.InviteList.Add(new FriendInviteData { PlayerId = m.playerId, PlayerName = m.playerName, Icon = m.icon });
        InvitesChanged();
    }

    private void GC_FRIEND_ADD_PUSH(object val)
    {
        C2009_GC_FRIEND_ADD_PUSH msg = (C2009_GC_FRIEND_ADD_PUSH)val;
        if (ErrorInfo.Refused(msg.status))
            return;
        // Any earlier invite from the same player is removed first, which keeps one entry per
        // player: a second push from player 7 replaces the first instead of adding a duplicate.
        GlobalData.FriendManager.InviteList.RemoveAll(i => i.PlayerId == msg.playerId);
        GlobalData.FriendManager.InviteList.Add(new FriendInviteData { PlayerId = msg.playerId, PlayerName = msg.playerName, Icon = msg.icon });
        InvitesChanged();
    }

    // a friend added: from an accepted invite, or the other side accepting
    private void GC_FRIEND_ADD_AGREE(object val)
    {
        C2009_GC_FRIEND_ADD_AGREE msg = (C2009_GC_FRIEND_ADD_AGREE)val;
        if (ErrorInfo.Refused(msg.status))
            return;
        Befriended(Friend(msg.playerId, msg.playerName, msg.icon, msg.level, msg.vipLevel, msg.sword, msg.onLineType));
    }

    // the players become friends: they leave the invites for the friend list
    private void Befriended(params FriendItemData[] added)
    {
        FriendManager friends = GlobalData.FriendManager;
        foreach (FriendItemData friend in added)
        {
            // Each added friend leaves the invites and replaces any FriendList entry with the same
            // id, so adding player 7 twice leaves one entry holding the newer data.
            friends.InviteList.RemoveAll(i => i.PlayerId == friend.PlayerId);
            friends.FriendList.RemoveAll(f => f.PlayerId == friend.PlayerId);
            friends.FriendList.Add(friend);
        }
        // The invites may have shrunk, so their views refresh too, once after the whole batch.
        InvitesChanged();
        FriendViewControl view = View;
        if (view != null)
            view.UpdateFriendNum();
    }

    private void RemoveInvite(short status, long playerId)
    {
        if (ErrorInfo.Refused(status))
            return;
        GlobalData.FriendManager.InviteList.RemoveAll(i => i.PlayerId == playerId);
        InvitesChanged();
    }

    private void GC_FRIEND_CLEAR_ADD_LIST(object val)
    {
        if (ErrorInfo.Refused(((C2009_GC_FRIEND_CLEAR_ADD_LIST)val).status))
            return;
        GlobalData.FriendManager.InviteList.Clear();
        InvitesChanged();
    }

    private void RemoveFriend(short status, long playerId)
    {
        if (ErrorInfo.Refused(status))
            return;
        // Only the open window's list is redrawn; the invite views and the main-screen dot are
        // left alone.
        GlobalData.FriendManager.FriendList.RemoveAll(f => f.PlayerId == playerId);
        FriendViewControl view = View;
        if (view != null)
            view.UpdateFriendList();
    }

    private void SetOnLine(long playerId, int state)
    {
        // Unknown ids are ignored, so an online push for someone who is not a friend creates no
        // entry.
        FriendItemData friend = GlobalData.FriendManager.GetFriendById(playerId);
        if (friend == null)
            return;
        friend.OnLineState = state;
        FriendViewControl view = View;
        if (view != null)
            view.UpdateFriend();
    }

    private void InvitesChanged()
    {
        FriendViewControl view = View;
        if (view != null)
            view.UpdateInviteList();
        // Searched for in the whole scene each time, so the friend dot updates on whichever
        // MainUIPanel is loaded, or does nothing when none is.
        MainUIPanel main = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
        if (main != null)
            main.mainUIButton.GetComponent<RedManager>().CheckFriendInviteList();
    }

    /// <summary>
    /// Each CG_ method only sends its request; the state changes when the matching answer reaches a
    /// handler registered in Init. For example, CG_FRIEND is answered by GC_FRIEND.
    /// </summary>
    public void CG_FRIEND()
    {
        NetService.Send(new C2009_CG_FRIEND_6076());
    }

    public void CG_FRIEND_ADD(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_ADD_6084 { playerId = playerId });
    }

    public void CG_FRIEND_ADD_AGREE(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_ADD_AGREE_6087 { playerId = playerId });
    }

    public void CG_FRIEND_ADD_LIST()
    {
        NetService.Send(new C2009_CG_FRIEND_ADD_LIST_6092());
    }

    public void CG_FRIEND_ADD_REFUSE(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_ADD_REFUSE_6089 { playerId = playerId });
    }

    public void CG_FRIEND_APPLY_AGREE_ALL()
    {
        NetService.Send(new C2009_CG_FRIEND_APPLY_AGREE_ALL_6124());
    }

    public void CG_FRIEND_CLEAR_ADD_LIST()
    {
        // The invites are cleared here only after the server's accepted answer arrives, in
        // GC_FRIEND_CLEAR_ADD_LIST.
        NetService.Send(new C2009_CG_FRIEND_CLEAR_ADD_LIST_6094());
    }

    /// <summary>A looked-at player's strategos (his owned ones, as his own windows show them) fill the friend detail and
    /// the friend strategos window, when it looks at him.</summary>
    private void GC_FRIEND_DETAIL(object val)
    {
        C2009_GC_FRIEND_DETAIL msg = (C2009_GC_FRIEND_DETAIL)val;
        // An answer for a player other than LookPlayerId is dropped, so a late answer cannot
        // overwrite the detail of the player now being looked at.
        if (ErrorInfo.Refused(msg.status) || msg.playerId != GlobalData.FriendManager.LookPlayerId)
            return;
        FriendDetail detail = GlobalData.FriendManager.FriendDetailData;
        detail.StrategosHasListObject.Clear();
        foreach (listStrategos s in msg.strategosList)
        {
            // Strategos ids with no row in the strategos table are skipped rather than shown.
            StrategosData row = DATA.GetItemInFileById("strategos", s.strategosId) as StrategosData;
            if (row == null)
                continue;
            Civil.Data.Strategos.StrategosItemVO vo = new Civil.Data.Strategos.StrategosItemVO(row);
            StrategosDataModel.Update(vo, s);
            detail.StrategosHasListObject.Add(vo);
        }
        // IsInit is set even when every id was skipped, so an empty list still counts as loaded.
        detail.IsInit = true;
        FriendStrategosPanel panel = WindowStack.Instance.GetWindow(WindowResId.FriendStrategosPanel) as FriendStrategosPanel;
        if (panel != null)
            panel.InitStrategosList();
    }

    public void CG_FRIEND_DETAIL(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_DETAIL_6119 { playerId = playerId });
    }

    public void CG_FRIEND_FIND(string playerName)
    {
        NetService.Send(new C2009_CG_FRIEND_FIND_6117 { playerName = playerName });
    }

    /// <summary>
    /// The duel challenge's own answer is only checked for its status in Init.
    /// </summary>
    public void CG_FRIEND_PVP(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_PVP_6099 { playerId = playerId });
    }

    public void CG_FRIEND_PVP_AGREE(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_PVP_AGREE_6105 { playerId = playerId });
    }

    public void CG_FRIEND_PVP_REFUSE(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_PVP_REFUSE_6110 { playerId = playerId });
    }

    public void CG_FRIEND_RECOMMEND()
    {
        NetService.Send(new C2009_CG_FRIEND_RECOMMEND_6078());
    }

    /// <summary>
    /// The removal takes effect locally only when the C2009_GC_FRIEND_REMOVE answer comes back with
    /// an accepted status.
    /// </summary>
    public void CG_FRIEND_REMOVE(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_REMOVE_6096 { playerId = playerId });
    }
}
