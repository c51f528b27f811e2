/*
 * Masks blocked words in chat text, using a word list that is loaded once from the
 * filter_name_string table and cached in a static field. For each listed word, filter looks for
 * the word's characters in order, ignoring case, with up to filter_deep other characters allowed
 * between consecutive matches. It overwrites the whole matched span with replace_str and repeats
 * until that word no longer matches, then moves to the next word.
 */
using System;
using System.Collections.Generic;
using System.Linq;


public abstract class ChatFiltler
{
    private static bool isFirst = false;
    private static Dictionary<int, object> datas;

    /// <summary>
    /// Returns true when at least one span was masked. With check_only it returns true at the first
    /// match and leaves result_str as the trimmed but unmasked text. Example with filter_deep 1 and
    /// the word "abc": in "xaYbc" the letters sit at 1, 3 and 4, no gap is wider than 2, so indices
    /// 1 to 4 are masked, giving "x****".
    /// </summary>
    public static bool filter(string content, out string result_str, int filter_deep=1, bool check_only=false,bool bTrim = false, string replace_str="*")
    {
        if (!isFirst)
        {
            datas =  DATA.GetItemsByFilename("filter_name_string") as Dictionary<int, object>;
        }
        isFirst = true;

        string content_modify = content;

        if(bTrim)
        {
            content_modify = content_modify.Trim();
        }

        result_str = content_modify;

        //将filter表中的数据转换成数组
        object[] arr = datas.Values.ToArray<object>();

        bool filter_flag = false;
        for (int i = 0, arr_length = arr.Length; i < arr_length; i++)
        {
            object obj = arr[i];
            string str = ((Filter_name_stringData)obj).info;

            // Any replace_str characters in a table entry are dropped before matching, and an
            // entry that ends up empty is skipped.
            string str_no_replace_str = str.Replace(replace_str, string.Empty);
            if (str_no_replace_str.Length == 0)
            {
                continue;
            }

            bool loop_flag = true;
            while (loop_flag)
            {
                int start_index = -1;
                int end_index = -1;
                for (int j = 0; j < str_no_replace_str.Length; j++)
                {
                    string str_c = str_no_replace_str.Substring(j, 1);
                    if (str_c == replace_str)
                    {
                        continue;
                    }
                    if (end_index + 1 >= content_modify.Length)
                    {
                        loop_flag = false;
                        break;
                    }
                    int index = content_modify.IndexOf(str_c, end_index + 1, StringComparison.OrdinalIgnoreCase);
                    if (index == -1)
                    {
                        loop_flag = false;
                        break;
                    }
                    // When the gap is too wide, matching restarts from the first letter, just
                    // after the previous first-letter match. In "aXXbc" the b at 3 is 3 past the a
                    // at 0, which exceeds 2, so the search resumes at index 1, finds no further a,
                    // and stops.
                    if (j > 0 && (index - end_index) > filter_deep + 1)

                    {
                        end_index = start_index;
                        start_index = -1;
                        j = -1;
                        continue;
                    }
                    end_index = index;
                    if (start_index == -1)
                    {
                        start_index = index;
                    }
                }
                if (loop_flag)
                {
                    //跟一个字符串匹配
                    if (check_only)
                    {
                        return true;//检查到有敏感字符直接返回
                    }
                    filter_flag = true;

                    // Each character in the span becomes replace_str. The while loop then searches
                    // again from the start of the text to catch further occurrences.
                    string s = content_modify.Substring(0, start_index);
                    for (int j = start_index; j <= end_index; j++)
                    {
                        s += replace_str;
                    }
                    string e = content_modify.Substring(end_index + 1);
                    content_modify = s + e;
                }
            }
        }
        result_str = content_modify;
        return filter_flag;
    }
}
