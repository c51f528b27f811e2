
/// <summary>
/// Sends the requests of rankings to the server.
/// </summary>
public class RankDataModel
{
    private static RankDataModel instance;

    public static RankDataModel Instance
    {
        get { return instance ?? (instance = new RankDataModel()); }
    }

    public void CG_RANKLIST_LIST(int category, short page)
    {
        NetService.Send(new C2017_CG_RANKLIST_LIST_1001 { category = category, page = page });
    }
}
