namespace Civil.Data.Email
{
    /// <summary>
    /// Goods attached to a mail: a model and a count.
    /// </summary>
    public class EmailGoodsData
    {
        public int Count;
        public int ModelId;
    }
}
