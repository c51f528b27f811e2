/*
 * Drives one selectable card cell in the battle lineup panel. SetData binds a CardVO to the cell's
 * sprites and labels and dims the cell when the card cannot be added. OnPressCard only stamps
 * press and release times, and Update turns those times into either a long hold or a tap. A hold
 * longer than longClickDuration clears the red dot and asks the parent panel to show the card. A
 * shorter press runs OnClickCard, which checks lineup limits in turn and ends in an error tooltip,
 * a rental offer, or embattling the card. SetParControl must be called before any input, because
 * release, click and rental all call the parent panel.
 */
using UnityEngine;
using Assets.Scripts.Common.ObjectViews;
using System.Collections.Generic;
using Civil.Data.Card;
using Civil.Data.Strategos;
using Civil.Const;
using Assets.Scripts.utils;
using FixedValue;
using System.Linq;

public class BattleLineupCardControl : WindowControl
{
    private UISprite sprite_quality;
    private UISprite sprite_icon;
    private GameObject sprite_lock;

    private UISprite sprite_cost;
    private UILabel label_cost;

    private UILabel label_num;

    private GameObject stars;
    private GameObject sprite_red;

    private CardVO _cardvo;

    /// <summary>
    /// Six slots so that star n sits at index n; Initialize fills indexes 1 to 5 and index 0 stays
    /// null, which is why every loop over this array starts at 1.
    /// </summary>
    private UISprite[] stars_sprites;

    /// <summary>
    /// True only while the finger or button is down.
    /// </summary>
    private bool isPress;

    /// <summary>
    /// Set on release and cleared by Update on the next frame, so each release is judged as a tap
    /// at most once.
    /// </summary>
    private bool checkState;

    private float downTime;
    private float upTime;

    /// <summary>
    /// Set as soon as a hold is handled, so the long-press branch fires once per press instead of
    /// every frame.
    /// </summary>
    private bool isShow;

    /// <summary>
    /// Seconds of holding that count as a long press; it is also the upper limit for a tap.
    /// </summary>
    float longClickDuration = 3f;

    private Transform trans_UIzqpeizhi01;

    private UISprite sprite_Sign;

    private int MaxLineupNum;
    private List<CardVO> cardObjects;
    private object[] cardObjs;

    /// <summary>
    /// Initialize lowers the alpha to 0.75, so dimmed cards are tinted dark and partly see-through,
    /// while usable cards get opaque white.
    /// </summary>
    private Color blackColor = Color.black;
    private Color whiteColor = Color.white;

    public CardVO Cardvo
    {
        get { return _cardvo; }
    }

    /// <summary>
    /// Looks up the child widgets by name; it must run before SetData or UpdateCardColor, which
    /// write to all of them without null checks.
    /// </summary>
    public override void Initialize()
    {
        sprite_quality = Find("Sprite_Quality") as UISprite;
        sprite_icon = Find("Sprite_Icon") as UISprite;
        sprite_lock = Find("Sprite_Lock") as GameObject;
        sprite_cost = Find("Sprite_Cost") as UISprite;

        label_cost = Find("Label_Cost") as UILabel;

        label_num = Find("Label_Num") as UILabel;

        sprite_red = Find("Sprite_Red") as GameObject;
        sprite_Sign = Find("Sprite_sign") as UISprite;

        stars = Find("Stars") as GameObject;
        stars_sprites = new UISprite[6];

        for (int i = 1; i < 6; i++)
        {
            stars_sprites[i] = Find("Sprite_Star" + i) as UISprite;
        }

        label_num.text = string.Empty;

        NGUITools.SetActive(sprite_Sign.gameObject, false);
        NGUITools.SetActive(sprite_lock.gameObject, false);

        // The press listener is the only input path; taps and holds are both derived from it in
        // Update.
        UIEventListener.Get(gameObject).onPress += OnPressCard;

        blackColor.a = 0.75f;
        whiteColor.a = 1f;
        MaxLineupNum = 12;
        cardObjects = new List<CardVO>();
        cardObjs = new object[MaxLineupNum];
    }

    protected override void Update()
    {
        base.Update();

        // Example: pressed at t=10.0, the frame at t=13.01 sees 3.01 > 3 and handles the hold
        // once.
        if (isPress && !isShow && Time.realtimeSinceStartup - downTime > longClickDuration)
        {
            isShow = true;

            // isShow is already true here, so an empty cell does not retry the hold during the
            // same press.
            if (Cardvo == null)
            {
                return;
            }
            if (Cardvo.CardRedHot.Equals((byte)1))
            {
                Cardvo.CardRedHot = 0;
                UpdateRedPoint(Cardvo.CardRedHot.Equals((byte)1));
                CardModel.Instance.CG_CARD_REMOVE_RED_DOT(Cardvo.CardModelId);
            }

            AudioManager.Play(AudioEnum.Audio_Tips_Window);

            parControl.OnShowCard(Cardvo, true);
        }

        // Runs on the first frame after release. A press of 0.2 s reaches OnClickCard; a press of
        // 3.5 s has already been handled as a hold and is skipped. Exactly 3 s still counts as a
        // tap.
        if (checkState && !isPress)
        {
            checkState = false;

            if (upTime - downTime <= longClickDuration)
            {
                OnClickCard(null);
            }
        }
    }

    private void OnPressCard(GameObject go, bool state)
    {
        isPress = state;
        checkState = !isPress;
        if (state)
        {
            isShow = false;
            downTime = Time.realtimeSinceStartup;
        }
        else
        {
            upTime = Time.realtimeSinceStartup;

            // Every release sends false to the parent's OnShowCard, the counterpart of the true
            // call a long hold makes, whether or not a hold happened.
            parControl.OnShowCard(Cardvo, false);
        }
    }

    /// <summary>
    /// Instantiates the highlight effect once under the quality frame and caches its transform;
    /// later calls only reactivate it.
    /// </summary>
    public void ShowEffect()
    {
        if (trans_UIzqpeizhi01 == null)
        {
            trans_UIzqpeizhi01 = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIzqpeizhi01", sprite_quality.transform).transform;
            EffectController ec = trans_UIzqpeizhi01.gameObject.AddComponent<EffectController>();
            ec.timer = 1;
        }
        NGUITools.SetActive(trans_UIzqpeizhi01.gameObject, true);
    }

    /// <summary>
    /// Checks run in a fixed order, and the first one that fails stops the add. Most of them play
    /// the tip sound and show a tooltip. Clearing the red dot happens before any limit check, so a
    /// rejected tap still clears it.
    /// </summary>
    private void OnClickCard(GameObject go)
    {
        if (Cardvo == null || this.parControl.waitEquip)
        {
            return;
        }

        if (Cardvo.CardRedHot.Equals((byte)1))
        {
            Cardvo.CardRedHot = 0;
            UpdateRedPoint(Cardvo.CardRedHot.Equals((byte)1));
            CardModel.Instance.CG_CARD_REMOVE_RED_DOT(Cardvo.CardModelId);
        }

        StrategosItemVO strategos = GlobalData.Strategosvo.CurrentStrategos;

        // An OpenBox of 0 or less turns this cap off. With OpenBox 5 and CardsNumber 5, the add is
        // refused.
        if (GameCommonValue.OpenBox > 0 && strategos.CardsNumber >= GameCommonValue.OpenBox)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(string.Format(LS.StrWithCharp("buzhen_shangxian"), GameCommonValue.OpenBox));
            return;
        }

        // City war uses the hold card list and the regular list is used otherwise. SetData makes
        // the same choice, and this list is passed on to the embattle call.
        List<object> list = GameCommonValue.IsInCityWar ? strategos.GetHoldCardList() : strategos.GetCardList();

        Strategos_levelData data = GlobalData.Strategosvo.GetDataByLevel(strategos.Level, strategos.StrategosId);

        // grid from the strategos level data is the slot count. The lineup counts as full once the
        // matching card count reaches it, but only when HasNow is true.
        bool flag = strategos.HasNow
    && (GameCommonValue.IsInCityWar ? (data.grid <= strategos.HoldCardsNumber) : (data.grid <= strategos.CardsNumber));
        if (flag)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BattleLineupCardControl_0"));
            return;
        }

        //锁定的不可点
        flag = GameCommonValue.IsInCityWar && GlobalData.StrategosHoldCardList.Contains(Cardvo.CardModelId);
        if (flag)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("citywar_yjzszqtcs"));
            return;
        }

        //租借
        if (Cardvo.Id > 0 && Cardvo.IsRent == 0)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            RentMercenary();
            return;
        }

        int index = 0;
        int count = 0;        

        // Among entries with the same CardId, index counts other instances and count counts this
        // one. Example: entries with CardId 7 and Ids 3 and 5; tapping Id 5 gives index 1 and
        // count 1, so the add is refused as the same type.
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    CardVO card = (CardVO)list[i];
                    if (card.FixedData.CardId == Cardvo.FixedData.CardId)
                    {
                        if (card.Id != Cardvo.Id)
                        {
                            index++;
                        }
                        else
                        {
                            count++;
                        }
                    }
                }
            }
        }

        if (index > 0)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("lineup_yejiyoutongleixingpai"));
            return;
        }

        // Id 0 together with CardAcquire 0 is refused; SetData dims cards in this state.
        if (Cardvo.Id == 0 && Cardvo.CardAcquire == 0)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BattleLineupCardControl_1"));
            return;
        }

        CardFixedVO fixedDataInfo = Cardvo.FixedData;

        // Compares how many times this exact instance is already placed against the card's
        // MaxCount.
        if (count >= fixedDataInfo.MaxCount)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BattleLineupCardControl_2") + fixedDataInfo.MaxCount + LS.Str("file_cs_BattleLineupCardControl_3"));
            return;
        }



        //加入布阵列表
        if (GameCommonValue.IsInCityWar)
        {
            // Both branches pass the same arguments and differ only in the model method called.
            BattleLineDataModel.Instance.EmbattleWithOutMercenary(strategos.StrategosId, Cardvo, list, true);
        }
        else
        {
            BattleLineDataModel.Instance.EmbattleWithMercenary(strategos.StrategosId, Cardvo, list, true);
        }
        // The effect and the parent notice run only after every check has passed.
        ShowEffect();

        parControl.OnEquipCard(this);
    }

    /// <summary>
    /// Cost is (quality + star + 10) * 2; quality 3 and star 2 give 30 guild coins. No coins are
    /// deducted here; confirming the dialog only hands this cell to the parent's OnRentMercenary.
    /// </summary>
    private void RentMercenary()
    {
        //金币计数器
        int coin =  (Cardvo.CardQuality + Cardvo.CardStar + 10) * 2;
        if (GlobalData.GangDataMng.GetGangInfo().GangCoin < coin)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("lineup_gonghuibibuzhu"));
            return;
        }

        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(string.Format(LS.StrWithCharp("gang_yongbingzuyong"), coin), () =>
        {
            parControl.OnRentMercenary(this);
        });
    }

    /// <summary>
    /// Null input is ignored and leaves the previous card in place. The GameObject is renamed to
    /// the CardModelId. The icon atlas depends on hero or mercenary, stars show only for heroes,
    /// and the sign shows only when BackGroundImage equals 1002.
    /// </summary>
    internal void SetData(CardVO cardVO)
    {
        if (cardVO == null)
        {
            return;
        }
        _cardvo = cardVO;
        this.name = Cardvo.CardModelId + "";

        //部署数量
        label_cost.text = Cardvo.FixedData.Provision.ToString();

        bool isHero = cardVO.GetCardType() == CardDataType.Hero;

        //替换头像图片
        AtlasType atlas = isHero ? AtlasType.Hero : AtlasType.Mercenary;
        SpriteProxy.SetSpriteProxy(sprite_icon, atlas);

        sprite_icon.spriteName = Cardvo.FixedData.CardId.ToString();

        //替换边框
        sprite_quality.spriteName = GameColorUtils.GetV5FightIconSpriteNameByQuality(Cardvo.CardQuality);

        stars.gameObject.SetActive(isHero);
        if (isHero)
        {
            for (int i = 1; i < 6; i++)
            {
                stars_sprites[i].gameObject.SetActive(i <= Cardvo.CardStar);
            }
        }

        if (_cardvo.FixedData.BackGroundImage == 1002)
        {
            NGUITools.SetActive(sprite_Sign.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(sprite_Sign.gameObject, false);
        }

        StrategosItemVO strategos = GlobalData.Strategosvo.CurrentStrategos;

        List<object> list = GameCommonValue.IsInCityWar ? strategos.GetHoldCardList() : strategos.GetCardList();

        // Matches both CardId and Id, the same rule as count in OnClickCard.
        List<object> list_card = list.Where(p => p != null && ((CardVO)p).FixedData.CardId == Cardvo.FixedData.CardId && ((CardVO)p).Id == Cardvo.Id).ToList();

        //遍历判断置灰
        bool flag = false;
        // Dimming reflects only three of OnClickCard's refusals: MaxCount reached, not acquired,
        // and locked in city war. A full grid or a duplicate type does not dim the card.
        if (list_card.Count < Cardvo.FixedData.MaxCount)
        {
            if (cardVO.Id == 0 && cardVO.CardAcquire == 0)
            {
                flag = true;
            }
            else if (GameCommonValue.IsInCityWar && GlobalData.StrategosHoldCardList.Contains(cardVO.CardModelId))//攻占本的 锁定武将
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
        }
        else
        {
            flag = true;
        }

        if (flag)
        {
            //置灰
            UpdateCardColor(blackColor);
        }
        else
        {
            UpdateCardColor(whiteColor);
        }

        UpdateRedPoint(cardVO.CardRedHot.Equals((byte)1));
    }

    /// <summary>
    /// Tints the icon, frame, cost sprite, sign and stars; label_cost and the red dot keep their
    /// own colors.
    /// </summary>
    private void UpdateCardColor(Color color)
    {
        sprite_icon.color = color;
        sprite_quality.color = color;
        sprite_cost.color = color;
        sprite_Sign.color = color;
        for (int i = 1, n = stars_sprites.Length; i < n; i++)
        {
            stars_sprites[i].color = color;
        }
    }

    /// <summary>
    /// Re-binds the current card so the dimming and red dot reflect any lineup changes.
    /// </summary>
    internal void UpdateData()
    {
        SetData(_cardvo);
    }

    private void UpdateRedPoint(bool isShow)
    {
        NGUITools.SetActive(sprite_red, isShow);
    }

    /// <summary>
    /// Lets other code add this card through the same checks as a tap.
    /// </summary>
    public void LineupCard()
    {
        OnClickCard(null);
    }

    BattleLineupPanel parControl;
    public void SetParControl(BattleLineupPanel par)
    {
        this.parControl = par;
    }
}
