using System.Collections.Generic;

/// <summary>
/// The game's texts, from the localization table: a key gives its content; a key the table lacks gives itself.
/// </summary>
public static class LS
{
    private static Dictionary<string, string> texts;

    private static Dictionary<string, string> Texts
    {
        get
        {
            if (texts == null)
            {
                texts = new Dictionary<string, string>();
                Dictionary<int, object> rows = DATA.GetItemsByFilename("localization") as Dictionary<int, object>;
                foreach (object row in rows.Values)
                {
                    LocalizationData data = (LocalizationData)row;
                    texts[data.name] = data.content;
                }
            }
            return texts;
        }
    }

    public static string Str(string key)
    {
        if (key == null)
            return "";
        string text;
        return Texts.TryGetValue(key, out text) ? text : key;
    }

    public static string StrFormat(string key, params object[] args)
    {
        return string.Format(Str(key), args);
    }

    /// <summary>The text with its written escapes ("\n") turned into the characters.</summary>
    public static string StrWithCharp(string key)
    {
        return Str(key).Replace("\\n", "\n").Replace("\\t", "\t");
    }

    public static string StrFromXml(string key)
    {
        return Str(key);
    }

    /// <summary>Forgets the loaded texts, so the next lookup reads the table again.</summary>
    public static void Reset()
    {
        texts = null;
    }
}
