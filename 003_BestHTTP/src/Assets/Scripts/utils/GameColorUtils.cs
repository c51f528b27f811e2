/*
 * Maps item quality levels and rank values to hex color strings, NGUI color-tagged labels and
 * sprite names, and holds shared Color values for UI drawing. The two string lookups switch on
 * quality and fall back to white for anything outside 1 to 5. The sprite lookups index static
 * arrays directly, with no range check. In most of those arrays slot 0 is an empty string, and any
 * index past the end of an array throws IndexOutOfRangeException. The static tables are the only
 * state.
 */
using UnityEngine;

namespace Assets.Scripts.utils
{
/// <summary>
/// 颜色字符串
/// </summary>
public class GameColorUtils
{
    /// <summary>
    /// Each is six hex digits in RRGGBB order with no leading '#', the form the bracket color tags
    /// in GetSkillTypeByQuality expect.
    /// </summary>
    public static string WhiteStr = "ffffff";
    public static string GreenStr = "00ff22";
    public static string BlueStr = "096fff";
    public static string PurpleStr = "d42de3";
    public static string OrangeStr = "ff6600";
    public static string RedStr = "f2100a";
    public static string BlackStr = "3b3b3b";
    public static string BrownStr = "513021";
    public static string NaturalsStr = "513021";

    public static Color WhiteColor = Color.white;
    public static Color BlackColor = Color.black;
    /// <summary>
    /// Channels are written as 0–255 values divided by 255f to reach Unity's 0–1 range, e.g. 219 /
    /// 255f ≈ 0.859.
    /// </summary>
    public static Color NaturalsColor = new Color(219 / 255f, 205 / 255f, 160 / 255f);
    public static Color GrayColor = new Color(183 / 255f, 163 / 255f, 123 / 255f);
    public static Color BrownColor = new Color(81 / 255f, 48 / 255f, 33 / 255f);
    public static Color RedColor = new Color(242 / 255f, 16 / 255f, 10 / 255f);
    /// <summary>
    /// A bare 1 is a full channel, the same as 255 / 255f.
    /// </summary>
    public static Color OrangeColor = new Color(1, 132 / 255f, 0 / 255f);
    public static Color PurpleColor = new Color(251 / 255f, 123 / 255f, 198 / 255f);
    public static Color BlueColor = new Color(0 / 255f, 210 / 255f, 1);
    public static Color GreenColor = new Color(71 / 255f, 212 / 255f, 74 / 255f);

    public static Color TabColor = new Color(127 / 255f, 100 / 255f, 73 / 255f);
    

    /// <summary>
    /// Quality 1 gives white, 2 green, 3 blue, 4 purple and 5 orange; 0 and anything above 5 hit
    /// the default, whose value equals WhiteStr.
    /// </summary>
    public static string GetColorByQuality(byte quality)
    {
        switch (quality)
        {
            case 1:
                return WhiteStr;
            case 2:
                return GreenStr;
            case 3:
                return BlueStr;
            case 4:
                return PurpleStr;
            case 5:
                return OrangeStr;
            default:
                return "ffffff";
        }
    }

    /// <summary>
    /// Wraps the text LS.Str returns for a key in "[rrggbb]…[-]", the NGUI label markup where "[-]"
    /// ends the color. For example, quality 2 builds "[00ff22]" + text + "[-]". Any quality outside
    /// 1 to 5 reuses the quality-1 color and key.
    /// </summary>
    public static string GetSkillTypeByQuality(byte quality)
    {
        switch (quality)
        {
            case 1:
                return "["+WhiteStr + "]" + LS.Str("file_cs_GameColorUtils_0")+"[-]";
            case 2:
                return "[" + GreenStr + "]" + LS.Str("file_cs_GameColorUtils_1") + "[-]";
            case 3:
                return "[" + BlueStr + "]" + LS.Str("file_cs_GameColorUtils_2") + "[-]";
            case 4:
                return "[" + PurpleStr + "]" + LS.Str("file_cs_GameColorUtils_3") + "[-]";
            case 5:
                return "[" + OrangeStr + "]" + LS.Str("file_cs_GameColorUtils_4") + "[-]";
            default:
                return "[" + WhiteStr + "]" + LS.Str("file_cs_GameColorUtils_0") + "[-]";
        }
    }

    /// <summary>
    /// Indexed by quality: slot 0 is empty, so qualities 1 to 5 land directly on their sprite, and
    /// 6 or more throws.
    /// </summary>
    private static readonly string[] FightIconQualitySprNmae = new string[]
    {
        string.Empty,
        "sprite_kuang_pingzhi_White",
        "sprite_kuang_pingzhi_Green",
        "sprite_kuang_pingzhi_Blue",
        "sprite_kuang_pingzhi_Purple",
        "sprite_kuang_pingzhi_Orange"
    };
    
    private static readonly string[] FightIconQualitySprNameV5 = new string[]
    {
        string.Empty,
        "Frame-box-bai",
        "Frame-box-lv",
        "Frame-box-lan",
        "Frame-box-zi",
        "Frame-box-chengse",
    };
    
    private static readonly string[] FightTroopQualitySprNameV5 = new string[]
    {
        string.Empty,
        "Battle-white",
        "Battle-green",
        "Battle- blue",
        "Battle-purple",
        "Battle-orange",
    };

    private static readonly string[] FightSkillQualitySprName = new string[]
    {
        string.Empty,
        "sprite_zhandou_putong",
        "sprite_zhandou_lvse",
        "sprite_zhandou_lanse",
        "sprite_zhandou_zise",
        "sprite_zhandou_chengse"
    };

    private static readonly string[] RankLevelSpriteName = new string[]
    {
        string.Empty,
        "icon-diyiming",
        "icon-dierming",
        "icon-disanming"
    };

    private static readonly string[] RankSpriteName = new string[]
    {
        string.Empty,
        "Frame-BOSSguanqia",
        "Frame-BOSSguanqia2",
        "Frame-BOSSguanqia 3"
    };

    /// <summary>
    /// Unlike the other tables, slot 0 here holds a real sprite, so status values 0 to 2 are all
    /// valid and 3 or more throws.
    /// </summary>
    private static readonly string[] RankStatusSpriteName = new string[]
    {
        "icon-ranking2",
        "Picture-paihangban_e",
        "icon-ranking1"
    };
    
    /// <summary>
    /// 获取品质对应的图标名
    /// </summary>
    public static string GetIconSpriteNameByQuality(byte quality)
    {
        // Reads the same V5 table as GetV5FightIconSpriteNameByQuality, so both methods return
        // identical names.
        return FightIconQualitySprNameV5[quality];
    }

    /// <summary>
    /// 获取品质对应的图标名
    /// </summary>
    public static string GetFightIconSpriteNameByQuality(byte quality)
    {
        return FightIconQualitySprNmae[quality];
    }
    
    /// <summary>
    /// v5
    /// </summary>
    public static string GetV5FightIconSpriteNameByQuality(byte quality)
    {
        return FightIconQualitySprNameV5[quality];
    }
    
    /// <summary>
    /// v5
    /// </summary>
    public static string GetV5FightTroopSpriteNameByQuality(byte quality)
    {
        return FightTroopQualitySprNameV5[quality];
    }

    /// <summary>
    /// 获取品质对应的技能图标名
    /// </summary>
    public static string GetFightSkillSpriteNameByQuality(byte quality)
    {
        return FightSkillQualitySprName[quality];
    }

    /// <summary>
    /// Levels 1 to 3 give the three rank icons; level 0 gives an empty string, and negative or
    /// larger levels throw.
    /// </summary>
    public static string GetRankLevelSpriteName(int level)
    {
        return RankLevelSpriteName[level];
    }

    public static string GetRankSpriteName(int level)
    {
        return RankSpriteName[level];
    }

    public static string GetRankStatusSpriteName(byte status)
    {
        return RankStatusSpriteName[status];
    }

}
}
