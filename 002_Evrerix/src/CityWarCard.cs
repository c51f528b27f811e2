/*
 * Binds a card prefab's child widgets and fills them from a card's model id, quality, star count
 * and provision cost. The constructor looks up the icon, the quality frame, the cost widgets and
 * five star sprites once. UpdateInfo picks the troop or skill layout from the card type, and both
 * update methods are virtual so subclasses can extend them. FullCard and CanLineupCard then tint
 * the same widgets either dark and translucent or back to opaque white.
 */
using UnityEngine;
using Config;

public class CityWarCard
{
    public Transform transform;
    protected UISprite sprite_icon;
    protected UISprite sprite_quality;
    protected Transform trans_stars;
    /// <summary>
    /// Always five stars, found as Sprite_Star1 to Sprite_Star5 under the Stars child; the
    /// constructor throws if any of them is missing.
    /// </summary>
    protected UISprite[] arr_star;
    protected UILabel label_cost;
    protected UISprite sprite_cost;

    public CityWarCard(Transform transform)
    {
        this.transform = transform;
        sprite_icon = transform.Find("Sprite_Icon").GetComponent<UISprite>();
        sprite_quality = transform.Find("Sprite_Quality").GetComponent<UISprite>();
        trans_stars = transform.Find("Stars");
        arr_star = new UISprite[5];
        for (int i = 0, length = arr_star.Length; i < length; i++)
        {
            arr_star[i] = trans_stars.Find("Sprite_Star" + (i + 1)).GetComponent<UISprite>();
        }
        label_cost = transform.Find("Label_Cost").GetComponent<UILabel>();
        sprite_cost = transform.Find("Sprite_Cost").GetComponent<UISprite>();
    }

    public int CardModelId
    {
        get
        {
            int cardModelId = 0;
            // The update methods write the model id into the icon's sprite name; a name that isn't
            // a number yields 0.
            int.TryParse(sprite_icon.spriteName, out cardModelId);
            return cardModelId;
        }
    }

    public virtual void UpdateTroopCard(int cardModelId, byte quality, short cardStar, int provision)
    {
        NGUITools.SetActive(sprite_icon.gameObject, true);
        // Troop cards draw their icon from the troop atlas, and all other card types use the
        // common atlas.
        SpriteProxy.SetSpriteProxy(sprite_icon, GlobalData.PlayerVo.GetCardVoByModelId(cardModelId).FixedData.CardType == Civil.Const.CardDataType.TroopCard ? AtlasType.TROOP : AtlasType.COMMON);
        sprite_icon.spriteName = cardModelId.ToString();
        sprite_quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6(quality);
        NGUITools.SetActive(trans_stars.gameObject, true);
        for (int i = 0, length = arr_star.Length; i < length; i++)
        {
            // Stars fill from the left: with cardStar 3, stars 1 to 3 show and stars 4 and 5 hide;
            // any value above 5 shows all five.
            if (i < cardStar)
            {
                NGUITools.SetActive(arr_star[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(arr_star[i].gameObject, false);
            }
        }
        NGUITools.SetActive(label_cost.gameObject, true);
        NGUITools.SetActive(sprite_cost.gameObject, true);
        label_cost.text = provision.ToString();
    }

    public virtual void UpdateSkillCard(int cardModelId, byte quality, int provision)
    {
        NGUITools.SetActive(sprite_icon.gameObject, true);
        SpriteProxy.SetSpriteProxy(sprite_icon, GlobalData.PlayerVo.GetCardVoByModelId(cardModelId).FixedData.CardType == Civil.Const.CardDataType.TroopCard ? AtlasType.TROOP : AtlasType.COMMON);
        sprite_icon.spriteName = cardModelId.ToString();
        sprite_quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6(quality);
        NGUITools.SetActive(label_cost.gameObject, true);
        NGUITools.SetActive(sprite_cost.gameObject, true);
        label_cost.text = provision.ToString();
        // Skill cards have no star rating, so the whole star row is hidden.
        NGUITools.SetActive(trans_stars.gameObject, false);
    }

    public virtual void UpdateInfo(Civil.Data.Card.CardVO cardvo)
    {
        // Card types other than skill and troop leave the widgets unchanged.
        switch (cardvo.GetCardType())
        {
            case Civil.Const.CardDataType.SkillCard:
                UpdateSkillCard(cardvo.CardModelId, cardvo.CardQuality, cardvo.FixedData.Provision);
                break;
            case Civil.Const.CardDataType.TroopCard:
                UpdateTroopCard(cardvo.CardModelId, cardvo.CardQuality, cardvo.CardStar, cardvo.FixedData.Provision);
                break;
        }
    }

    public void FullCard()
    {

        // Each widget ends up black at 75% alpha: the first line sets black, and the second keeps
        // those RGB values with alpha 0.75. The cost label keeps its own colour.
        sprite_icon.color = Color.black;
        sprite_icon.color = new Color(sprite_icon.color.r, sprite_icon.color.g, sprite_icon.color.b, 0.75f);
        sprite_quality.color = Color.black;
        sprite_quality.color = new Color(sprite_quality.color.r, sprite_quality.color.g, sprite_quality.color.b, 0.75f);
        for (int i = 0, length = arr_star.Length; i < length; i++)
        {
            arr_star[i].color = Color.black;
            arr_star[i].color = new Color(arr_star[i].color.r, arr_star[i].color.g, arr_star[i].color.b, 0.75f);
        }
        sprite_cost.color = Color.black;
        sprite_cost.color = new Color(sprite_cost.color.r, sprite_cost.color.g, sprite_cost.color.b, 0.75f);
    }

    public void CanLineupCard()
    {

        // Reverses FullCard and returns each widget to opaque white.
        sprite_icon.color = Color.white;
        sprite_icon.color = new Color(sprite_icon.color.r, sprite_icon.color.g, sprite_icon.color.b, 1);
        sprite_quality.color = Color.white;
        sprite_quality.color = new Color(sprite_quality.color.r, sprite_quality.color.g, sprite_quality.color.b, 1);
        for (int i = 0, length = arr_star.Length; i < length; i++)
        {
            arr_star[i].color = Color.white;
            arr_star[i].color = new Color(arr_star[i].color.r, arr_star[i].color.g, arr_star[i].color.b, 1);
        }
        sprite_cost.color = Color.white;
        sprite_cost.color = new Color(sprite_cost.color.r, sprite_cost.color.g, sprite_cost.color.b, 1);
    }
}
