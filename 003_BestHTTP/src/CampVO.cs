/// <summary>
/// A camp whose troops arrived before the battle scene loaded.
/// </summary>
public class CampVO
{
}
