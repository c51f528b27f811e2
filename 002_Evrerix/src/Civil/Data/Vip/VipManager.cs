using System.Collections.Generic;

namespace Civil.Data.Vip
{
    /// <summary>
    /// The player's VIP level and the VIP levels whose reward he can still get.
    /// </summary>
    public class VipManager : IDispose
    {
        public int CurrentVipLevel;
        public List<VipVO> CanGetRewardVips = new List<VipVO>();
        private List<VipVO> vips;

        /// <summary>The VIP levels of the vip_level table by level (index level - 1): the diamonds that reach each and the step from the one before; privileges (lines of its text) and gift from the level's row of vip_goods.</summary>
        public List<VipVO> Vips
        {
            get
            {
                if (vips != null)
                    return vips;
                vips = new List<VipVO>();
                Dictionary<int, object> rows = DATA.GetItemsByFilename("vip_level") as Dictionary<int, object>;
                if (rows == null)
                    return vips;
                List<int> levels = new List<int>(rows.Keys);
                levels.Sort();
                int previous = 0;
                foreach (int level in levels)
                {
                    Vip_levelData row = (Vip_levelData)rows[level];
                    VipVO vip = new VipVO { Level = row.id, ReachPay = row.diamond, UpgradeVipPay = row.diamond - previous };
                    Vip_goodsData goods = DATA.GetItemInFileById("vip_goods", row.id) as Vip_goodsData;
                    if (goods != null)
                    {
                        vip.OutputId = goods.outputId;
                        vip.Description.AddRange(goods.info.Split('\n'));
                    }
                    vips.Add(vip);
                    previous = row.diamond;
                }
                return vips;
            }
        }

        public override void Dispose(bool gc = false)
        {
            CurrentVipLevel = 0;
            CanGetRewardVips.Clear();
        }
    }
}
