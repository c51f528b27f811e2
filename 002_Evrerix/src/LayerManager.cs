/*
 * Records when a general skill last started and provides helpers to relayer whole hierarchies and
 * to configure cameras. IsUseGeneraSkill compares Time.time against that recorded start.
 */
using UnityEngine;

class LayerManager
{
    private static float _useGeneraSkillTime = 0;
    public static void UserGenraSkill()
    {
        _useGeneraSkillTime = Time.time;
    }
    public static bool IsUseGeneraSkill
    {
        // True for 1.95 s after UserGenraSkill: with a start of 10 it holds until Time.time
        // reaches 11.95. Before any call the start is 0, so it is true for the first 1.95 s of
        // play.
        get { return _useGeneraSkillTime + GENERAL_SKILL_TIME - 0.05f > Time.time; }
    }

    public const float GENERAL_SKILL_TIME = 2f;
    public static void UpdateObjLayer(GameObject obj, int layer)
    {
        UpdateObjLayer(obj.transform, layer);
    }

    /// <summary>
    /// Recursive, depth first; every descendant gets the layer.
    /// </summary>
    public static void UpdateObjLayer(Transform objTra, int layer)
    {
        objTra.gameObject.layer = layer;
        for (int i = 0, cnt = objTra.childCount; i < cnt; i++)
        {
            Transform child = objTra.GetChild(i);
            UpdateObjLayer(child, layer);
        }
    }

    public static void SettingBattleFrontCamera(Camera ca)
    {
        // Renders after lower-depth cameras without clearing and shows only layer 23 on top of
        // them.
        ca.depth = 500;
        ca.clearFlags = CameraClearFlags.Nothing;
        ca.cullingMask = (1 << 23);
        ca.gameObject.name = "Camera_Fornt";
    }

    public static void SettingMainCamera(Camera ca)
    {
        ca.cullingMask = 4206099;
    }
}
