using System.Collections.Generic;

/// <summary>
/// Sends the requests of the dungeon collection to the server, and takes its answer (each entry's tries and wait, in
/// the window's order) into FuBenCollectManager, telling the window (UPDATE_FUBEN_INFO). Init registers the answer
/// once, from GameMain.
/// </summary>
public class FuBenCollectModel
{
    private static FuBenCollectModel instance;

    public static FuBenCollectModel Instance
    {
        get { return instance ?? (instance = new FuBenCollectModel()); }
    }

    public void Init()
    {
        NetService.Add(C2067_GC_GET_FUBEN_INFO.CmdKey, m =>
        {
            List<FuBenItem> entries = GlobalData.FuBenCollectManager.FuBenDataList;
            entries.Clear();
            foreach (listFuBen f in ((C2067_GC_GET_FUBEN_INFO)m).fuBenList)
                entries.Add(new FuBenItem { fuBenId = f.fuBenId, leftCount = f.leftCount, maxCount = f.maxCount, cdTime = f.cdTime });
            Messenger.Broadcast(RelicEvent.UPDATE_FUBEN_INFO.ToString());
        });
    }

    public void CG_GET_FUBEN_INFO()
    {
        NetService.Send(new C2067_CG_GET_FUBEN_INFO_1001());
    }
}
