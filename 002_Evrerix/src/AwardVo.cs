/*
 * Holds one award entry's display data, mostly as strings, plus an award type, a quality byte and
 * a screen position; the constructor fills every property except ScreenPos, which keeps its
 * default until set.
 */
using UnityEngine;
/// <summary>
/// 奖励数据结构（某部分类型物品的基本信息）
/// </summary>
public class AwardVo {
    /// <summary>
    /// The parameter named type is stored in SkillType and atlas in AwardType, so callers must pass
    /// them in that order; extra defaults to an empty string when omitted.
    /// </summary>
    public AwardVo(string id, OutputType atlas, string name, string count, string info, string level, string price, string type, string sellType,byte quality,string extra = "")
    {
        this.Name = name;
        this.Count = count;
        this.Info = info;
        this.Level = level;
        this.Price = price;
        this.SkillType = type;
        this.Id = id;
        this.AwardType = atlas;
        this.SellType = sellType;
        this.Quality = quality;
        this.Extra = extra;
    }
    public string Name { get; set; }
    public string Count { get; set; }
    public string Info { get; set; }
    public string Level { get; set; }
    public string Price { get; set; }
    public string SkillType { get; set; }
    public string Id { get; set; }
    public OutputType AwardType { get; set; }
    public Vector3 ScreenPos { get; set; }
    public string SellType { get; set; }
    public byte Quality { get; set; }
    public string Extra { get; set; }
}
