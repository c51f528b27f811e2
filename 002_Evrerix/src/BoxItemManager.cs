using UnityEngine;

/// <summary>
/// Builds the preview of a chest: a common item showing the first entry of the chest's output.
/// </summary>
public class BoxItemManager
{
    public static readonly BoxItemManager Instance = new BoxItemManager();

    /// <summary>A holder with the common item as its child "CommonItem", as the other windows add one, filled from the output.</summary>
    public GameObject CreatGameObjOutputId(string outputId, bool showNumber, bool showTip, int width, int height, int depth)
    {
        GameObject go = new GameObject("BoxItem");
        Civil.CommonItem.CivilCommonItem.AddCommonItem(go, Vector3.zero);
        CommonItem item = go.AddMissingComponent<CommonItem>();
        int id;
        if (int.TryParse(outputId, out id))
            item.SetItemData(id);
        foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>(true))
            widget.depth += depth;
        return go;
    }
}
