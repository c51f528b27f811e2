/*
 * Drives one slot of the equipped lineup row, showing it as locked, empty or holding a card.
 * SetIndex must run before SetData, because it supplies the slot index, the drag control and the
 * parent panel that the display and click code rely on. SetData works out whether the current
 * strategos's level unlocks this slot and toggles the sprites to match. Clicking an equipped card
 * removes it from the strategos's card list, sends the reordered list to BattleLineDataModel,
 * plays the cancel effect and tells the parent panel. State reads back the sprite visibility set
 * by UpdateShowCard, and the three effects are created on first use and then reactivated.
 */
using System;
using Assets.Scripts.utils;
using com.dest.war;
using Civil.Const;
using Civil.Data.Card;
using Civil.Data.Strategos;
using UnityEngine;
using System.Collections.Generic;

public class BattleLineupEquipedCardControl : ScriptBehaviour
{
    private UISprite spriteQuality;
    private UISprite spriteFrame0;
    private UISprite spriteIcon;
    private GameObject spriteLock;
    private UISprite spriteCost;
    private UILabel labelCost;
    private UILabel labelNum;
    private GameObject stars;
    private UISprite[] starsSprites;
    private CardVO cardvo;
    private int index;
    private bool isEnough = false;

    private Transform transChangeEffect;//调换动画
    private Transform transEffect;//触发动画
    private Transform transCancelEffect;//撤销动画
    private GameDragDropItem _dragControl;
    private UISprite sign;
    private BattleLineupPanel parControl;

    public CardVO Cardvo
    {
        get { return cardvo; }
    }

    protected override void Awake()
    {
        base.Awake();

        spriteQuality = Find("Sprite_Quality") as UISprite;
        spriteFrame0 = Find("Sprite_Frame0") as UISprite;
        spriteIcon = Find("Sprite_Icon") as UISprite;
        spriteLock = Find("Sprite_Lock") as GameObject;
        spriteCost = Find("Sprite_Cost") as UISprite;
        sign = Find("Sprite_sign") as UISprite;

        stars = Find("Stars") as GameObject;

        // Slot 0 is never filled, so star numbers 1 to 5 can be used directly as indices.
        starsSprites = new UISprite[6];
        for (int i = 1; i < 6; i++)
        {
            starsSprites[i] = Find("Sprite_Star" + i) as UISprite;
        }
        
        labelCost = Find("Label_Cost") as UILabel;
        labelNum = Find("Label_Num") as UILabel;

        NGUITools.SetActive(sign.gameObject, false);
        NGUITools.SetActive(labelCost.gameObject, false);
        NGUITools.SetActive(spriteCost.gameObject, false);
        NGUITools.SetActive(spriteLock, false);
        labelNum.text = string.Empty;

        UIEventListener.Get(gameObject).onClick += OnClickCard;
    }

    public void ShowLock()
    {
        NGUITools.SetActive(spriteLock, true);
        NGUITools.SetActive(spriteFrame0.gameObject, true);
        NGUITools.SetActive(sign.gameObject, false);
        NGUITools.SetActive(spriteQuality.gameObject, false);
        NGUITools.SetActive(labelCost.gameObject, false);
        NGUITools.SetActive(spriteIcon.gameObject, false);
        NGUITools.SetActive(spriteCost.gameObject, false);
        NGUITools.SetActive(stars, false);
        labelNum.text = string.Empty;
    }

    void OnClickCard(GameObject go)
    {
        // Clicks do nothing while a friend's lineup is being viewed.
        if (GlobalData.Strategosvo.IsFriend)
            return;

        // index is zero-based: with OpenBox 4, the fifth slot (index 4) and every later slot are
        // refused. An OpenBox of 0 disables this check.
        if (GameCommonValue.OpenBox > 0 && index >= GameCommonValue.OpenBox)
        {
            string message = string.Format(LS.StrWithCharp("buzhen_shangxian"), GameCommonValue.OpenBox);
            ApplicationGlobal.tooltip.TooltipErrorMessage(message);
            return;
        }

        StrategosItemVO strategos = GlobalData.Strategosvo.CurrentStrategos;
        if (!strategos.HasNow)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BattleLineupEquipedCardControl_0"));
            return;
        }

        if (!isEnough)
        {
            // Only shows the level at which this grid opens; the handler does not return here, so
            // it carries on to the card check.
            Strategos_levelData data = GlobalData.Strategosvo.GetDataByGrid(index - 1, strategos.Level, strategos.StrategosId);
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BattleLineupEquipedCardControl_1") + data.nextgridlevel + LS.Str("file_cs_BattleLineupEquipedCardControl_2"));
        }

        // Empty slots stop here, so only a slot holding a card is unequipped.
        if (Cardvo == null)
            return;
        
        UpdateLineupCards(strategos);
    }

    private void UpdateLineupCards(StrategosItemVO curretnStrategos)
    {
        // During a city war the held-card list is edited instead of the normal card list.
        List<object> cardList = GameCommonValue.IsInCityWar ? curretnStrategos.GetHoldCardList() : curretnStrategos.GetCardList();

        // Removing one entry and appending null keeps the list length and shifts later cards left:
        // [A,B,C,D] with index 1 becomes [A,C,D,null].
        cardList.RemoveAt(index);
        cardList.Add(null);

        if (GameCommonValue.IsInCityWar)
            BattleLineDataModel.Instance.EmbattleWithOutMercenary(curretnStrategos.StrategosId, Cardvo, cardList, false);
        else
            BattleLineDataModel.Instance.EmbattleWithMercenary(curretnStrategos.StrategosId, Cardvo, cardList, false);

        ShowCancelEffect();

        parControl.OnUnEquipCard(this);
    }

    public void SetData(System.Object p)
    {
        // The lock check comes first and returns before cardvo is assigned, so a locked slot keeps
        // any card it held before.
        if (GameCommonValue.OpenBox > 0 && index >= GameCommonValue.OpenBox)
        { 
            ShowLock();
            return;
        }

        bool isnotNull = p != null;

        cardvo = p as CardVO;

        UpdateShowCard(isnotNull);
        
        if (isnotNull == false)
        {
            // An empty slot falls back to the quality-1 frame sprite.
            spriteQuality.spriteName = GameColorUtils.GetV5FightIconSpriteNameByQuality(1);
            return;
        }

        bool isTroopsCard = Cardvo.GetCardType() == CardDataType.TROOPS;
        // Troop icons come from a different atlas than other card icons; the icon sprite is named
        // after the card id.
        AtlasType at = isTroopsCard ? AtlasType.AtlasG : AtlasType.Item;
        SpriteProxy.SetSpriteProxy(spriteIcon, at);
        spriteIcon.spriteName = cardvo.FixedData.CardId.ToString();
        spriteQuality.spriteName = GameColorUtils.GetV5FightIconSpriteNameByQuality(cardvo.CardQuality);

        NGUITools.SetActive(stars.gameObject, isTroopsCard);
        if (!isTroopsCard) return;
        // Star i is shown when i <= CardStar: a 3-star card shows stars 1 to 3 and hides 4 and 5.
        for (int i = 1; i < 6; i++)
        {
            starsSprites[i].gameObject.SetActive(i <= cardvo.CardStar);
        }
    }

    /// <summary>
    /// 当前状态
    /// </summary>
    /// <returns></returns>
    public int State()
    {
        // The lock is checked before the number label, so a slot showing the lock always reports
        // locked. The result is only current after UpdateShowCard has set visibility.
        if (spriteLock.gameObject.activeSelf)
        {
            return 0;//锁定
        }
        else if (labelNum.gameObject.activeInHierarchy)
        {
            return 1;//空
        }
        return 2;//已装配
    }

    /// <summary>
    /// 装备上卡牌的动画
    /// </summary>
    public void ShowAddEffect()
    {
        if (transEffect == null)
        {
            // The effect is created once under the quality sprite with a 1-second timer, then
            // reused by reactivating it. The other two effect methods follow the same pattern.
            Transform InTrans = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIzqpeizhi02", spriteQuality.transform.gameObject).transform;
            EffectController effectControl = InTrans.gameObject.AddComponent<EffectController>();
            effectControl.timer = 1.0f;
            transEffect = InTrans;
        }
        NGUITools.SetActive(transEffect.gameObject, true);
    }

    /// <summary>
    /// 装备撤销的动画
    /// </summary>
    public void ShowCancelEffect()
    {
        if (transCancelEffect == null)
        {
            Transform InTrans = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIzqchexiao", spriteQuality.transform.gameObject).transform;
            EffectController effectControl = InTrans.gameObject.AddComponent<EffectController>();
            effectControl.timer = 1.0f;
            transCancelEffect = InTrans;
        }

        NGUITools.SetActive(transCancelEffect.gameObject, true);
    }

    /// <summary>
    /// 装备调换的动画
    /// </summary>
    public void ShowChange()
    {
        if (transChangeEffect == null)
        {
            Transform InTrans = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIzqtihuan", spriteQuality.transform.gameObject).transform;
            EffectController effectControl = InTrans.gameObject.AddComponent<EffectController>();
            effectControl.timer = 1.0f;
            transChangeEffect = InTrans;
        }
        
        NGUITools.SetActive(transChangeEffect.gameObject, true);
    }

    public void SetIndex(int t_index, GameDragDropItem dragControl, BattleLineupPanel par)
    {
        parControl = par;
        _dragControl = dragControl;
        // t_index is one-based and index is zero-based: t_index 3 gives index 2, object name "2"
        // and label "3".
        index = t_index - 1;
        name = index.ToString();
        
        labelNum.text = t_index.ToString();
    }

    /// <summary>
    /// 控制显示
    /// </summary>
    private void UpdateShowCard(bool isnotNull)
    {
        // Only a slot holding a card can be dragged.
        _dragControl.enabled = isnotNull;

        spriteIcon.gameObject.SetActive(isnotNull);
        stars.SetActive(isnotNull);
        StrategosItemVO currentStrategos = GlobalData.Strategosvo.CurrentStrategos;
        Strategos_levelData data = GlobalData.Strategosvo.GetDataByLevel(currentStrategos.Level, currentStrategos.StrategosId);
        // A slot is usable when a strategos is present and its level's grid count exceeds the
        // index: grid 3 opens indices 0 to 2.
        isEnough = currentStrategos.HasNow && data.grid > index;
        // The slot number is shown only on an empty, usable slot, which is how State recognizes
        // the empty case.
        labelNum.gameObject.SetActive(!isnotNull && isEnough);

        spriteLock.SetActive(isEnough == false);

        // Locked and empty slots show the plain frame; an equipped slot shows the quality frame
        // instead.
        switch (State())
        {
            case 0://锁定
                spriteFrame0.gameObject.SetActive(true);
                spriteQuality.gameObject.SetActive(false);
                break;
            case 1://空
                spriteFrame0.gameObject.SetActive(true);
                spriteQuality.gameObject.SetActive(false);
                break;
            default://已装配
                spriteFrame0.gameObject.SetActive(false);
                spriteQuality.gameObject.SetActive(true);
                break;
        }
    }

    internal void ClickCard()
    {
        // Lets other code trigger the same checks and unequip path as a tap on the slot.
        OnClickCard(gameObject);
    }
}
