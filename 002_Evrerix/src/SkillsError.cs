
/// <summary>
/// The texts of the reasons a skill can't be used now.
/// </summary>
public static class SkillsError
{
    public static string TALENT_CD
    {
        get { return LS.Str("skills_error_talent_cd"); }
    }
}
