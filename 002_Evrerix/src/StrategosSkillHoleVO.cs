/// <summary>
/// One skill slot of a strategos: the skill's level row and the next one, the star level that opens
/// it, and whether it is open, active, new or shown in the tip.
/// </summary>
public class StrategosSkillHoleVO
{
    public Strategos_skill_levelData SkillLevelData;
    public Strategos_skill_levelData NextSkillLevelData;
    public int SkillLevel;
    public int NeedStarLevel;
    public bool IsOpen;
    public bool IsActive;
    public bool IsNew;
    public bool isTip;
}
