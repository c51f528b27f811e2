using System.Collections.Generic;

namespace Civil.Data.Vip
{
    /// <summary>
    /// A VIP level and the payment it takes.
    /// </summary>
    public class VipVO
    {
        public int Level;
        public int ReachPay;
        public int UpgradeVipPay;
        /// <summary>The level's privileges, one line each.</summary>
        public List<string> Description = new List<string>();
        public int OutputId;

        /// <summary>The level's gift: the entries of its output.</summary>
        public List<OutputDataBaseVO> GetNewOutPut()
        {
            OutputDataVO output = GlobalData.OutputDataMng.GetNewOutPut(OutputId.ToString());
            return output != null ? output.NewOwnLists : new List<OutputDataBaseVO>();
        }
    }
}
