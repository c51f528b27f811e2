using UnityEngine;

/// <summary>
/// The big map's treasure layer: its "Treasure" button opens the area treasure window on the first area chest whose
/// reward waits to be claimed (isReceive 1, as the server's city answer says).
/// </summary>
public class SceneTreasurePanel : WindowLayerBase
{
    public BigMapInstance instance;

    public override void Initialize()
    {
        Transform button = FindTransform(transform, "Treasure");
        if (button != null)
            UIEventListener.Get(button.gameObject).onClick = go => OpenChest();
    }

    private void OpenChest()
    {
        foreach (CitySystemChestVo chest in GlobalData.CitySystemVo.CityChsetDictionary.Values)
        {
            if (chest.isReceive != 1)
                continue;
            AreaTreasurePanel panel = WindowStack.Instance.OpenWindow(WindowResId.AreaTreasurePanel) as AreaTreasurePanel;
            panel.SetBoxesData(chest);
            return;
        }
    }
}
