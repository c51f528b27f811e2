using UnityEngine;

/// <summary>
/// The big map's treasure layer: its "Treasure" button opens the area treasure window.
/// </summary>
public class SceneTreasurePanel : WindowLayerBase
{
    public BigMapInstance instance;

    public override void Initialize()
    {
        Transform button = FindTransform(transform, "Treasure");
        if (button != null)
            UIEventListener.Get(button.gameObject).onClick = go => WindowStack.Instance.OpenWindow(WindowResId.AreaTreasurePanel);
    }
}
