/*
 * Static helpers and shared state for adapting screen positions to a 1280x720 reference layout.
 * The scale factors and offsets are computed once, from Screen.width and Screen.height, when the
 * class is first initialized; the methods only divide by or add those stored values.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITool {
    public static bool isUiTest=false;
    public static List<Vector3> PathList = new List<Vector3>();
    public enum UiCameraState
    {
        Move,
        Select,
        Skill,    
        Card,
        NONE,
    }
    public static UiCameraState CAMERA_STATE = UiCameraState.Move;
    public static float DefaultScreenX = 1280f;
    public static float DefaultScreenY = 720f;
    public static float ScreenScaleX = Screen.width / DefaultScreenX;
    public static float ScreenScaleY = Screen.height / DefaultScreenY;
    /// <summary>
    /// Integer division runs before the 0.5f: at height 1080, 1280*1080/720 = 1920, so scaledx =
    /// 320, and screendx at width 1920 is 0.
    /// </summary>
    private static float scaledx = (1280 * Screen.height / 720 - 1280) * 0.5f;
    private static float screendx = (1280 * Screen.height / 720 - Screen.width) * 0.5f;

    
	
    public static Vector3 AdaptiveScreenPos(Vector3 currentPos)
    { 
        return new Vector3(currentPos.x/ScreenScaleX, currentPos.y / ScreenScaleY, 0);
    }
    public static Vector3 AdaptivePos(Vector3 currentPos)
    { 
        // Both axes are divided by ScreenScaleY.
        return new Vector3(currentPos.x / ScreenScaleY, currentPos.y / ScreenScaleY, 0);
    }
    public static Vector3 AjustPos(Vector3 currentPos)
    {
        currentPos.x += scaledx;
        return currentPos; 
    }
     public static Vector3 AjustScreenPos(Vector3 currentPos)
    {
        currentPos.x += screendx;
        return currentPos; 
    }

}
