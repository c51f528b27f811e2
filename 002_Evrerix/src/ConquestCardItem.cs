/*
 * One card slot in a grade block. It places a lineup card view inside itself and tints its own
 * name strip, background and lock to show whether the card can be got. ConquestCardContainer calls
 * SetData after creating the slot and again on refresh, and ConquestCardPrefab draws the card
 * itself.
 */
using UnityEngine;
using Assets.Scripts.Model;
using Assets.Scripts.utils;

public class ConquestCardItem : ScriptBehaviour {

    /// <summary>
    /// 卡片预制对象
    /// </summary>
    private GameObject cardPrefab;
    /// <summary>
    /// 上阵侧面名字底
    /// </summary>
    private UISprite spriteName;
    /// <summary>
    /// 上阵侧的锁
    /// </summary>
    public UISprite spriteLock;
    /// <summary>
    /// 卡片整体背景
    /// </summary>
    private UISprite spriteBg;
    /// <summary>
    /// 名字
    /// </summary>
    private UILabel labelName;

    private ConquestCardPrefab prefabControl;

    private UnityEngine.Vector3 cardVector3 = new UnityEngine.Vector3(0, 24, 0);

    protected override void Awake()
    {
        base.Awake();
        labelName = base.Find("Label_Name") as UILabel;
        spriteName = base.Find("Sprite_Name") as UISprite;
        spriteLock = base.Find("Sprite_Lock") as UISprite;
        spriteBg = GetComponent<UISprite>();

        cardPrefab = ResourceLoader.Instantiate("UI/BattleLineup/LineupCardItem");
        GameObjectUtility.AddGameObject(this.gameObject, cardPrefab);
        cardPrefab.transform.localPosition = cardVector3;
        // The child is activated before ConquestCardPrefab is added. The new component's Awake
        // therefore runs at once, and its SetData does not bail out for an inactive object.
        NGUITools.SetActive(cardPrefab, true);
        prefabControl = cardPrefab.AddComponent<ConquestCardPrefab>();
    }

    public void SetData(Civil.Data.Card.CardVO card, bool canGet)
    {
        // A null card, or a missing card view, leaves the slot showing whatever it showed before.
        if (card == null)
        {
            return;
        }

        if (prefabControl == null)
        {
            return;
        }

        labelName.text = LS.StrWithCharp(card.FixedData.Name);
        prefabControl.SetData(card, canGet);

        // Locked slots show the lock and go fully black; open slots hide the lock and go white.
        if (!canGet)
        {
            NGUITools.SetActive(spriteLock.gameObject, true);
            UpdateCardColor(Color.black);
        }
        else
        {
            NGUITools.SetActive(spriteLock.gameObject, false);
            UpdateCardColor(Color.white);
        }
    }


    private void UpdateCardColor(Color color)
    {
        spriteLock.color = color;
        spriteName.color = color;
        spriteBg.color = color;
    }

}
