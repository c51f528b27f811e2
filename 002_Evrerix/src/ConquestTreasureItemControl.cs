/*
 * Builds one treasure-reward slot from a shared item template and reveals it with a timed
 * animation. Initialize caches the template's child sprites and labels, plus the tooltip and tween
 * components. ShowTreasureAward looks up the reward's item data and fills in the icon, name, count
 * and quality frame. For some item types it also fills an owned/needed progress bar or a rune
 * overlay, then starts the ShowItem coroutine. The coroutine ends by calling back into the parent
 * panel, so ParentItem must be called before a reward is shown.
 */
#region

using System.Collections;
using Config;
using UnityEngine;

#endregion

public class ConquestTreasureItemControl : WindowControl
{
    private GameObject item;
    private GameObject infoBg;
    private UISprite iconSp;
    private UISprite qualitySp;
    private UISprite itemBg;
    private UISprite spriteFuwenIcon;
    private UILabel itemName;
    private UILabel itemNum;
    private UILabel itemLevel;
    private UILabel sliderLabel;
    private UISlider slider;
    private ItemData itemData;
    private Transform itemTrans;
    private TweenScale tweenScale;
    private TweenPosition tweenPosition;

    private ItemToolTipsItemManager tips;

    /// <summary>
    /// Local position the item icon bounces to over one second in ShowItem.
    /// </summary>
    private Vector3 toVector3 = new Vector3(0, 20, -500);
    private Vector3 fromVector3 = new Vector3(435, 30, -500);

    public override void Initialize()
    {
        base.Initialize();

        // The template's children are found by name below, so renaming them in the template breaks
        // these lookups.
        item = Util.Instance.AddCommonItem(gameObject, Vector3.zero);

        itemTrans = item.transform;
        iconSp = itemTrans.FindChild("Sprite_Icon").GetComponent<UISprite>();
        qualitySp = itemTrans.FindChild("Sprite_Quality").GetComponent<UISprite>();
        itemBg = itemTrans.FindChild("Sprite_IconBg").GetComponent<UISprite>();
        spriteFuwenIcon = itemTrans.Find("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
        itemLevel = itemTrans.Find("Label_Level").GetComponent<UILabel>();

        infoBg = transform.FindChild("ItemInfo/infoBg").gameObject;
        itemName = transform.FindChild("ItemInfo/infoBg/itemName").GetComponent<UILabel>();

        itemNum = transform.FindChild("ItemInfo/ItemNum").GetComponent<UILabel>();

        slider = transform.FindChild("Progress Bar_LevelUp").GetComponent<UISlider>();
        sliderLabel = transform.FindChild("Progress Bar_LevelUp/Label").GetComponent<UILabel>();


        // Clears the level text and hides the rune overlay, so the template shows neither until a
        // reward sets them.
        itemLevel.text = string.Empty;
        spriteFuwenIcon.gameObject.SetActive(false);
        // The tooltip is attached to the template instance and receives the reward id in
        // ShowTreasureAward.
        tips = item.AddComponent<ItemToolTipsItemManager>();

        // Both tweens are expected on this same object; ShowItem resets and plays them on every
        // reveal.
        tweenScale = gameObject.GetComponent<TweenScale>();
        tweenPosition = gameObject.GetComponent<TweenPosition>();
    }

    /// <summary>
    /// ShowItem calls UpdateTreasureState and ResetClickStatus on this panel at its end, so it must
    /// be set through ParentItem first.
    /// </summary>
    private ConquestOpenTreasurePanel parenPanel;

    public void ParentItem(ConquestOpenTreasurePanel parPanel)
    {
        parenPanel = parPanel;
    }

    public void ShowTreasureAward(RewardList reward)
    {
        var item = DATA.GetItemInFileById("item",reward.id);
        // An unknown id returns here without activating or changing the slot.
        if (item == null)
        {
            return;
        }
        gameObject.SetActive(true);
        itemData = DATA.GetItemInFileById("item", reward.id) as ItemData;

        SpriteProxy.SetSpriteProxy(iconSp, itemData.altasType);

        iconSp.spriteName = reward.id.ToString();
        itemName.text = itemData.name;
        itemNum.text = " *" + reward.count;
        qualitySp.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)itemData.quality);

        // Progress is owned count over the RisingStarNum of the card for this soul id; with 12
        // owned and 40 needed the bar is 0.3 and reads "12/40".
        if (itemData.type == (int)ItemType.T_ARMS_PIECE)
        {
            int num = GlobalData.ItemDataMng.GetItemNumByModelId(reward.id);
            int needNum = GlobalData.PlayerVo.GetCardVoByCardSoulId(reward.id).RisingStarNum;
            slider.value = (float)num / (float)needNum;
            sliderLabel.text = num + "/" + needNum;
        }
        // Same progress calculation, but the needed count is the StrategosItemNeedNum of the
        // matching strategos entry.
        if (itemData.type == (int)ItemType.T_STRATEGOS)
        {
            int num = GlobalData.ItemDataMng.GetItemNumByModelId(reward.id);
            int needNum = GlobalData.Strategosvo.GetStrategosByItemId(reward.id).StrategosItemNeedNum;
            slider.value = (float)num / (float)needNum;
            sliderLabel.text = num + "/" + needNum;
        }
        spriteFuwenIcon.gameObject.SetActive(false);
        // Replaces the quality sprite name set above with one chosen from both quality and item
        // type.
        qualitySp.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemData.quality, itemData.type);
        if (itemData.type == (int)ItemType.T_STONE_PLAN ||
            itemData.type == (int)ItemType.T_STRATEGOS ||
            itemData.type == (int)ItemType.T_ARMS_PIECE ||
            itemData.type == (int)ItemType.T_ROLE_CARD_PIECE)
        {
            //do nothing;
        }
        else if (itemData.type == (int)ItemType.T_RUNE)
        {
            // For runes, the icon becomes a background sprite chosen by stone level and rune type.
            // BgSprite also outputs a type string, which is combined with the first '_'-separated
            // attribute to pick the overlay sprite.
            var stone = GlobalData.StoneDataMng.GetData(reward.id);
            string type;
            var bgSprite = StoneMatrixBagItem.BgSprite(stone.level, stone.runeType, out type);
            iconSp.spriteName = bgSprite;
            var atts = stone.attributes.Split('_');
            var att = atts[0];
            var remarkSprite = StoneMatrixBagItem.RemarkSprite(type, att);
            spriteFuwenIcon.spriteName = remarkSprite;
            spriteFuwenIcon.gameObject.SetActive(true);
        }
        else
        {
            // Every other type shows the icon background.
            itemBg.gameObject.SetActive(true);
        }
        tips.SetItemModuleId(reward.id, 0, 1);
        // Hides the info background, count and slider so the coroutine can bring them in one at a
        // time.
        HideAll();
        StartCoroutine(ShowItem());
    }

    /// <summary>
    /// Reveal timeline: a 1.5 s wait, then the tweens and the bounce move start. The info
    /// background appears 0.3 s later and the count 0.2 s after that. The slider follows another
    /// 0.1 s later, only for the two progress types. After 0.2 s more the parent updates, and the
    /// click status resets 0.2 s after that, about 2.4 s in total, or 2.5 s with the slider.
    /// </summary>
    IEnumerator ShowItem()
    {
        itemTrans.gameObject.SetActive(true);
        // Resetting first makes repeated reveals start from the tweens' start values rather than
        // where the last run ended.
        tweenPosition.ResetToBeginning();
        tweenScale.ResetToBeginning();
        yield return new WaitForSeconds(1.5f);
        tweenScale.PlayForward();
        tweenPosition.PlayForward();
        LeanTween.moveLocal(itemTrans.gameObject, toVector3, 1f).setEase(LeanTweenType.easeOutBounce);
        yield return new WaitForSeconds(0.3f);
        infoBg.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        itemNum.gameObject.SetActive(true);
        if (itemData.type == (int)ItemType.T_ARMS_PIECE || itemData.type == (int)ItemType.T_STRATEGOS)
        {
            yield return new WaitForSeconds(0.1f);
            slider.gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(0.2f);
        parenPanel.UpdateTreasureState();


        yield return new WaitForSeconds(0.2f);
        parenPanel.ResetClickStatus();

    }
    /// <summary>
    /// Hides only the detail parts; the item icon itself stays active.
    /// </summary>
    void HideAll()
    {
        infoBg.gameObject.SetActive(false);
        itemNum.gameObject.SetActive(false);
        slider.gameObject.SetActive(false);
    }

}
