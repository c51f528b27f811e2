/*
 * Holds fourteen attribute keys as static strings, each a lowercase or camelCase key.
 */
using UnityEngine;

/// <summary>
/// The fields are static but not const or readonly, so any code can reassign a key at run time.
/// </summary>
public class AttrEnums {
    public static string HP = "hp";
    public static string ATK = "atk";
    public static string AS = "as";
    public static string MS = "ms";
    public static string SD = "sd";
    public static string CRIT = "crit";
    public static string DG = "dg";
    public static string BK = "bk";
    public static string CTHM = "cthm";
    public static string BKHM = "bkhm";
    public static string DRPT = "drpt";
    public static string LEGATK = "legAtk";
    public static string LEGDEF = "legDef";
    public static string HOMEHP = "homeHp";
}
