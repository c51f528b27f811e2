/*
 * Shows one output item as a shared common-item icon and quality frame, filled by id through
 * UpdateItem. Pressing the item broadcasts an award tooltip for the stored goodsId, and releasing
 * it broadcasts a close event.
 */
using Assets.Scripts.Common.Component;
using Assets.Scripts.Common.ResourceManager;
using Assets.Scripts.Model;
using Assets.Scripts.UI.Window.Type;
using Civil.CommonItem;
using UnityEngine;

public class OutputItem : MonoBehaviour
{
    private UISprite spriteIcon;
    private UISprite spriteQuality;
    private GameObject CommonItem;

    private int goodsId;

    void Awake()
    {
        // Creates the common item under this object at offset (0,0), hides its icon background,
        // and removes its BoxCollider. The item then leaves input to this object's own press
        // listener.
        CommonItem = CivilCommonItem.AddCommonItem(this.gameObject, new Vector2(0, 0));
        spriteIcon = CommonItem.transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
        spriteQuality = CommonItem.transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
        UISprite bg = CommonItem.transform.FindChild("Sprite_IconBg").GetComponent<UISprite>();
        bg.gameObject.SetActive(false);
        Object.Destroy(CommonItem.gameObject.GetComponent<BoxCollider>());
        // The quality frame uses depth 12 and the icon depth 11, so the frame draws over the icon.
        spriteIcon.depth = 11;
        spriteQuality.depth = 12;

        UIEventListener.Get(gameObject).onPress = onPress;
    }

    /// <summary>
    /// An id with no item data leaves the icon and goodsId unchanged, so the slot keeps showing the
    /// previous item.
    /// </summary>
    public void UpdateItem(int id)
    {
        ItemVo vo = GlobalData.ItemDataMng.GetItemData(id);
        if (vo == null)
        {
            return;
        }
        goodsId = id;
        SpriteProxy.SetSpriteProxy(spriteIcon, vo.atlasType);
        spriteIcon.spriteName = vo.icon.ToString();
        spriteQuality.spriteName = Assets.Scripts.utils.GameColorUtils.GetIconSpriteNameByQuality((byte)vo.quality);
    }

    private void onPress(GameObject go, bool state)
    {
        if (state)
        {
            AwardVo awardVo = null;
            awardVo = Util.Instance.PackageItemAward(goodsId);
            Messenger.Broadcast<AwardVo>(AwardEvent.SHOW_AWARD_TOOL_TIPS.ToString(), awardVo);
        }
        else
        {
            Messenger.Broadcast(AwardEvent.CLOSE_AWARD_TOOL_TIPS.ToString());
        }
    }

}
