/*
 * Shows one reward entry inside a shared common-item widget and turns presses on it into messenger
 * events. Awake builds the widget and caches its sprites and labels. UpdateInfo must run before
 * any press, because it stores the reward record that OnPressItem switches on, and for type 0 it
 * writes the parsed id back into that record. The record's Type picks both the data table used to
 * fill the widget and the event pair sent on press and release. The resolved quality picks the
 * frame sprite and the glow effect.
 */
using System;
using UnityEngine;
using deponame;
using cambrian;

public class UnifyAwartItem : MonoBehaviour 
{
    UISprite spriteQuality;
    UISprite spriteIcon;
    UISprite spriteFuwenIcon;
    UISprite spriteEffect;
    UILabel labelInfo;
    UILabel labelNum;

    GameObject commonItem;

    /// <summary>
    /// Reward record kept from the last UpdateInfo call and read on every press, so it has to be
    /// set before the first press arrives.
    /// </summary>
    UnifyAwardPanel.UnifyAwardVo data;

    /// <summary>
    /// Effect sprite names chosen by quality in UpdateInfo: quality 3 uses the blue one, 4 the
    /// purple one and 5 the orange one.
    /// </summary>
    readonly string orangeEffect = "Effect_UIKcwpchen_0";
    readonly string blueEffect = "Effect_UIKcwplan_0";
    readonly string purpleEffect = "Effect_UIKcwpzi_0";
	void Awake () 
    {
        // Creates the shared item widget as a child at the local origin; every lookup below is by
        // child path inside it, so the widget's child names must match these paths.
        commonItem = Civil.CommonItem.CivilCommonItem.AddCommonItem(this.transform.gameObject, new Vector2(0, 0));
        spriteQuality = commonItem.transform.Find("Sprite_Quality").GetComponent<UISprite>();
        spriteIcon = commonItem.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        spriteFuwenIcon = commonItem.transform.Find("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
        labelInfo = commonItem.transform.Find("Label_Info").GetComponent<UILabel>();
        labelNum = commonItem.transform.Find("Label_Num").GetComponent<UILabel>();
        spriteEffect = commonItem.transform.Find("Sprite_Effect").GetComponent<UISprite>();

        // Removes the widget's own BoxCollider so the child does not take the touches meant for
        // the press listener registered on this object.
        if (commonItem.GetComponent<BoxCollider>()) { Destroy(commonItem.GetComponent<BoxCollider>()); }

        // The name label is moved below the icon at y -64 with size 18 but kept hidden, so only
        // the count label shows; UpdateInfo still fills both.
        labelInfo.transform.localPosition = new Vector3(0, -64, 0);
        labelInfo.fontSize = 18;
        labelInfo.gameObject.SetActive(false);
        labelNum.gameObject.SetActive(true);

        UIEventListener.Get(gameObject).onPress = OnPressItem;
	}

    /// <summary>
    /// Press down sends a click event chosen by data.Type, carrying the reward's id; release sends
    /// the matching unclick event. Types outside 0 to 4 send nothing.
    /// </summary>
    private void OnPressItem(GameObject go, bool state)
    {
        if (state == true)
        {
            switch (data.Type)
            {
                case 0:
                    // Type 0 sends data.Id, which UpdateInfo set to the id parsed from
                    // IconSpriteName.
                    Messenger.Broadcast<int>(UnifyAwardEvent.UNIFYAWARD_ONCLICK_ITEM.ToString(), data.Id);
                    break;
                case 1:
                    // Cards also send Extra parsed as a byte, which is the same value UpdateInfo
                    // uses as the card quality; IconSpriteName and Extra must hold numbers or
                    // int.Parse and byte.Parse throw.
                    Messenger.Broadcast(UnifyAwardEvent.UNIFYAWARD_ONCLICK_CARD.ToString(), int.Parse(data.IconSpriteName), byte.Parse(data.Extra));
                    break;
                case 2:
                    Messenger.Broadcast<int>(UnifyAwardEvent.UNIFYAWARD_ONCLICK_SKILL.ToString(), int.Parse(data.IconSpriteName));
                    break;
                case 3:
                    // Types 3 and 4 reuse the item click event with the parsed id.
                    Messenger.Broadcast<int>(UnifyAwardEvent.UNIFYAWARD_ONCLICK_ITEM.ToString(), int.Parse(data.IconSpriteName));
                    break;
                case 4:
                    Messenger.Broadcast<int>(UnifyAwardEvent.UNIFYAWARD_ONCLICK_ITEM.ToString(), int.Parse(data.IconSpriteName));
                    break;
            }            
        }
        else
        { 
            // Release events carry no arguments; types 0, 3 and 4 share the item unclick event.
            switch (data.Type)
            {
                case 0:
                    Messenger.Broadcast(UnifyAwardEvent.UNIFYAWARD_UNCLICK_ITEM.ToString());
                    break;
                case 1:
                    Messenger.Broadcast(UnifyAwardEvent.UNIFYAWARD_UNCLICK_CARD.ToString());
                    break;
                case 2:
                    Messenger.Broadcast(UnifyAwardEvent.UNIFYAWARD_UNCLICK_SKILL.ToString());
                    break;
                case 3:
                    Messenger.Broadcast(UnifyAwardEvent.UNIFYAWARD_UNCLICK_ITEM.ToString());
                    break;
                case 4:
                    Messenger.Broadcast(UnifyAwardEvent.UNIFYAWARD_UNCLICK_ITEM.ToString());
                    break;
            }            
        }
    }

    /// <summary>
    /// Fills the widget from a reward record and keeps the record for later presses. IconSpriteName
    /// is both the lookup id and, until a case overrides it, the sprite name: "1024" becomes id
    /// 1024 and sprite "1024", then type 0 swaps in the table's icon number.
    /// </summary>
    public void UpdateInfo(UnifyAwardPanel.UnifyAwardVo info)
    {
        data = info;

        string labelInfoText = string.Empty;
        int itemId = int.Parse(data.IconSpriteName);
        byte itemQuality = 0;
        // Hidden again on every call so an earlier stone overlay does not linger; only type 0
        // stones hand it to setMatrixStoneIcon.
        spriteFuwenIcon.gameObject.SetActive(false);

        spriteIcon.spriteName = data.IconSpriteName;
        switch (data.Type)
        {
            case 0:
                ItemData itemData = (ItemData)DATA.GetItemInFileById("item", itemId);
                SpriteProxy.SetSpriteProxy(spriteIcon, itemData.altasType);
                itemQuality = (byte)itemData.quality;
                labelInfoText = itemData.name;
                labelInfoText = Util.Instance.GetColorByQuality(labelInfoText, (byte)itemQuality);
                spriteQuality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemQuality, itemData.type);
                spriteIcon.spriteName = itemData.icon.ToString();
                // Stored so that a type 0 press sends this parsed id.
                data.Id = itemId;

                if (itemData.type == (int)ItemType.STONE)
                {
                    Civil.CommonItem.CivilCommonItem.setMatrixStoneIcon(itemId, spriteIcon, spriteFuwenIcon);
                }

                break;
            case 1:
                CardData cardData = (CardData)DATA.GetItemInFileById("card", itemId);
                // A card_type above 1 uses the second card atlas, and 0 or 1 uses the first.
                if (cardData.card_type > 1)
                {
                    SpriteProxy.SetSpriteProxy(spriteIcon, AtlasType.Card2);
                }
                else
                {
                    SpriteProxy.SetSpriteProxy(spriteIcon, AtlasType.Card1);
                }

                Civil.Const.CardSkillDataVO cardVo = Civil.Data.Skill.SkillDataManager.GetCardSkill(itemId);
                // Card quality comes from Extra rather than from the card table, and it picks the
                // V6 frame.
                itemQuality = byte.Parse(info.Extra);
                labelInfoText = cardVo.Name;
                labelInfoText = Util.Instance.GetColorByQuality(labelInfoText, (byte)itemQuality);
                spriteQuality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)itemQuality);

                break;
            case 2:

                // The id here is a skill-level id: the level entry gives skill_id, whose record
                // gives quality, name and icon. The frame sprite is not set in this case, so it
                // keeps whatever it had.
                SpriteProxy.SetSpriteProxy(spriteIcon, AtlasType.SkillType);

                Strategos_skill_levelData skill_LevelData = GlobalData.Strategosvo.GetSkillLevelDataById(itemId);
                Strategos_skillData skillData = GlobalData.Strategosvo.GetSkillDataById(skill_LevelData.skill_id);

                itemQuality = (byte)skillData.quality;
                labelInfoText = skillData.name;
                labelInfoText = Util.Instance.GetColorByQuality(labelInfoText, (byte)itemQuality);
                spriteIcon.spriteName = skillData.id.ToString();

                break;
            case 3:
                // Works the same as type 0, but it neither writes data.Id nor sets a stone icon.
                ItemData itemData1 = (ItemData)DATA.GetItemInFileById("item", itemId);
                SpriteProxy.SetSpriteProxy(spriteIcon, itemData1.altasType);
                itemQuality = (byte)itemData1.quality;
                spriteIcon.spriteName = itemData1.icon.ToString();
                labelInfoText = itemData1.name;
                labelInfoText = Util.Instance.GetColorByQuality(labelInfoText, (byte)itemQuality);
                spriteQuality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemQuality, itemData1.type);
                break;
            case 4:
                // Looked up in the item table as in type 0, but framed with the V6 frame by
                // quality alone, ignoring the item type.
                ItemData headIcon = (ItemData)DATA.GetItemInFileById("item", itemId);
                SpriteProxy.SetSpriteProxy(spriteIcon, headIcon.altasType);
                itemQuality = (byte)headIcon.quality;
                labelInfoText = headIcon.name;
                labelInfoText = Util.Instance.GetColorByQuality(labelInfoText, (byte)itemQuality);
                spriteQuality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)itemQuality);
                break;
        }

        // Quality 1 and 2 hide the glow and 3 to 5 show a coloured one; any other value, such as 0
        // when no type case matched, leaves the effect as the previous call set it.
        switch (itemQuality)
        {
            case 1:
                NGUITools.SetActive(spriteEffect.gameObject, false);
                break;
            case 2:
                NGUITools.SetActive(spriteEffect.gameObject, false);
                break;
            case 3:
                spriteEffect.spriteName = blueEffect;
                NGUITools.SetActive(spriteEffect.gameObject, true);
                break;
            case 4:
                spriteEffect.spriteName = purpleEffect;
                NGUITools.SetActive(spriteEffect.gameObject, true);
                break;
            case 5:
                spriteEffect.spriteName = orangeEffect;
                NGUITools.SetActive(spriteEffect.gameObject, true);
                break;
        }

        // The quality-coloured name goes into labelInfo even though Awake hid it; labelNum shows
        // data.Count.
        labelInfo.text = labelInfoText;
        labelNum.text = data.Count.ToString();
    }    
}
