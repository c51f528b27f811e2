/// <summary>
/// Implicit values start at zero with ae_open_tips.
/// </summary>
public enum AwardEvent
{

	ae_open_tips,
	ae_close_tips,
    ae_enemy_tips,
	ae_open_finishTips
}
