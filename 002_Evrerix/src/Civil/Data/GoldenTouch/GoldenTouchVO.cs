namespace Civil.Data.GoldenTouch
{
    /// <summary>
    /// The result of a golden touch: what was paid and what came of it.
    /// </summary>
    public class GoldenTouchVO
    {
        public int Diamond;
        public int Gold;
        public int Multiple;
    }
}
