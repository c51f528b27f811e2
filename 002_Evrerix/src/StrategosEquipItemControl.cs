/// <summary>
/// An equipment slot of a strategos in a list: its piece's icon (none when empty); a tap asks for the slot's
/// equipment list ("StratogesEquipList" with the slot).
/// </summary>
public class StrategosEquipItemControl : BaseCustomItem
{
    public StrategosEquipVo equip;

    public override void OnSetItemData(int index, object obj)
    {
        base.OnSetItemData(index, obj);
        equip = obj as StrategosEquipVo;
        UISprite icon = GetComponentInChildren<UISprite>();
        if (icon != null && equip != null)
            icon.spriteName = equip.itemModelId == 0 ? string.Empty : GlobalData.ItemDataMng.GetItemData(equip.itemModelId).icon.ToString();
        UIEventListener.Get(gameObject).onClick = go =>
        {
            if (equip != null && GlobalData.Strategosvo.IsMine)
                Messenger.Broadcast<byte>("StratogesEquipList", (byte)equip.Index);
        };
    }
}
