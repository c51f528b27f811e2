
/// <summary>
/// The stores' requests and answers: the goods of a store (at its opening and after a refresh) become the open store
/// (StoresBaseVO.CurrentStore: its store_model row by store type, its goods by slot with their store_goods rows,
/// refreshes left) and a bought slot is marked; each tells the store window (StoreEvent). Init registers the answers
/// once, from GameMain.
/// </summary>
public class StoreDataModel
{
    private static StoreDataModel instance;

    public static StoreDataModel Instance
    {
        get { return instance ?? (instance = new StoreDataModel()); }
    }

    public void Init()
    {
        NetService.Add(C2046_GC_STORE_GET_GOODS.CmdKey, GC_STORE_GET_GOODS);
        NetService.Add(C2046_GC_STORE_REFRESH_GOODS.CmdKey, GC_STORE_REFRESH_GOODS);
        NetService.Add(C2046_GC_STORE_BUY_GOODS.CmdKey, GC_STORE_BUY_GOODS);
    }

    private void GC_STORE_GET_GOODS(object val)
    {
        C2046_GC_STORE_GET_GOODS msg = (C2046_GC_STORE_GET_GOODS)val;
        SetStore(msg.storeType, msg.times, msg.goodsList);
    }

    private void GC_STORE_REFRESH_GOODS(object val)
    {
        C2046_GC_STORE_REFRESH_GOODS msg = (C2046_GC_STORE_REFRESH_GOODS)val;
        if (msg.status != 0)
        {
            ApplicationGlobal.alert.Alert.ShowSingleButtonWin(ErrorInfo.GetInfo(msg.status));
            return;
        }
        SetStore(msg.storeType, msg.times, msg.goodsList);
    }

    private void SetStore(short storeType, int times, listStoreGoods[] goods)
    {
        StoreVO store = new StoreVO();
        store.BaseStoreData = DATA.GetItemInFileById("store_model", storeType) as Store_modelData ?? store.BaseStoreData;
        store.Times = times;
        foreach (listStoreGoods g in goods)
            store.StoreGoods[g.index] = new StoreItemVO { BaseData = DATA.GetItemInFileById("store_goods", g.goodsId) as Store_goodsData, goodsId = g.goodsId, isBuy = g.isBuy };
        store.CetConsume();
        GlobalData.StoresBaseVO.CurrentStore = store;
        Messenger.Broadcast<int>(StoreEvent.GC_GET_GOODS_SUCCESS.ToString(), storeType);
    }

    private void GC_STORE_BUY_GOODS(object val)
    {
        C2046_GC_STORE_BUY_GOODS msg = (C2046_GC_STORE_BUY_GOODS)val;
        if (msg.status != 0)
        {
            ApplicationGlobal.alert.Alert.ShowSingleButtonWin(ErrorInfo.GetInfo(msg.status));
            return;
        }
        StoreItemVO goods;
        if (GlobalData.StoresBaseVO.CurrentStore.StoreGoods.TryGetValue(msg.index, out goods))
            goods.isBuy = 1;
        Messenger.Broadcast<int>(StoreEvent.GC_BUY_GOODS_SUCCESS.ToString(), msg.index);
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
