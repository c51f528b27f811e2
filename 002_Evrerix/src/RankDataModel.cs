
using System.Collections.Generic;

/// <summary>
/// The rankings' request and answer: a board's rows fill RankVo.AllRankList (by category, then board) and tell the
/// ranking window (Event2). Init registers the answer once, from GameMain.
/// </summary>
public class RankDataModel
{
    private static RankDataModel instance;

    public static RankDataModel Instance
    {
        get { return instance ?? (instance = new RankDataModel()); }
    }

    public void Init()
    {
        NetService.Add(C2017_GC_RANKLIST_LIST.CmdKey, m =>
        {
            C2017_GC_RANKLIST_LIST msg = (C2017_GC_RANKLIST_LIST)m;
            RankListVO board = new RankListVO { Category = msg.category, CurrRanking = msg.currRanking, ContValue = msg.contValue, GangCoinNum = msg.gangCoinNum };
            foreach (listRank r in msg.rankList)
                board.RankList.Add(new RankSingleItemVO { PlayerId = r.playerId, PlayerName = r.playerName, Icon = r.icon, Ranking = r.ranking, Score = r.score, DanGrading = r.danGrading, Status = r.status, Type = msg.page });
            Dictionary<byte, Dictionary<short, RankListVO>> all = GlobalData.RankVo.AllRankList;
            if (!all.ContainsKey(msg.category))
                all[msg.category] = new Dictionary<short, RankListVO>();
            all[msg.category][msg.page] = board;
            Messenger.Broadcast(RankEvent.Event2.ToString());
        });
    }

    public void CG_RANKLIST_LIST(int category, short page)
    {
        NetService.Send(new C2017_CG_RANKLIST_LIST_1001 { category = category, page = page });
    }
}
