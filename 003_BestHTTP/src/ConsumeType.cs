/// <summary>
/// Invalid is 0, the default; Diamond is 1 through Rmb at 10.
/// </summary>
public enum ConsumeType
{
    Invalid = 0,
    Diamond,
    Gold,
    Debris,
    Skill,
    General,

    CopperKey,
    SilverKey,
    GoldKey,
    CardSoul,
    Rmb
}
