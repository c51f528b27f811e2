/// <summary>
/// A piece of a strategos's equipment in a list: its item's icon.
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
            icon.spriteName = equip.itemModelId.ToString();
    }
}
