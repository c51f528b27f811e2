using System.Collections.Generic;

/// <summary>
/// A store the player has open: its row of store_model, its goods by slot, how many refreshes are left, and the
/// consume of the next refresh (refreshConsumeIds lists one per refresh, separated by commas; the last repeats).
/// </summary>
public class StoreVO
{
    public Store_modelData BaseStoreData = new Store_modelData();
    public Dictionary<int, StoreItemVO> StoreGoods = new Dictionary<int, StoreItemVO>();
    public int Times;
    public int CurrentIndex;
    public ConsumeStruct CurrentConsume = new ConsumeStruct();

    /// <summary>The refresh times of the store as texts, one per line of refreshTime.</summary>
    public string[] InfoStrings
    {
        get { return string.IsNullOrEmpty(BaseStoreData.refreshTime) ? new[] { "" } : BaseStoreData.refreshTime.Split(','); }
    }

    public List<object> StoreGoodsList
    {
        get
        {
            List<object> list = new List<object>();
            List<int> slots = new List<int>(StoreGoods.Keys);
            slots.Sort();
            foreach (int slot in slots)
                list.Add(StoreGoods[slot]);
            return list;
        }
    }

    /// <summary>Looks up the consume of the next refresh.</summary>
    public void CetConsume()
    {
        string[] ids = string.IsNullOrEmpty(BaseStoreData.refreshConsumeIds) ? new string[0] : BaseStoreData.refreshConsumeIds.Split(',');
        int used = System.Math.Max(0, BaseStoreData.refreshLimitCount - Times);
        int id;
        if (ids.Length > 0 && int.TryParse(ids[System.Math.Min(used, ids.Length - 1)], out id))
            CurrentConsume = GlobalData.ConsumeDataMng.GetConsumeById(id) ?? CurrentConsume;
    }
}
