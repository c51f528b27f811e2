/*
 * String replacement helpers, one pair based on regular expressions and one on string.Format,
 * marked CustomLuaClass.
 */
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// 字符串工具类
/// </summary>
[CustomLuaClass]
public class GameStringUtils
{
    /// <summary>
    /// 替换字符串
    /// </summary>
    /// <param name="source">原始字符串</param>
    /// <param name="replaceStr">匹配字符串</param>
    /// <param name="replacement">替换的字符串</param>
    /// <returns></returns>
    public static string Replace(string source, string replaceStr, string replacement)
    {
        // replaceStr is a regex pattern, not literal text, so characters such as '.' or '(' keep
        // their regex meaning; every match is replaced.
        Regex reg = new Regex(replaceStr);
        string res = reg.Replace(source, replacement);
        return res;
    }

    /// <summary>
    /// Replaces one match per array entry, in order: replacements[i] goes into the first match left
    /// after the earlier passes. For example, pattern "#" on "#-#" with {"a", "b"} gives "a-b". A
    /// null or empty array logs an error and returns source unchanged.
    /// </summary>
    public static string Replace(string source, string replaceStr, string[] replacements)
    {
        if (replacements == null || replacements.Length <= 0)
        {
            Debug.LogError("replacement is somewrong!!!");
            return source;
        }
        Regex reg = new Regex(replaceStr);
        int length = replacements.Length;
        string res = source;
        for (int i = 0; i < length; i++)
        {
            res = reg.Replace(res, replacements[i], 1);
        }
        return res;
    }

    /// <summary>
    /// source is used as the format string, so {0}, {1} and so on pick from `strings`; an index
    /// beyond the array throws FormatException.
    /// </summary>
    public static string CSharpReplace(string source, params object[] strings)
    {
        return string.Format(source ,strings);
    }
}
