using UnityEngine;

/// <summary>
/// Builds the cost shown on a buy button from a consume row: the currency's icon and amount
/// (diamonds if the row costs any, else gold), and tells whether the player can pay it.
/// </summary>
public class ConsumeManager
{
    public const string CostPath = "Prefabs/Common/CostItem";
    public static readonly ConsumeManager Instance = new ConsumeManager();

    public GameObject CreatCostByConsumeId(ref bool canPay, int consumeId, bool showIcon, int width, int height)
    {
        ConsumeData row = DATA.GetItemInFileById("consume", consumeId) as ConsumeData;
        GameObject go = ResourceLoader.Instantiate(CostPath);
        int diamond = row != null ? row.consume_diamond : 0;
        int gold = row != null ? row.consume_gold : 0;
        bool byDiamond = diamond > 0;
        canPay = byDiamond ? GlobalData.PlayerVo.diamond >= diamond : GlobalData.PlayerVo.gold >= gold;
        UISprite icon = go.GetComponentInChildren<UISprite>();
        if (icon != null)
        {
            icon.enabled = showIcon;
            icon.spriteName = byDiamond ? "900101" : "900102";
            icon.width = width;
            icon.height = height;
        }
        UILabel label = go.GetComponentInChildren<UILabel>();
        if (label != null)
            label.text = (byDiamond ? diamond : gold).ToString();
        return go;
    }
}
