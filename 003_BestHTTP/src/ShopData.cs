/*
 * On Initialize, builds a catalogue of recharge products from the recharge table, keyed by product
 * id. It then marks which products the server reports as bought and keeps the month-card reward
 * state. Each goods message first clears every IsBuy flag, so only goods in the latest message
 * count as bought. GetShopDatasByType hands out the platform 1 products in display order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ShopData : IDispose
{
    public Dictionary<int, ShopVo> shopDic;

    public override void Initialize()
    {
        shopDic = new Dictionary<int, ShopVo>();
        parseData();
    }

    /// <summary>
    /// 解析充值配置数据
    /// </summary>
    private void parseData()
    {
        Dictionary<int, object> shopDatas = (Dictionary<int, object>)DATA.GetItemsByFilename("recharge");
        ShopVo vo = null;
        foreach (KeyValuePair<int, object> info in shopDatas)
        {
            RechargeData data = (RechargeData)info.Value;
            // Rows with id 0 are skipped. A ShopVo is created for each new id and its fields are
            // copied from the row.
            if (data.id == 0) continue;

            if (!this.shopDic.ContainsKey(data.id))
            {
                vo = new ShopVo();
                vo.Id = data.id;
                this.shopDic[data.id] = vo;
            }
            vo.Platform = data.platform;
            vo.Product = data.product;
            vo.Icon = data.icon;
            vo.Name = data.name;
            vo.Type = data.type;
            vo.VipLev = data.vipLevel;
            vo.MoneyConst = data.currency;
			vo.Info = data.info;
			vo.rechargeType = data.rechargeType;
        }
    }

    public bool IsRequest = false;
    public byte FirstRecharge;
	public int RechargeDiamond;

    public void SetShopData(C2018_GC_GET_GOODS value)
    {
		RechargeDiamond = value.diamond;
        resetState();
        ShopVo vo;
        for (int i = 0, length = value.shopGoodsList.Count(); i < length; i++)
        {
            listShopGoods data = value.shopGoodsList[i];
            int id = data.goodsId;
            // TryGetValue sets vo to null for an id not in the catalogue, so such goods are
            // ignored.
            shopDic.TryGetValue(id, out vo);

            if (vo != null)
            {
				vo.endTime = data.endTime;
                vo.IsBuy = true;
            }
        }
    }

    //月卡领取数据
    public byte isCanReceive;
    public int leftDay;
    public int canReceiveDiamond;

    public void SetMonthCardData(C2018_GC_GET_MONTH_CARD_INFO data)
    {
        this.isCanReceive = data.canReceive;
        this.leftDay = data.leftDay;
        this.canReceiveDiamond = data.canReceiveDiamond;
    }

    public void SetRecevieMonthCardData(C2018_GC_RECEIVE_MONTH_CARD_REWARD data)
    {
        this.isCanReceive = data.canReceive;
        this.leftDay = data.leftDay;
        this.canReceiveDiamond = data.canReceiveDiamond;
    }

    /// <summary>
    /// 获取对应购买类型的商品信息
    /// </summary>
    /// <returns></returns>
    public List<ShopVo> GetShopDatasByType()
    {
        List<ShopVo> list = new List<ShopVo>();
        foreach (var item in shopDic)
        {
            if (item.Value != null)
            {
                list.Add(item.Value);
            }
        }
        // Each later OrderBy re-sorts the whole sequence, and LINQ sorting is stable, so the last
        // key wins and the earlier ones break ties. Products named "-" come first, then the rest
        // by Type descending, then by Id ascending. For example, (Id 1, Type 1, "-"), (Id 2, Type
        // 2, "p") and (Id 3, Type 2, "-") come out as 3, 1, 2.
        List<ShopVo> li = list.Where(i => i.Platform == 1).OrderBy(i => i.Id).OrderByDescending(i => i.Type).OrderByDescending(i => i.Product.Equals("-")).ToList();
        return li;
    }

    private void resetState()
    {
        foreach (var item in shopDic)
        {
            if (item.Value != null)
                item.Value.IsBuy = false;
        }
    }

    /// <summary>
    /// Clears only the IsBuy flags; the catalogue stays loaded.
    /// </summary>
    public override void Dispose(bool gc = false)
    {
        this.resetState();
    }

}

public class ShopVo
{
    public int Type { get; set; }
    public int Id { get; set; }
    public int Icon { get; set; }
    public string Name { get; set; }
    public string Product;
    public int Platform;
    public int VipLev { get; set; }
    public string MoneyConst { get; set; }
    public string Info { get; set; }
    public bool IsBuy { get; set; }
	public long endTime { get; set; }
	public int rechargeType { get; set; }
}
