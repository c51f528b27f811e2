
/// <summary>
/// Where an error tip shows.
/// </summary>
public enum TipsType
{
    TOP,
}
