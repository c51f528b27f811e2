
namespace Civil.Const
{
    /// <summary>
    /// A general's (strategos's) skill at a level, from its row of strategos_skill_level and the skill's row of
    /// strategos_skill (its icon).
    /// </summary>
    public class GeneralSkillDataVO
    {
        public int SkillId;
        public string SkillName;
        public string SkillInfo;
        public int Level;
        public int Type;
        public int FoodConsume;
        public int IconId;
        public int CdTime;

        public void Parse(int id)
        {
            Strategos_skill_levelData row = DATA.GetItemInFileById("strategos_skill_level", id) as Strategos_skill_levelData;
            if (row == null)
                return;
            SkillId = row.id;
            SkillName = row.name;
            SkillInfo = row.info;
            Level = row.level;
            Type = row.type;
            FoodConsume = row.consume;
            CdTime = row.cd_time;
            Strategos_skillData skill = DATA.GetItemInFileById("strategos_skill", row.skill_id) as Strategos_skillData;
            if (skill != null)
                IconId = skill.iconid;
        }
    }
}
