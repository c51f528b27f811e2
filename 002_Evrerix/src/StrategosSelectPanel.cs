using System.Collections.Generic;
using Civil.Data.Strategos;
using UnityEngine;

/// <summary>
/// Picks the strategos of a lineup from the given ones: each becomes a copy of "StrategosItem" in
/// "Grid"; a tap makes it the current strategos and closes the window.
/// </summary>
public class StrategosSelectPanel : JallavanDialogBase
{
    public List<int> strategosIds = new List<int>();

    public void UpdateStrategos(List<int> ids)
    {
        strategosIds = ids;
        GameObject template = Find("StrategosItem") as GameObject;
        UIGrid grid = Find("Grid") as UIGrid;
        if (template == null || grid == null)
            return;
        foreach (int id in ids)
        {
            StrategosItemVO vo = GlobalData.Strategosvo.GetStrategosById(id);
            if (vo == null)
                continue;
            GameObject item = NGUITools.AddChild(grid.gameObject, template);
            item.SetActive(true);
            UIEventListener.Get(item).onClick = go =>
            {
                GlobalData.Strategosvo.CurrentStrategos = vo;
                Messenger.Broadcast(BattleLineupEvent.LineupStrategosChange.ToString());
                Close();
            };
        }
        grid.Reposition();
    }
}
