
/// <summary>
/// Sentences of the game's texts, by key.
/// </summary>
public class LocalizationManager : IDispose
{
    public string GetSentence(string key)
    {
        return LS.Str(key);
    }
}
