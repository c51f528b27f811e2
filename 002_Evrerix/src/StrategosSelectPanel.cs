using System.Collections.Generic;
using Civil.Data.Strategos;
using UnityEngine;

/// <summary>
/// Picks the strategos of a lineup from the given ones: each becomes a copy of the hidden "StrategosItem" in "Grid"
/// (a BattleLineupStrategosItemControl); a tap makes it the selected item and the current strategos, tells the lineup
/// (LineupStrategosChange) and closes the window; the mask closes it too.
/// </summary>
public class StrategosSelectPanel : JallavanDialogBase
{
    public List<int> strategosIds = new List<int>();

    protected override void Initialize()
    {
        base.Initialize();
        allowMaskClick = true;
    }

    public void UpdateStrategos(List<int> ids)
    {
        strategosIds = ids;
        GameObject template = Find("StrategosItem") as GameObject;
        UIGrid grid = Find("Grid") as UIGrid;
        if (template == null || grid == null)
            return;
        template.SetActive(false);
        foreach (int id in ids)
        {
            StrategosItemVO vo = GlobalData.Strategosvo.GetStrategosById(id);
            if (vo == null)
                continue;
            GameObject item = NGUITools.AddChild(grid.gameObject, template);
            item.SetActive(true);
            BattleLineupStrategosItemControl control = item.AddMissingComponent<BattleLineupStrategosItemControl>();
            control.OnSetItemData(grid.transform.childCount - 1, vo);
            UIEventListener.Get(item).onClick = go =>
            {
                control.OnSelected(go);
                Messenger.Broadcast(BattleLineupEvent.LineupStrategosChange.ToString());
                Close();
            };
        }
        grid.Reposition();
    }
}
