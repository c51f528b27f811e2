/// <summary>
/// Twenty-five big map event identifiers, numbered 0 to 24 with no explicit values. The blank lines
/// between groups don't affect numbering, so show_tribe_info_panel is 15 and SHOW_BIGMAP is 24.
/// Inserting a member shifts every later value.
/// </summary>
public enum BigMapEvent
{
    GC_MAINMAP_JOIN,
    GC_MAINMAP_LEAVE,
    GC_MAINMAP_QUARTS_OPEN,
    GC_MAINMAP_QUARTS_UPGRADE,
    GC_MAINMAP_QUARTS_COLLECT,
    GC_MAINMAP_QUARTS_GARRISON,
    GC_MAINMAP_QUARTS_DODGE,
    GC_MAINMAP_QUARTS_INFO,
    GC_MAINMAP_CORPS_VGTK,
    GC_MAINMAP_CORPS_VGTK_2,
    GC_MAINMAP_CORPS_CANCEL,
    GC_MAINMAP_CORPS_PUSH,
    GC_QUART_START_UPGRADE,
    GC_QUART_CHECK_UPGRADE,
    GC_MAINMAP_QUART_BATTLE,

    show_tribe_info_panel,
    show_tribe_attack_panel,
    close_panel_tribe_info,
    close_panel_tribe_attack,

    cloud_splash_finished,


    ui_slider_in_out,
    ui_slider_in_out_finished,
    FINISHED_CLOUD_SPLASH,
    OnBigMapDisappear,
    SHOW_BIGMAP,

}
