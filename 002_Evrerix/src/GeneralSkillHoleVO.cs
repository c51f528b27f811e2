using Civil.Const;

/// <summary>
/// One of the general's three skill slots in battle: its position, skill and whether it is open.
/// </summary>
public class GeneralSkillHoleVO
{
    public int Position;
    public GeneralSkillDataVO Skill;
    public bool IsOpen;

    public void SetSkillHoleData(listFightGeneral data)
    {
        Position = data.position;
        IsOpen = data.isOpen == 1;
        Skill = new GeneralSkillDataVO();
        Skill.Parse(data.skillId);
    }
}
