using UnityEngine;

/// <summary>
/// The game's global services, set up at start: the scene controller, tips and alerts, the UI root and camera, the
/// loading alert shown until the login scene, and the Lua support of the battle.
/// </summary>
public static class ApplicationGlobal
{
    public static GameController gameController;
    public static TooltipManager tooltip = new TooltipManager();
    public static AlertManager alert = new AlertManager();
    public static GameObject UIRoot;
    public static Camera MainUICamera;
    public static GameObject loadingAlert;
    public static BattleLuaSupport battleLuaSupport;
}
