/*
 * Draws a single card inside a lineup card view: its cost, an icon from an atlas chosen by card
 * type, and an optional sign, all dimmed when the card cannot be got. Awake looks up the child
 * widgets, hides the count, lock, stars and sign, gives every card the same quality frame, and
 * turns off the collider. SetData then fills in one card and may be called again to redraw it.
 */
using System;
using Assets.Scripts.Model;
using Assets.Scripts.utils;
using UnityEngine;
using Object = UnityEngine.Object;
/// <summary>
/// 将卡显示
/// </summary>
public class ConquestCardPrefab : ScriptBehaviour
{
    private UILabel label_cost;
    private UILabel label_num;
    private UISprite sprite_cost;
    private UISprite sprite_icon;
    private GameObject sprite_lock;
    private UISprite sprite_quality;
    private GameObject sprite_red;
    private UISprite sprite_Sign;
    private GameObject stars;

    private int MaxLineupNum;

    /// <summary>
    /// These are instance copies of the library colours; Awake sets the dimming alpha to 0.75 and
    /// gives the open tint full alpha.
    /// </summary>
    private Color blackColor = Color.black;
    private Color whiteColor = Color.white;

    public Civil.Data.Card.CardVO Cardvo { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        this.sprite_quality = base.Find("Sprite_Quality") as UISprite;
        this.sprite_icon = base.Find("Sprite_Icon") as UISprite;
        this.sprite_lock = base.Find("Sprite_Lock") as GameObject;
        this.sprite_cost = base.Find("Sprite_Cost") as UISprite;
        this.label_cost = base.Find("Label_Cost") as UILabel;
        this.label_num = base.Find("Label_Num") as UILabel;
        this.sprite_red = base.Find("Sprite_Red") as GameObject;

        this.sprite_Sign = base.Find("Sprite_sign") as UISprite;
        this.stars = base.Find("Stars") as GameObject;
        this.label_num.text = string.Empty;
        NGUITools.SetActive(sprite_Sign.gameObject, false);
        NGUITools.SetActive(sprite_lock.gameObject, false);
        NGUITools.SetActive(stars.gameObject, false);
        // The quality frame is set only here and SetData never changes it, so every card shows the
        // same frame.
        this.sprite_quality.spriteName = GameColorUtils.GetV5FightIconSpriteNameByQuality((byte)Civil.Const.CardQuality.RARE_TYPE_C);

        blackColor.a = 0.75f;
        whiteColor.a = 1f;
        this.MaxLineupNum = 4;

        BoxCollider gridCollider = this.gameObject.GetComponent<BoxCollider>();
        // With its BoxCollider disabled, the card view takes no touch input.
        gridCollider.enabled = false;
    }

    public void SetData(Civil.Data.Card.CardVO cardVO, bool CanGet)
    {
        // Nothing happens while the object is inactive, and Cardvo keeps its previous value, so
        // callers must activate the object first.
        if (cardVO == null || !base.gameObject.activeInHierarchy)
        {
            return;
        }
        this.Cardvo = cardVO;
        // Renames the GameObject to the card's model id.
        this.name = this.Cardvo.CardModelId.ToString();
        this.label_cost.text = this.Cardvo.FixedData.Provision.ToString();

        bool isHero = Cardvo.GetCardType() == Civil.Const.CardDataType.HERO;
        // Hero cards take their icon from the HEAD_58 atlas and all other types from CARD_70. In
        // both cases the sprite name is the card's CardId.
        AtlasType atlas = isHero ? AtlasType.HEAD_58 : AtlasType.CARD_70;
        SpriteProxy.SetSpriteProxy(this.sprite_icon, atlas);
        this.sprite_icon.spriteName = this.Cardvo.FixedData.CardId.ToString();


        // The sign is shown only when BackGroundImage equals 1002. Otherwise it is hidden, so a
        // redrawn view drops it.
        if (Cardvo.FixedData.BackGroundImage == 1002)
        {
            NGUITools.SetActive(sprite_Sign.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(sprite_Sign.gameObject, false);
        }

        if (!CanGet)
        {
            UpdateCardColor(blackColor);
        }
        else
        {
            UpdateCardColor(whiteColor);
        }
    }

    /// <summary>
    /// Only the icon, quality frame, cost sprite and sign are tinted; the cost label keeps its
    /// colour.
    /// </summary>
    private void UpdateCardColor(Color color)
    {
        sprite_icon.color = color;
        sprite_quality.color = color;
        sprite_cost.color = color;
        sprite_Sign.color = color;
    }

}
