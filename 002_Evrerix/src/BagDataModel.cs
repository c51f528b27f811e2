
/// <summary>
/// The bag's requests and answers: the server's item list, additions, counts and removals fill ItemDataManager
/// (each item with its model's data from the item tables) and tell the bag (BagEvent) and its tip dot ("bagTip");
/// a use or sale that went through tells the bag too. Init registers the answers once, from GameMain.
/// </summary>
public class BagDataModel
{
    private static BagDataModel instance;

    public static BagDataModel Instance
    {
        get { return instance ?? (instance = new BagDataModel()); }
    }

    /// <summary>
    /// Each answer key is bound to one handler below. Each handler casts the payload to its own
    /// message type, so a key and its handler's type must match.
    /// </summary>
    public void Init()
    {
        NetService.Add(C2023_GC_CONTAINER.CmdKey, GC_CONTAINER);
        NetService.Add(C2023_GC_UPDATE_ITEM_NUMB.CmdKey, GC_UPDATE_ITEM_NUMB);
        NetService.Add(C2023_GC_ADD_ITEM.CmdKey, GC_ADD_ITEM);
        NetService.Add(C2023_GC_REMOVE_ITEM.CmdKey, GC_REMOVE_ITEM);
        NetService.Add(C2023_GC_USE.CmdKey, GC_USE);
        NetService.Add(C2023_GC_SELL.CmdKey, GC_SELL);
    }

    /// <summary>
    /// Only sends the request. The result comes back through GC_SELL, which shows the error or
    /// broadcasts SellItemSuccess.
    /// </summary>
    public void CG_SELL(int itemId, int num)
    {
        NetService.Send(new C2023_CG_SELL_1008 { itemId = itemId, num = num });
    }

    public void CG_USE(int itemId, int num)
    {
        NetService.Send(new C2023_CG_USE_1010 { itemId = itemId, num = num });
    }

    /// <summary>
    /// Builds the item from its model's fixed data through GetItemData, then stamps the server's
    /// instance id and count. Example: itemModelId 5, itemId 900 and numb 3 give a vo of model 5
    /// with itemId 900 and numb 3, added to the manager.
    /// </summary>
    private ItemVo AddItem(listItem item)
    {
        ItemVo vo = GlobalData.ItemDataMng.GetItemData(item.itemModelId);
        vo.itemId = item.itemId;
        vo.numb = item.numb;
        GlobalData.ItemDataMng.Add(vo);
        return vo;
    }

    // the whole bag
    private void GC_CONTAINER(object val)
    {
        // The full list replaces the bag, so the old items are dropped first. A single AddItem
        // broadcast then follows for the whole list, not one per item.
        GlobalData.ItemDataMng.Dispose();
        foreach (listItem item in ((C2023_GC_CONTAINER)val).itemList)
            AddItem(item);
        Messenger.Broadcast(BagEvent.AddItem.ToString());
        Changed();
    }

    private void GC_ADD_ITEM(object val)
    {
        foreach (listItem item in ((C2023_GC_ADD_ITEM)val).itemList)
        {
            // Checked before AddItem, because AddItem itself puts the item in. An id already held
            // gets a count update event; a new one gets the new-item event carrying its vo.
            bool known = GlobalData.ItemDataMng.GetItemById(item.itemId) != null;
            ItemVo vo = AddItem(item);
            if (known)
                Messenger.Broadcast<int>(BagEvent.UpdateItemNum.ToString(), vo.itemId);
            else
                Messenger.Broadcast<ItemVo>(BagEvent.UpdateGetItem.ToString(), vo);
        }
        Changed();
    }

    private void GC_UPDATE_ITEM_NUMB(object val)
    {
        C2023_GC_UPDATE_ITEM_NUMB msg = (C2023_GC_UPDATE_ITEM_NUMB)val;
        ItemVo vo = GlobalData.ItemDataMng.GetItemById(msg.itemId);
        // An id the client does not hold is ignored, with no event and no tip change.
        if (vo == null)
            return;
        vo.numb = msg.numb;
        Messenger.Broadcast<int>(BagEvent.UpdateItemNum.ToString(), msg.itemId);
        Changed();
    }

    private void GC_REMOVE_ITEM(object val)
    {
        GlobalData.ItemDataMng.Remove(((C2023_GC_REMOVE_ITEM)val).itemId);
        Messenger.Broadcast(BagEvent.UpdateItem.ToString());
        Changed();
    }

    private void GC_USE(object val)
    {
        Answer(((C2023_GC_USE)val).status, BagEvent.UseItemSuccess);
    }

    private void GC_SELL(object val)
    {
        Answer(((C2023_GC_SELL)val).status, BagEvent.SellItemSuccess);
    }

    /// <summary>
    /// Status 0 means success. Any other value is shown as its ErrorInfo text in a one-button
    /// alert, and the success event is not sent.
    /// </summary>
    private void Answer(short status, BagEvent success)
    {
        if (status != 0)
        {
            ApplicationGlobal.alert.Alert.ShowSingleButtonWin(ErrorInfo.GetInfo(status));
            return;
        }
        Messenger.Broadcast(success.ToString());
    }

    /// <summary>
    /// Every bag change sends both the tip-dot event and VALUE_CHANGED, in that order.
    /// </summary>
    private void Changed()
    {
        Messenger.Broadcast("bagTip");
        Messenger.Broadcast(BagEvent.VALUE_CHANGED.ToString());
    }
}
