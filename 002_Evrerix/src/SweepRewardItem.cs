/*
 * Fills one reward cell with an item's icon, count and quality frame, and attaches a tooltip to
 * the icon.
 */
using Assets.Scripts.Common.Component;
using Assets.Scripts.Common.Managers;
using Assets.Scripts.Model;
using UnityEngine;
using Assets.Scripts.UI.Window;
using Assets.Scripts.UI.Window.Type;
using Assets.Scripts.UI.Window.Widget;
using Assets.Scripts.utils;

public class SweepRewardItem : MonoBehaviour
{
    private UISprite icon;
    private UISprite bgSprite;
    private UILabel numLabel;
    private UILabel nameLabel;
    private ItemToolTipsItemManager tips;
    private UISprite spriteQuality;

    void Awake()
    {
        bgSprite = transform.FindChild("Background").GetComponent<UISprite>();
        icon = transform.FindChild("ItemIcon").GetComponent<UISprite>();
        numLabel = transform.FindChild("ItemNum").GetComponent<UILabel>();
        nameLabel = transform.FindChild("ItemName").GetComponent<UILabel>();
        spriteQuality = transform.FindChild("ItemQuality").GetComponent<UISprite>();
        tips = icon.gameObject.AddComponent<ItemToolTipsItemManager>();
    }

    /// <summary>
    /// Uses itemModelId as the sprite name and leaves the name label empty. The tooltip is keyed by
    /// the same model id.
    /// </summary>
    public void SetData(ItemVo vo)
    {
        nameLabel.text = string.Empty;
        icon.spriteName = vo.itemModelId.ToString();
        numLabel.text = vo.numb.ToString();
        spriteQuality.spriteName = GameColorUtils.GetIconSpriteNameByQuality((byte)vo.quality);
        tips.SetItemModuleId(vo.itemModelId, 0, 1);
    }
}
