/*
 * Five static, non-const string keys, each its field name in camelCase.
 */
using UnityEngine;

public class AttrValueEnum  {
    public static string BASE = "base";
    public static string BASEPT = "basePt";
    public static string ADD = "add";
    public static string ADDPT = "addPt";
    public static string PT = "pt";
}
