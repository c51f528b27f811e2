/*
 * Every answer handler writes into the one GangDataManager that GlobalData.GangDataMng holds, then
 * broadcasts a GangEvent name so open windows can read it again. The CG_ methods only send
 * requests, and their answers come back later through these handlers, which run when GameMain's
 * frame loop calls NetService.Update. Gang info is edited in place on the object that GetGangInfo
 * returns. One private static flag, warApplied, carries the sign-up answer from the war-state
 * reply to later war-state pushes.
 */
using System.Collections.Generic;
using Civil.Data.Card;
using Civil.Data.Skill;

/// <summary>
/// Sends the requests of the gang to the server, and takes its answers about the gang, its applications, its and
/// the player's mercenaries and the gang war's state into <see cref="GlobalData.GangDataMng"/>, telling the gang's
/// windows. Init registers the answers once, from GameMain.
/// </summary>
public class GangModel
{
    private static GangModel instance;

    public static GangModel Instance
    {
        get { return instance ?? (instance = new GangModel()); }
    }

    public void Init()
    {
        NetService.Add(C2035_GC_GET_GANG.CmdKey, m =>
        {
            C2035_GC_GET_GANG msg = (C2035_GC_GET_GANG)m;
            // A non-zero status leaves the stored gang and gangId as they were, and no event is
            // sent.
            if (msg.status != 0)
                return;
            // This is the manager's own object, so anyone already holding it sees these writes.
            // After Dispose, which swaps in a new one, an old reference no longer changes.
            GangMyVo info = GlobalData.GangDataMng.GetGangInfo();
            // HasGang reads gangId > 0, so this line decides whether the player counts as being in
            // a gang.
            GlobalData.GangDataMng.gangId = msg.gangId;
            info.Name = msg.gangName;
            info.IconId = msg.iconId;
            info.Level = msg.gangLevel;
            info.ChairmanName = msg.leaderName;
            info.CurrentNum = msg.gangNum;
            info.MaxNum = msg.gangMaxNum;
            info.TotalContribute = msg.cont;
            info.Notice = msg.gangNotice;
            info.Job = msg.job;
            info.GangCoin = msg.gangCoin;
            GangInfoChanged();
        });
        // The push has no status and brings no name, leader, contribution, job or gang coin, so
        // those keep the values from the last full gang answer.
        NetService.Add(C2035_GC_PUSH_GANG_INFO.CmdKey, m =>
        {
            C2035_GC_PUSH_GANG_INFO msg = (C2035_GC_PUSH_GANG_INFO)m;
            GangMyVo info = GlobalData.GangDataMng.GetGangInfo();
            info.IconId = msg.iconId;
            info.Level = msg.gangLevel;
            info.CurrentNum = msg.gangNum;
            info.MaxNum = msg.gangMaxNum;
            info.Notice = msg.gangNotice;
            GangInfoChanged();
            // Besides the info event, this sends the same mercenary event that a level-up answer
            // sends.
            Messenger.Broadcast(GangEvent.LevelUpMercenaryUpdate.ToString());
        });
        NetService.Add(C2035_GC_SET_INFO.CmdKey, m =>
        {
            C2035_GC_SET_INFO msg = (C2035_GC_SET_INFO)m;
            if (ErrorInfo.Refused(msg.status))
                return;
            GlobalData.GangDataMng.GetGangInfo().IconId = msg.iconId;
            GlobalData.GangDataMng.GetGangInfo().Notice = msg.gangNotice;
            GangInfoChanged();
        });
        NetService.Add(C2035_GC_PUSH_JOB.CmdKey, m =>
        {
            GlobalData.GangDataMng.GetGangInfo().Job = ((C2035_GC_PUSH_JOB)m).job;
            // A job change sends the applications event, so windows listening for applications
            // also refresh when the player's job changes.
            Messenger.Broadcast(GangEvent.GET_GANG_APPLY_INFO.ToString());
        });
        NetService.Add(C2035_GC_GET_APPLYES.CmdKey, m => Applications(((C2035_GC_GET_APPLYES)m).status, ((C2035_GC_GET_APPLYES)m).applyList));
        NetService.Add(C2035_GC_HANDLE_APPLYES.CmdKey, m => Applications(((C2035_GC_HANDLE_APPLYES)m).status, ((C2035_GC_HANDLE_APPLYES)m).applyList));
        // The push has no status, so 0 is passed to make Applications accept it like a successful
        // answer.
        NetService.Add(C2035_GC_PUSH_APPLYES.CmdKey, m => Applications(0, ((C2035_GC_PUSH_APPLYES)m).applyList));
        NetService.Add(C2035_GC_PUSH_NEW_APPLY.CmdKey, m =>
        {
            // One new application sets the flag without a list. The next applications answer works
            // the flag out again from the list's length.
            GlobalData.GangDataMng.GetGangInfo().HasApply = true;
            Messenger.Broadcast(GangEvent.GANG_I_APPLY.ToString());
        });
        NetService.Add(C2035_GC_GANG_LEVEL_UP.CmdKey, m =>
        {
            C2035_GC_GANG_LEVEL_UP msg = (C2035_GC_GANG_LEVEL_UP)m;
            if (msg.status != 0)
                return;
            GlobalData.GangDataMng.GetGangInfo().Level = msg.gangLevel;
            GangInfoChanged();
            Messenger.Broadcast(GangEvent.LevelUpMercenaryUpdate.ToString());
        });
        NetService.Add(C2035_GC_GANG_GET_MERCENARY.CmdKey, m =>
        {
            C2035_GC_GANG_GET_MERCENARY msg = (C2035_GC_GANG_GET_MERCENARY)m;
            if (msg.status != 0)
                return;
            Dictionary<int, CardVO> mine = GlobalData.GangDataMng.GetGangMyMercenaryDictionary;
            // The dictionary is cleared first, so it ends up matching the server's list exactly.
            // If two records share an index, the later one wins.
            mine.Clear();
            foreach (listGangMercenary record in msg.mercenaryList)
                mine[record.index] = Mercenary(record);
            Messenger.Broadcast(GangEvent.OwnMercenaryUpdate.ToString());
        });
        NetService.Add(C2035_GC_GANG_HOLD_MERCENARY.CmdKey, m =>
        {
            C2035_GC_GANG_HOLD_MERCENARY msg = (C2035_GC_GANG_HOLD_MERCENARY)m;
            if (ErrorInfo.Refused(msg.status))
                return;
            // The hold answer has no star or quality, so these come from the player's own card of
            // that model. If the player has no such card, both are 0. The record's id, grade and
            // player name stay at their defaults.
            CardVO own = GlobalData.PlayerVo.GetCardVoByModelId(msg.cardModelId);
            GlobalData.GangDataMng.GetGangMyMercenaryDictionary[msg.index] = Mercenary(new listGangMercenary
            {
                index = msg.index, cardModelId = msg.cardModelId, holdTime = msg.holdTime,
                star = own == null ? (short)0 : own.CardStar, quality = own == null ? (byte)0 : own.CardQuality,
            });
            Messenger.Broadcast(GangEvent.OwnMercenaryUpdate.ToString());
        });
        NetService.Add(C2035_GC_GANG_BACK_MERCENARY.CmdKey, m =>
        {
            C2035_GC_GANG_BACK_MERCENARY msg = (C2035_GC_GANG_BACK_MERCENARY)m;
            if (ErrorInfo.Refused(msg.status))
                return;
            // Removing an index that is not held does nothing. The answer's coin replaces the
            // stored value rather than adding to it.
            GlobalData.GangDataMng.GetGangMyMercenaryDictionary.Remove(msg.index);
            GlobalData.GangDataMng.GangMercenaryCoin = msg.coin;
            Messenger.Broadcast(GangEvent.Reward.ToString());
        });
        NetService.Add(C2035_GC_GET_GANG_MERCENARY.CmdKey, m =>
        {
            C2035_GC_GET_GANG_MERCENARY msg = (C2035_GC_GET_GANG_MERCENARY)m;
            if (msg.status != 0)
                return;
            List<CardVO> all = GlobalData.GangDataMng.GetGangMercenaryList();
            all.Clear();
            foreach (listGangMercenary record in msg.mercenaryList)
                all.Add(Mercenary(record));
            Messenger.Broadcast(GangEvent.Mercenary_List_Update.ToString());
        });
        NetService.Add(C2062_GC_GET_GANG_WAR_STATE.CmdKey, m =>
        {
            C2062_GC_GET_GANG_WAR_STATE msg = (C2062_GC_GET_GANG_WAR_STATE)m;
            if (ErrorInfo.Refused(msg.status))
                return;
            // isApply counts as signed up only when it is 1.
            OpenGangWar(msg.state, msg.isApply == 1);
        });
        NetService.Add(C2062_GC_GANG_WAR_PUSH_STATE.CmdKey, m =>
        {
            // A push only refreshes a war window that is already open; it never opens one. It uses
            // warApplied from the last state answer, which is false if no state answer has come
            // yet.
            GangWar war = WindowStack.Instance.GetWindow(WindowResId.GangWarPanel) as GangWar;
            if (war != null)
                war.Show(((C2062_GC_GANG_WAR_PUSH_STATE)m).state, warApplied);
        });
    }

    /// <summary>A mercenary's card, with its card's fixed data.</summary>
    private static CardVO Mercenary(listGangMercenary record)
    {
        // FixedData is looked up by the card model id, so a mercenary carries the same fixed card
        // data as any card of that model.
        return new CardVO
        {
            Id = record.id, Index = record.index, CardModelId = record.cardModelId, CardStar = record.star,
            CardQuality = record.quality, CardGrade = record.grade, HoldTime = record.holdTime, PlayerName = record.playerName,
            FixedData = SkillDataManager.GetCardSkill(record.cardModelId),
        };
    }

    /// <summary>Whether the gang signed up for the war, as its last state answer said.</summary>
    private static bool warApplied;

    private static void GangInfoChanged()
    {
        Messenger.Broadcast(GangEvent.gang_event_get_gang_info.ToString());
        // Every gang info change both sends the info event and refreshes the gang hall.
        GangHall.Refresh();
    }

    /// <summary>The applications waiting: the leaders' red dot follows whether any wait.</summary>
    private static void Applications(short status, listApply[] applyList)
    {
        if (status != 0)
            return;
        // An empty list turns the red dot off. Any waiting application turns it on.
        GlobalData.GangDataMng.GetGangInfo().HasApply = applyList.Length > 0;
        Messenger.Broadcast(GangEvent.GET_GANG_APPLY_INFO.ToString());
    }

    /// <summary>
    /// The war's state picks its window, from the gang window: while signing up (0) and once the sign-up is over (1),
    /// the sign-up window; while the war is fought (2) and once it has ended (3), the war map.
    /// </summary>
    private static void OpenGangWar(int state, bool isApply)
    {
        // This is stored before any window opens, so later pushes show the same sign-up state.
        warApplied = isApply;
        GangPanel gangPanel = WindowStack.Instance.GetWindow(WindowResId.GangPanel) as GangPanel;
        // For example, state 1 with isApply false calls SetState(false, true), which opens the
        // sign-up window with the sign-up shown as over. State 3 opens the war map instead.
        if (state < 2)
        {
            GangWarSignUp signUp = WindowStack.Instance.OpenWindow(WindowResId.GangWarSignUpPanel, gangPanel, false) as GangWarSignUp;
            if (signUp != null)
                signUp.SetState(isApply, state == 1);
            return;
        }
        GangWar war = WindowStack.Instance.OpenWindow(WindowResId.GangWarPanel, gangPanel, false) as GangWar;
        if (war != null)
            war.Show(state, isApply);
    }

    /// <summary>
    /// The answer goes to the war-state handler, which picks and opens the window through
    /// OpenGangWar.
    /// </summary>
    public void CG_GET_GANG_WAR_STATE()
    {
        NetService.Send(new C2062_CG_GET_GANG_WAR_STATE_1035());
    }

    /// <summary>
    /// On success, the answer removes this slot from the player's mercenaries and sets the coin.
    /// </summary>
    public void CG_GANG_BACK_MERCENARY(int index)
    {
        NetService.Send(new C2035_CG_GANG_BACK_MERCENARY_1073 { index = index });
    }

    /// <summary>
    /// This asks for the player's own mercenaries, which fill the slot dictionary, not the gang's
    /// list.
    /// </summary>
    public void CG_GANG_GET_MERCENARY()
    {
        NetService.Send(new C2035_CG_GANG_GET_MERCENARY_1069());
    }

    /// <summary>
    /// The answer fills one slot, taking star and quality from the player's own card of that model.
    /// </summary>
    public void CG_GANG_HOLD_MERCENARY(int index, int cardModelId)
    {
        NetService.Send(new C2035_CG_GANG_HOLD_MERCENARY_1071 { index = index, cardModelId = cardModelId });
    }

    public void CG_GET_GANG_HALL()
    {
        NetService.Send(new C2035_CG_GET_GANG_HALL_1051());
    }

    /// <summary>
    /// This asks for the whole gang's mercenaries, and the answer replaces the manager's list.
    /// </summary>
    public void CG_GET_GANG_MERCENARY()
    {
        NetService.Send(new C2035_CG_GET_GANG_MERCENARY_1083());
    }
}
