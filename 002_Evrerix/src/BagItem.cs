/*
 * Renders one bag grid cell from an ItemVo and forwards clicks to the owning BagPanel. OnCreate
 * looks up the child widgets by path once and registers the click handler, then OnSetItemData
 * restyles the cell on every assignment. It picks one of four looks: an empty slot, an
 * equipment-like item, a rune stone, or any other item. That choice decides which frame,
 * background and rune overlay are shown.
 */
using UnityEngine;
using DataType;

public class BagItem : BaseCustomItem{
	public override void OnCreate ()
	{
		base.OnCreate ();
        // Each lookup expects the named child to exist and carry the component; if either is
        // missing, this call throws.
        itemIconSpr = this.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        itemBg = this.transform.FindChild("Sprite_IconBg").GetComponent<UISprite>();
        itemNumLabel = this.transform.Find("Label_Num").GetComponent<UILabel>();
        background = this.transform.Find("Background").GetComponent<UISprite>();
        spriteFrame = this.transform.Find("Sprite_frame").GetComponent<UISprite>();
        spriteFuwenIcon = this.transform.Find("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
        spriteIconBg2 = this.transform.Find("Sprite_IconBg2").GetComponent<UISprite>();
        itemLevel = this.transform.Find("Label_Level").GetComponent<UILabel>();
        // Level text, rune overlay and second background start hidden; OnSetItemData turns them on
        // only for the cases that need them.
        itemLevel.text = string.Empty;
        spriteFuwenIcon.gameObject.SetActive(false);
        spriteIconBg2.gameObject.SetActive(false);
        UIEventListener.Get (this.gameObject).onClick += OnClickItem;
	}

	void OnClickItem(GameObject go)
	{
		// Clicks on a cell whose owning panel was never set are ignored.
		if (ParControl == null)	{
			return;
		}
		ParControl.OnItemBtnClick (this);
	}

	public BagPanel ParControl;
	private UILabel itemLevel;
    private UILabel itemNumLabel;
    private UISprite itemBg;
    private UISprite itemIconSpr;
    private UISprite background;
    private UISprite spriteFrame;
    private UISprite spriteFuwenIcon;
    private UISprite spriteIconBg2;
    public override void OnStopedList ()
	{
		base.OnStopedList ();
	}

	#region Override
	public override void OnSetItemData (int index, object obj)
	{
        base.OnSetItemData(index, obj);
		// Cleared on every assignment so a reused cell does not keep the previous item's +level
		// text.
		itemLevel.text = string.Empty;
        if (obj == null)
        {
            // A null object draws an empty slot: no icon or count, the plain frame sprite and the
            // default background.
            itemIconSpr.gameObject.SetActive(false);
            itemNumLabel.text = string.Empty;
            itemBg.spriteName = "Frame-box-bai";
            background.gameObject.SetActive(true);
            spriteFrame.gameObject.SetActive(false);
            spriteIconBg2.gameObject.SetActive(false);
        }
        else
        {
            ItemVo vo = obj as ItemVo;
            // An object that is not an ItemVo leaves the widgets as the previous assignment set
            // them, apart from the cleared level text.
            if(vo == null)
            {
                return;
            }
            itemIconSpr.gameObject.SetActive(true);
            spriteFrame.gameObject.SetActive(true);
            // The icon sprite name is the numeric icon id as text; for rune stones it is replaced
            // below.
            itemIconSpr.spriteName = vo.icon.ToString();
            itemBg.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)vo.quality, vo.type);
            if (vo.type == (int)ItemType.Arm || vo.type == (int)ItemType.Horse || vo.type == (int)ItemType.Strategy || vo.type == (int)ItemType.Equip)//装备
            {
                spriteFrame.gameObject.SetActive(true);
                background.gameObject.SetActive(false);
                spriteFuwenIcon.gameObject.SetActive(false);
                spriteIconBg2.gameObject.SetActive(false);
            }
            else if (vo.type == (int)ItemType.Stone)//符文石
            {
                // For rune stones the icon becomes a background chosen by stone level and rune
                // type, and that call also returns a color used to pick the overlay sprite.
                Law_stone_attrData data = GlobalData.StoneDataMng.GetData(vo.itemModelId);
                string color = string.Empty;
                itemIconSpr.spriteName = StoneMatrixBagItem.BgSprite(data.level, data.runeType, out color);///符文背景icon
                // attributes must split on underscores into at least three parts or the indexing
                // below throws; only the first part picks the overlay sprite.
                string[] strs = data.attributes.Split('_');
                string remark = strs[0];
                string percent = strs[1];
                string value = strs[2];
                spriteFuwenIcon.spriteName = StoneMatrixBagItem.RemarkSprite(color,remark);//符文类型icon
                background.gameObject.SetActive(false);
                spriteFuwenIcon.gameObject.SetActive(true);
                spriteFrame.gameObject.SetActive(false);
                spriteIconBg2.gameObject.SetActive(true);
            }
            else
            {
                background.gameObject.SetActive(true);
                spriteFrame.gameObject.SetActive(false);
                spriteFuwenIcon.gameObject.SetActive(false);
                spriteIconBg2.gameObject.SetActive(true);
            }
            // Runs after every branch, once the sprite name is final, using the item's atlas type.
            SpriteProxy.SetSpriteProxy(itemIconSpr, vo.atlasType);
            itemNumLabel.text = string.Format("{0}", vo.numb);
            // Only equipment with a positive level gets the label, e.g. equipLevel 3 gives
            // "[f5f04a]+3[-]", an NGUI color tag around "+3".
            if (vo.type == (int)ItemType.Equip && vo.equipLevel > 0)
            {
                itemLevel.text = "[f5f04a]+" + vo.equipLevel + "[-]";
            }
        }
	}
	#endregion
}
