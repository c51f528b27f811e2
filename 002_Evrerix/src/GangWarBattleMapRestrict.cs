using UnityEngine;

/// <summary>
/// While enabled, keeps the zoomed-in gang war map covering its panel: after a drag the map is
/// moved back so no edge comes inside the panel's clip region.
/// </summary>
public class GangWarBattleMapRestrict : MonoBehaviour
{
    public Vector2 mapSize = new Vector2(2048, 1536);

    private UIPanel panel;

    void Start()
    {
        panel = NGUITools.FindInParents<UIPanel>(gameObject);
    }

    void LateUpdate()
    {
        if (panel == null)
            return;
        Vector4 clip = panel.finalClipRegion;
        float maxX = Mathf.Max(0, (mapSize.x - clip.z) / 2);
        float maxY = Mathf.Max(0, (mapSize.y - clip.w) / 2);
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Clamp(p.x, clip.x - maxX, clip.x + maxX), Mathf.Clamp(p.y, clip.y - maxY, clip.y + maxY), p.z);
    }
}
