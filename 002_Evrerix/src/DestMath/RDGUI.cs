
namespace DestMath
{
    /// <summary>
    /// The battle's debug overlay, as the fight script names it.
    /// </summary>
    public static class RDGUI
    {
    }
}
