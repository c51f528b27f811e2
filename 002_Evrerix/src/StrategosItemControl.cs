using Civil.Data.Strategos;
using UnityEngine;

/// <summary>
/// A strategos in a list: shows its name, and a tap (or OnSelected) makes it the selected one and
/// the current strategos, and tells the window showing it (a friend's: PUSH_SELECTED_STRATEGOS).
/// </summary>
public class StrategosItemControl : BaseCustomItem
{
    public static StrategosItemControl SelectedItem;
    private StrategosItemVO strategosvo;

    public StrategosItemVO Strategosvo
    {
        get { return strategosvo; }
    }

    public override void OnSetItemData(int index, object obj)
    {
        base.OnSetItemData(index, obj);
        strategosvo = obj as StrategosItemVO;
        UILabel name = GetComponentInChildren<UILabel>();
        if (name != null && strategosvo != null && strategosvo.BaseData != null)
            name.text = strategosvo.BaseData.Row.name;
        UIEventListener.Get(gameObject).onClick = OnSelected;
    }

    public void OnSelected(GameObject go)
    {
        if (strategosvo == null)
            return;
        SelectedItem = this;
        GlobalData.Strategosvo.CurrentStrategos = strategosvo;
        Messenger.Broadcast((GlobalData.Strategosvo.IsFriend ? StrategosModuleEvent.PUSH_SELECTED_STRATEGOS : StrategosModuleEvent.SELECTED_STRATEGOS).ToString());
    }
}
