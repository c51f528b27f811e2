
namespace Config
{
    /// <summary>
    /// A stone of the exchange, as the exchange gift item names it.
    /// </summary>
    public class StoneInfo
    {
    }
}
