/// <summary>
/// The gang help window; GangWarHelpSet shows the gang war's rules in its "Label_Content".
/// </summary>
public class GangHelpPanel : JallavanDialogBase
{
    public void GangWarHelpSet()
    {
        UILabel content = Find("Label_Content") as UILabel;
        if (content != null)
            content.text = LS.Str("gang_war_help");
    }
}
