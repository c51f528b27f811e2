/*
 * Fills the skill tooltip: Initialize caches the labels and sets two localized captions, and
 * UpdateSkillInfo writes name, description, food cost, type and level, doing nothing for a null
 * skill.
 */
using Civil.Const;
using UnityEngine;

public class TooltipSkillInfo : WindowControl
{
    private UILabel SkillDec;
    private UILabel SkillLevel;
    private UILabel SkillName;
    private UILabel SkillSupply;
    private UILabel SkillType;
    private UILabel TypeLabelName;

    public override void Initialize()
    {
        SkillName = Find("NameLabel") as UILabel;
        SkillDec = Find("InfoLabel") as UILabel;
        SkillSupply = Find("Label_Cost") as UILabel;
        SkillType = Find("TypeLabel") as UILabel;
        SkillLevel = Find("LevelLabel") as UILabel;
        (Find("Label_CostName") as UILabel).text = LS.Str("strategos_skill_consume");
        (Find("TypeLabelName") as UILabel).text = LS.Str("strategos_skill_type");
    }

    public void UpdateSkillInfo(GeneralSkillDataVO skillVO)
    {
        if (skillVO == null) return;
        SkillName.text = skillVO.SkillName;
        SkillDec.text = skillVO.SkillInfo;
        SkillSupply.text = skillVO.FoodConsume + string.Empty;
        // Type 0 picks the first localized string and every other value picks the second.
        SkillType.text = skillVO.Type == 0 ? LS.Str("file_cs_SkillInfoManager_0") : LS.Str("file_cs_SkillInfoManager_1");
        // The level number is followed by a localized suffix.
        SkillLevel.text = skillVO.Level+LS.Str("tongyidengjixianshi_1");
    }
}
