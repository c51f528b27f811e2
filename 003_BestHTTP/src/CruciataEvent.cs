/// <summary>
/// Crusade event identifiers with implicit values from zero in declaration order; new events belong
/// at the end.
/// </summary>
public enum CruciataEvent
{
	cruciata_request,
	cruciata_se_enter,
	cruciata_fight_result,
	cruciata_flag_clicked,
	cruciata_sweep_result,
	cruciata_fight,
	cruciata_reset,
	cruciata_getSucceed,
	cruciata_clickReward,
	cruciata_info,
	cruciata_resetTip,
	cruciata_dialog,
	cruciata_closeInfo,
	cruciata_show_next_item,
	cruciata_hide_some_panel,
	cruciata_rewardSuccess,
	cruciata_showEffect,
	cruciata_zoneClick,
	CruciataUpdated,
	FlagClicked,
	RewardSuccess,
	SHOW_INFORMATION,
	SweepBoardShow,
	SweepResult,
	UPDATE_SWEEP,
	ZoneClick,
	// a fort's and a zone's click, under the names the cruciata window takes
	SHOW_FIGHTBOARD = FlagClicked,
	SHOW_ZONE = ZoneClick,
}
