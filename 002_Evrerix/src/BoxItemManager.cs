using UnityEngine;

/// <summary>
/// Builds the preview of a chest: a common item showing the first entry of the chest's output.
/// </summary>
public class BoxItemManager
{
    public const string ItemPath = "Prefabs/Common/CommonItem";
    public static readonly BoxItemManager Instance = new BoxItemManager();

    public GameObject CreatGameObjOutputId(string outputId, bool showNumber, bool showTip, int width, int height, int depth)
    {
        GameObject go = ResourceLoader.Instantiate(ItemPath);
        CommonItem item = go.AddMissingComponent<CommonItem>();
        int id;
        if (int.TryParse(outputId, out id))
            item.SetItemData(id);
        foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>(true))
            widget.depth += depth;
        return go;
    }
}
