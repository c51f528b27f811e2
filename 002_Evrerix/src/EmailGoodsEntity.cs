/*
 * Fills one reward slot in the mail details. UpdateUI looks up the item's static data by
 * Properties.ModelId, adds a common item widget under this object, and picks the icon sprite
 * according to the item's type. Pressing the slot broadcasts a show-tip message, and releasing it
 * broadcasts a hide-tip message. Properties must be set before UpdateUI is called.
 */
using Civil.CommonItem;
using Civil.Data.Email;
using UnityEngine;

/// <summary>
/// 邮件-物品
/// </summary>
public class EmailGoodsEntity : MonoBehaviour
{
    public EmailGoodsData Properties;
    private GameObject CommonItem;
    // 图标
    private UISprite spriteIcon;
    // 背景(根据品质)
    private UISprite spriteQuality;
    private UILabel labelCount;

    public void UpdateUI()
    {
        ItemVo vo = GlobalData.ItemDataMng.GetItemData(Properties.ModelId);
        // Each UpdateUI call adds another common item widget, so the method is meant to run once
        // per slot.
        CommonItem = CivilCommonItem.AddCommonItem(transform.gameObject, new Vector2(0, 0));
        spriteIcon = CommonItem.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        labelCount = CommonItem.transform.Find("Label_Num").GetComponent<UILabel>();
        spriteQuality = CommonItem.transform.Find("Sprite_Quality").GetComponent<UISprite>();

        SpriteProxy.SetSpriteProxy(spriteIcon, vo.atlasType);
        spriteQuality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)vo.quality, vo.type);
        UISprite wen = CommonItem.transform.Find("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
        UIEventListener.Get(CommonItem.gameObject).onPress = OnPressObj;
        // The overlay sprite starts hidden and is shown again only in the type 13 branch.
        wen.gameObject.SetActive(false);
        labelCount.gameObject.SetActive(true);

        // For type 13, GetMatrixStoneSprite supplies both the main icon and the overlay sprite
        // names, and the overlay's atlas comes from the item file entry.
        if (vo.type == 13)
        {
            int ModelId = Properties.ModelId;
            ItemData data = DATA.GetItemInFileById("item", ModelId);
            byte Quality = (byte)data.quality;
            string name = data.name;
            name = Util.Instance.GetColorByQuality(name, Quality);
            string stone = string.Empty;
            string wenshi = string.Empty;
            StoneMatrixBagItem.GetMatrixStoneSprite(ModelId, out stone, out wenshi);
            spriteIcon.spriteName = stone;
            SpriteProxy.SetSpriteProxy(wen, data.altasType);
            wen.spriteName = wenshi;
            wen.gameObject.SetActive(true);
        }
        else if (vo.type == 5 || vo.type == 8 || vo.type == 11 || vo.type == 12) // 货币 or 道具 or 装备碎片 or 建筑碎片
        {
            // For these types the sprite name is the model id itself; for example, ModelId 1001
            // uses sprite "1001".
            spriteIcon.spriteName = Properties.ModelId.ToString();
        }
        else
        {
            // Every other type uses the icon field from the item data.
            spriteIcon.spriteName = vo.icon.ToString();
        }

        labelCount.text = Properties.Count.ToString();
    }

    void OnPressObj(GameObject go, bool state)
    {
        // Presses before Properties is assigned do nothing.
        if (null == Properties)
            return;
        // state is true on press and false on release, so the tip stays up only while the slot is
        // held.
        if (state)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            AwardVo award = Util.Instance.PackageItemAward(Properties.ModelId);
            Messenger.Broadcast<AwardVo>(AwardEvent.SHOW_AWARD_TIPS.ToString(), award);
        }
        else
        {
            Messenger.Broadcast(AwardEvent.HIDE_AWARD_TIPS.ToString());
        }
    }
}
