/*
 * Base class for skill slots; its InitGeneralSkillPrefab does nothing unless overridden.
 */
using Civil.Const;
using Civil.Data.General;

public class MainUISkillInterface : WindowControl
{
    public virtual void InitGeneralSkillPrefab(GeneralSkillDataVO vo, bool IsOpen= false,bool state = false)
    {
    }
}
