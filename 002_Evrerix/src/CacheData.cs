
/// <summary>
/// Battle data that arrives before the battle scene is ready, kept until it is.
/// </summary>
public class CacheData
{
    public object initCardsData;
    public object initGeneralData;
}
