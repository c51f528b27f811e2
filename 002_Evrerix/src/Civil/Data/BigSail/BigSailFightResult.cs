
namespace Civil.Data.BigSail
{
    /// <summary>
    /// The result of a big sail fight: the city, the score and the state it left the city in.
    /// </summary>
    public class BigSailFightResult
    {
        public int cityId;
        public int score;
        public int state;
    }
}
