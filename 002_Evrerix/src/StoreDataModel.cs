
/// <summary>
/// Sends the requests of stores to the server.
/// </summary>
public class StoreDataModel
{
    private static StoreDataModel instance;

    public static StoreDataModel Instance
    {
        get { return instance ?? (instance = new StoreDataModel()); }
    }

    public void CG_STORE_BUY_GOODS(int storeType, int goodsId, int index)
    {
        NetService.Send(new C2046_CG_STORE_BUY_GOODS_1003 { storeType = storeType, goodsId = goodsId, index = index });
    }

    public void CG_STORE_GET_GOODS(short storeType)
    {
        NetService.Send(new C2046_CG_STORE_GET_GOODS_1001 { storeType = storeType });
    }

    public void CG_STORE_REFRESH_GOODS(short storeType)
    {
        NetService.Send(new C2046_CG_STORE_REFRESH_GOODS_1005 { storeType = storeType });
    }
}
