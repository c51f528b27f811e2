using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The strategos equipment suit window: on "strategosSuit" it lists the suits the shown strategos wears pieces of
/// (a StrategosSuitItem each, by suit id); a suit item that lacks a piece opens where to get it; back closes it.
/// </summary>
public class StrategosEquipSuitPanel : JallavanDialogBase
{
    protected override void Initialize()
    {
        base.Initialize();
        UIEventListener.Get(Find("Button_Back") as GameObject).onClick = go => Close();
        Messenger.AddListener("strategosSuit", ShowSuits);
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener("strategosSuit", ShowSuits);
    }

    private void ShowSuits()
    {
        List<object> suits = new List<object>();
        foreach (Strategos_suitData row in GlobalData.Strategosvo.GetSuits())
            if (!suits.Contains(row.suit_id))
                suits.Add(row.suit_id);
        CustomList list = Find("SuitList") as CustomList;
        GameObject template = Find("SuitItem") as GameObject;
        template.AddMissingComponent<StrategosSuitItem>();
        list.SetData(suits, template);
        foreach (BaseCustomItem item in list.GetItemList())
            ((StrategosSuitItem)item).ParControl = this;
    }

    public void ShowOutputGotoPanel(int modelId, string count)
    {
        OutputGotoPanel panel = WindowStack.Instance.OpenWindow(WindowResId.OutputGotoPanel, this, false) as OutputGotoPanel;
        panel.ShowPanel(modelId, count);
    }
}
