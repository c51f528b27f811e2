using System.Collections.Generic;

namespace Civil.Data.Email
{
    /// <summary>
    /// A mail of the player: sender, title, text, goods, when it was sent and whether it was read.
    /// </summary>
    public class EmailData
    {
        public string Addresser;
        public string Content;
        public List<EmailGoodsData> Goods = new List<EmailGoodsData>();
        public long Guid;
        public int MillisecondDate;
        public int RemainDay;
        public string SendDate;
        public EmailState State;
        public string Title;
    }
}
