/*
 * Fills one reward icon. Awake adds a shared common-item prefab under this object, finds its
 * quality frame, icon, rune overlay, background and count widgets, and attaches a tooltip manager.
 * Callers then call a Show method for the reward. ShowItem looks the item up and picks the icon,
 * tooltip settings, frame and background from the item's type. Every other Show method sets a
 * fixed sprite name on atlas 0, writes the count, and points the tooltip at that same id.
 */
using UnityEngine;
using Civil.CommonItem;
using Civil.Data;

public class CitySweepAwardControl : MonoBehaviour
{
    //品质
    UISprite sprite_quality;
    //图标
    UISprite sprite_icon;
    //符文图标
    UISprite sprite_fuwenIcon;
    //图标背景
    UISprite Sprite_Background;
    //数量
    UILabel label_num;

    /// <summary>
    /// Added in Awake; each Show method gives it the id (and for some items a module and quality)
    /// that the tooltip should describe.
    /// </summary>
    ItemToolTipsItemManager tips;

    GameObject CommonItem;
    void Awake()
    {
        // Awake must run before any Show call, because every widget field is filled here from the
        // children of the newly added item.
        CommonItem = CivilCommonItem.AddCommonItem(this.transform.gameObject, new Vector2(0, 0));
        //初始化
        sprite_quality = CommonItem.transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
        sprite_icon = CommonItem.transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
        sprite_fuwenIcon = CommonItem.transform.FindChild("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
        label_num = CommonItem.transform.FindChild("Label_Num").GetComponent<UILabel>();
        Sprite_Background = CommonItem.transform.FindChild("Sprite_IconBg").GetComponent<UISprite>();
        //显示数量
        label_num.gameObject.SetActive(true);
        tips = CommonItem.gameObject.AddComponent<ItemToolTipsItemManager>();
    }

    /// <summary>
    /// Shows an item reward by id. The icon comes from the item's icon number and atlas type.
    /// armBox items set the tooltip with module 7 and the passed quality. law_stone items replace
    /// the icon with a rune background and overlay. All other items use the default tooltip
    /// settings. The quality frame is chosen from the item's own quality, not from the quality
    /// argument.
    /// </summary>
    public void ShowItem(int id, int num, int quality)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        ItemVo data = GlobalData.ItemDataMng.GetItemData(id);
        //显示icon
        sprite_icon.spriteName = data.icon.ToString();
        SpriteProxy.SetSpriteProxy(sprite_icon,data.atlasType);
        if (data.type == ItemInfo.ItemType1.armBox)
        {
            tips.SetItemModuleId(id, 7, (byte)quality);
        }
        else if (data.type == ItemInfo.ItemType1.law_stone)
        {
            // Rune stones also read their row from the item table and from the stone table, and
            // these rows supply the atlas, rune type and attributes used below.
            ItemData ItemData = (ItemData)DATA.GetItemInFileById("item", id);
            byte qualityByte = (byte)ItemData.quality;
            string nameString = ItemData.name;
            nameString = Util.Instance.GetColorByQuality(nameString, qualityByte);
            Law_stone_attrData stoneData = GlobalData.StoneDataMng.GetData(id);
            string qualityLetter = string.Empty;
            SpriteProxy.SetSpriteProxy(this.sprite_icon, ItemData.altasType);
            // The background sprite is chosen from the passed quality and the stone's rune type.
            // BgSprite also returns a quality letter through its out parameter, and that letter
            // feeds the overlay sprite name.
            sprite_icon.spriteName = StoneMatrixBagItem.BgSprite(quality, stoneData.runeType, out qualityLetter);
            // Only the text before the first '_' in attributes is used as the attribute id, so
            // "12_300" gives "12".
            string[] str2 = stoneData.attributes.Split(new char[] { '_' });
            string sAttrId = str2[0];
            SpriteProxy.SetSpriteProxy(this.sprite_fuwenIcon, ItemData.altasType);
            sprite_fuwenIcon.spriteName = StoneMatrixBagItem.RemarkSprite(qualityLetter, sAttrId);
            this.sprite_fuwenIcon.gameObject.SetActive(true);
            tips.SetItemModuleId(id, 0, 1);
        }
        else
        {
            tips.SetItemModuleId(id, 0, 1);
        }
        //显示数量
        label_num.text = num.ToString();
        //显示品质
        sprite_quality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)data.quality, data.type);
        //显示背景图
        if (data.type == ItemInfo.ItemType1.skill_debris
            || data.type == ItemInfo.ItemType1.decorate
            || data.type == ItemInfo.ItemType1.card_debris
            || data.type == ItemInfo.ItemType1.equip_debris)
        {
            // Only skill_debris, decorate, card_debris and equip_debris items show the icon
            // background; every other type hides it.
            Sprite_Background.gameObject.SetActive(true);
        }
        else
        {
            Sprite_Background.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 显示魂石
    /// </summary>
    /// <param name="num"></param>
    public void ShowCardSoul(int num)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        // Each fixed-reward method follows the same steps: a fixed sprite name, atlas 0, the count
        // as text, and a tooltip for the same id. Unlike ShowItem, these methods leave the quality
        // frame, the background and the rune overlay untouched.
        sprite_icon.spriteName = "900104";
        SpriteProxy.SetSpriteProxy(sprite_icon, 0);
        label_num.text = num.ToString();
        tips.SetItemModuleId(900104, 0, 1);
    }
    /// <summary>
    /// 显示经验
    /// </summary>
    public void ShowExp(int num)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        // Same steps as ShowCardSoul, with its own fixed id.
        sprite_icon.spriteName = "900106";
        SpriteProxy.SetSpriteProxy(sprite_icon, 0);
        label_num.text = num.ToString();
        tips.SetItemModuleId(900106, 0, 1);
    }

    /// <summary>
    /// 显示金币
    /// </summary>
    public void ShowGold(int num)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        sprite_icon.spriteName = "900102";
        SpriteProxy.SetSpriteProxy(sprite_icon, 0);
        label_num.text = num.ToString();
        tips.SetItemModuleId(900102, 0, 1);
    }

    /// <summary>
    /// 显示钻石
    /// </summary>
    /// <param name="num"></param>
    public void ShowDiamond(int num)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        sprite_icon.spriteName = "900101";
        SpriteProxy.SetSpriteProxy(sprite_icon, 0);
        label_num.text = num.ToString();
        tips.SetItemModuleId(900101, 0, 1);
    }
    /// <summary>
    /// 显示统帅经验
    /// </summary>
    public void ShowStrategosExp(int exp)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        sprite_icon.spriteName = "900108";
        SpriteProxy.SetSpriteProxy(sprite_icon, 0);
        label_num.text = exp.ToString();
        tips.SetItemModuleId(900108, 0, 1);
    }

    /// <summary>
    /// 显示帮会贡献
    /// </summary>
    /// <param name="gangCoin"></param>
    public void ShowGangCoin(int gangCoin)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        sprite_icon.spriteName = "900107";
        SpriteProxy.SetSpriteProxy(sprite_icon, 0);
        label_num.text = gangCoin.ToString();
        tips.SetItemModuleId(900107, 0, 1);
    }
    /// <summary>
    /// 显示碎片
    /// </summary>
    public void ShowDebris(int num)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        sprite_icon.spriteName = "900103";
        SpriteProxy.SetSpriteProxy(sprite_icon, 0);
        label_num.text = num.ToString();
        tips.SetItemModuleId(900103, 0, 1);
    }
    /// <summary>
    /// 行动力
    /// </summary>
    /// <param name="num"></param>
    public void ShowRation(int num)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        sprite_icon.spriteName = "900105";
        SpriteProxy.SetSpriteProxy(sprite_icon, 0);
        label_num.text = num.ToString();
        tips.SetItemModuleId(900105, 0, 1);
    }

}
