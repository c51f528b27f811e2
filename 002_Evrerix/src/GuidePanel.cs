using UnityEngine;

/// <summary>
/// The new player's guide on the big map: its "Guide" hint is hidden while a plot or city panel
/// takes the screen and shown again after.
/// </summary>
public class GuidePanel : WindowLayerBase
{
    public BigMapInstance instance;
    private GameObject guide;

    public override void Initialize()
    {
        Transform t = FindTransform(transform, "Guide");
        guide = t != null ? t.gameObject : gameObject;
    }

    public void OnShowGuide()
    {
        guide.SetActive(true);
    }

    public void OnHideGuide()
    {
        guide.SetActive(false);
    }
}
