using Civil.Data.Card;
using UnityEngine;

/// <summary>
/// Fills the card prefab from a card: name in its quality's colour, quality frame, picture, star
/// count and level; the frame is the item frame of the card's quality. Show type 2 also shows attack and health; show stars 0 hides the stars.
/// </summary>
public class CardPrefabInfoManager : MonoBehaviour
{
    public CardVO cardVO;
    public int showType;
    public int showStar;

    public void UpdateInfo(CardVO vo, int type, int star)
    {
        cardVO = vo;
        showType = type;
        showStar = star;
        string name = vo.FixedData != null ? vo.FixedData.Name : string.Empty;
        SetLabel("Label_Name", Util.Instance.GetColorByQuality(name, vo.CardQuality));
        SetLabel("Label_Level", vo.CardGrade.ToString());
        SetLabel("Label_Quality", Util.Instance.GetCardQualityByQuality(vo.CardQuality));
        SetSprite("Sprite_Quality", Util.Instance.GetItemFrameSpriteNameByQualityV5(vo.CardQuality));
        SetSprite("Sprite_Card", vo.CardModelId.ToString());
        SetLabel("Label_Star", vo.CardStar.ToString());
        Show("Label_Star", star != 0);
        bool attributes = type == 2 && vo.FixedData != null;
        Show("Label_Atk", attributes);
        Show("Label_Hp", attributes);
        if (attributes)
        {
            SetLabel("Label_Atk", vo.ATK.ToString());
            SetLabel("Label_Hp", vo.HP.ToString());
        }
    }

    private void SetLabel(string child, string text)
    {
        Transform t = transform.Find(child);
        UILabel label = t != null ? t.GetComponent<UILabel>() : null;
        if (label != null)
            label.text = text;
    }

    private void SetSprite(string child, string spriteName)
    {
        Transform t = transform.Find(child);
        UISprite sprite = t != null ? t.GetComponent<UISprite>() : null;
        if (sprite != null)
            sprite.spriteName = spriteName;
    }

    private void Show(string child, bool show)
    {
        Transform t = transform.Find(child);
        if (t != null)
            t.gameObject.SetActive(show);
    }
}
