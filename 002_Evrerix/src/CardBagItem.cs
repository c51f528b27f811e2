/*
 * Shows one reward entry (an item or a companion card) in a card-bag reveal and animates it into
 * place. Initialize caches the child widgets and attaches a common item view, UpdataInfo fills the
 * icon, frame, name, count and stars from a listAddItemCard, and PlayInfo runs the drop, spin,
 * scale and fade tweens. The calls must come in that order, because PlayInfo's finish callback
 * reads the data and itemQuality fields that UpdataInfo set. A press broadcasts a tooltip built
 * from whichever of itemVo or cardVo is set, and a release broadcasts its removal.
 */
using System;
using Civil.Data;
using Civil.Data.Card;
using Civil.Mail;
using UnityEngine;

//奖励物品信息
public class CardBagItem : WindowControl
{

    //transform
    Transform transStars;
    /// <summary>
    /// Cached in Initialize as this control's own transform; the tweens, labels and press listener
    /// all live on it.
    /// </summary>
    Transform awardItemTransform;

    //sprite
    //注意：因为物品支持随机材料不需要在这边写死了，头像需要把特大头像的背景给去了
    UISprite awardItemFrame0;              //框
    UISprite awardItemIcon;                //头像
    UISprite awardItemEffect;              //特效
    /// <summary>
    /// Holds the five star sprites found under "Stars" as Sprite0 to Sprite4.
    /// </summary>
    UISprite[] arrStar;                    //同伴星级

    //label
    UILabel awardItemInfo;                 //名称
    UILabel awardItemCount;                //数量

    GameObject CommonItem;

    /// <summary>
    /// For type 0 and type 1 entries, UpdataInfo sets exactly one of itemVo and cardVo and nulls
    /// the other; the press handler and PlayInfo branch on which one is non-null.
    /// </summary>
    ItemVo itemVo;
    CardVO cardVo;
    /// <summary>
    /// Chooses the sound and effect in PlayInfo: 1–2 show no effect, 3 blue, 4 purple, 5 orange,
    /// and any other value matches no case.
    /// </summary>
    int itemQuality;
    /// <summary>
    /// Kept after UpdataInfo because PlayInfo's finish callback reads its type and cardModelId.
    /// </summary>
    listAddItemCard data;

    //tween
    TweenAlpha awardItemInfoTweenAlpha;    //名称淡入淡出效果
    TweenPosition awardItemTweenPosition;  //下抛到指定位置
    TweenRotation awardTtemTweenRotation;  //自转
    TweenScale awardItemTweenScale;        //放大效果

    /// <summary>
    /// Effect sprite names that PlayInfo picks by quality.
    /// </summary>
    readonly string orangeEffect = "Effect_UIKcwpchen_0";
    readonly string blueEffect = "Effect_UIKcwplan_0";
    readonly string purpleEffect = "Effect_UIKcwpzi_0";

    public override void Initialize()
    {
        awardItemTransform = transform;

        // Attaches a common item view at zero offset. Its BoxCollider and TweenScale are removed,
        // so presses go to the listener on this object and scaling comes from this object's own
        // TweenScale.
        CommonItem = Civil.CommonItem.CivilCommonItem.AddCommonItem(awardItemTransform.gameObject, new Vector2(0, 0));
        UnityEngine.Object.Destroy(CommonItem.GetComponent<BoxCollider>());
        UnityEngine.Object.Destroy(CommonItem.GetComponent<TweenScale>());

        // The frame and icon belong to the common item view; the effect, labels and tweens are
        // children or components of this control.
        awardItemFrame0 = CommonItem.transform.Find("Sprite_Quality").GetComponent<UISprite>();
        awardItemIcon = CommonItem.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        awardItemEffect = awardItemTransform.Find("Sprite_Effect").GetComponent<UISprite>();
        awardItemInfo = awardItemTransform.Find("Label_Info").GetComponent<UILabel>();
        awardItemCount = awardItemTransform.Find("Label_Count").GetComponent<UILabel>();
        awardItemInfoTweenAlpha = awardItemTransform.Find("Label_Info").GetComponent<TweenAlpha>();
        awardItemTweenPosition = awardItemTransform.GetComponent<TweenPosition>();
        awardTtemTweenRotation = awardItemTransform.GetComponent<TweenRotation>();
        awardItemTweenScale = awardItemTransform.GetComponent<TweenScale>();

        // NGUI calls onPress with true on press and false on release.
        UIEventListener.Get(awardItemTransform.gameObject).onPress = OnPressAwardItem;

        //星星数量
        transStars = awardItemTransform.Find("Stars");
        arrStar = new UISprite[5];
        // Each of Sprite0 to Sprite4 must exist under Stars, otherwise Find returns null and
        // GetComponent throws.
        for (int i = 0, length = arrStar.Length; i < length; i++)
            arrStar[i] = transStars.Find("Sprite" + i).GetComponent<UISprite>();
    }

    private void OnPressAwardItem(GameObject go, bool state)
    {
        if (state == true)  //鼠标按下
        {
            AwardVo awardVo;
            if (itemVo != null)
            {
                awardVo = Util.Instance.PackageItemAward(itemVo.itemModelId);
            }
            else
            {
                // Reached when itemVo is null, so it relies on cardVo having been set by a type 1
                // UpdataInfo.
                awardVo = Util.Instance.PackageCardAward(cardVo.FixedData.CardId, cardVo.CardQuality,cardVo.CardStar.ToString());
            }
            Messenger.Broadcast<AwardVo>(AwardEvent.IN_WINDOW_AWARD_TOOLTIP.ToString(), awardVo);
        }
        else
        {
            Messenger.Broadcast(AwardEvent.OUT_WINDOW_AWARD_TOOLTIP.ToString());
        }
        // The tips sound plays on both press and release.
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
    }

    /// <summary>
    /// 更新奖励信息
    /// </summary>
    /// <param name="obj"></param>
    public byte UpdataInfo(object obj)
    {
        // obj must be a listAddItemCard; any other type makes the cast throw InvalidCastException.
        data = (listAddItemCard)obj;

        //星级
        UpdateStars(data.cardStar);
        // The rune icon is hidden on every update, so a previous entry's rune does not carry over;
        // only the item type 13 path hands it to setMatrixStoneIcon.
        UISprite FuwenIcon= awardItemIcon.transform.Find("Sprite_FuwenIcon").GetComponent<UISprite>();
        FuwenIcon.gameObject.SetActive(false);
        // Type 0 is an item and type 1 a companion; any other type updates only the stars and the
        // rune icon before its value is returned.
        if (data.type == 0) //物品
        {
            cardVo = null;
            itemVo = GlobalData.ItemDataMng.GetItemData(data.cardModelId);
            var item = (ItemData)DATA.GetItemInFileById("item", data.cardModelId);
            // Item type 13 gets its icon from setMatrixStoneIcon; other items take the atlas and
            // sprite name from itemVo.
            if (item.type == 13)
            {
                Civil.CommonItem.CivilCommonItem.setMatrixStoneIcon(data.cardModelId, awardItemIcon, FuwenIcon);
            }
            else
            {
                SpriteProxy.SetSpriteProxy(awardItemIcon, itemVo.atlasType);
                awardItemIcon.spriteName = itemVo.icon.ToString();
            }
            

            //品质框
            awardItemFrame0.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemVo.quality, itemVo.type);

            //名称
            awardItemInfo.text = "[" + Assets.Scripts.utils.GameColorUtils.GetColorByQuality((byte)itemVo.quality) + "]" + itemVo.name + "[-]";

            //数量
            awardItemCount.text = Util.Instance.GetStringColor(data.number.ToString(), ColorType.White);

            //特效
            awardItemEffect.gameObject.SetActive(false);

            itemQuality = itemVo.quality;
        }
        else if (data.type == 1)   //同伴
        {
            itemVo = null;
            cardVo = GlobalData.PlayerVo.GetCardVoByModelId(data.cardModelId);
            #region MailModifyCardReward

            // When the player owns no card with this model id, the same id is looked up in the
            // mail card list; PlayInfo on an object whose name contains "9" clears that list.
            if (cardVo == null)
            {
                cardVo =GlobalData.PlayerVo.GetMailCardVoByGuid(data.cardModelId);
            }            
            #endregion
            // The card's item entry supplies the quality for the name colour and, for shards, the
            // atlas and frame.
            var item = GlobalData.ItemDataMng.GetItemData(cardVo.FixedData.CardItemId);
            
            //品质框
            awardItemFrame0.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6(data.cardQuality);

            //头像
            SpriteProxy.SetSpriteProxy(awardItemIcon, AtlasType.Head);
            awardItemIcon.spriteName = cardVo.FixedData.CardId.ToString();

            //名称
            awardItemInfo.text = "[" + Assets.Scripts.utils.GameColorUtils.GetColorByQuality((byte)item.quality) + "]" + cardVo.FixedData.Name + "[-]";

            //数量
            int num = data.number;

            // A whole companion uses data.cardQuality for its effect, so a cardQuality of 4 gives
            // the purple effect.
            itemQuality = data.cardQuality;

            // When _new is 1, the count becomes convertNum and the icon switches to CardItemId in
            // the item's atlas. The stars are hidden, overriding UpdateStars, and the frame and
            // effect use the item's quality with type 11.
            if (data._new == 1)   //压成碎片了
            {
                num = data.convertNum;
                SpriteProxy.SetSpriteProxy(awardItemIcon, item.atlasType);
                awardItemIcon.spriteName = cardVo.FixedData.CardItemId.ToString();
                transStars.gameObject.SetActive(false);

                //碎片品质框及名称
                awardItemFrame0.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)item.quality, 11);

                itemQuality = item.quality;
            }

            awardItemCount.text = Util.Instance.GetStringColor(num.ToString(), ColorType.White);
        }
        // Returns the entry type so the caller can tell items from companions.
        return data.type;
    }

    /// <summary>
    /// 下抛到指定位置
    /// </summary>
    public void PlayInfo(Vector3 targetVector3, float delay = 0, bool convert = false)
    {
        // NGUI's SetOnFinished replaces earlier callbacks, so replaying a reused control does not
        // stack handlers.
        awardItemTweenPosition.SetOnFinished(delegate ()
        {
            if (itemVo != null)
            {
                // Qualities 1–2 play the low-goods sound with no effect, 3 plays it with blue, 4
                // and 5 play the card sound with purple or orange; any other quality plays nothing
                // and leaves the effect as it was.
                switch (itemQuality)
                {
                    case 1:
                        AudioManager.Play(AudioEnum.Audio_Low_Goods);
                        awardItemEffect.gameObject.SetActive(false);
                        break;
                    case 2:
                        AudioManager.Play(AudioEnum.Audio_Low_Goods);
                        awardItemEffect.gameObject.SetActive(false);
                        break;
                    case 3:
                        AudioManager.Play(AudioEnum.Audio_Low_Goods);
                        awardItemEffect.spriteName = blueEffect;
                        awardItemEffect.gameObject.SetActive(true);
                        break;
                    case 4:
                        AudioManager.Play(AudioEnum.Audio_Set_Card_To_Hole);
                        awardItemEffect.spriteName = purpleEffect;
                        awardItemEffect.gameObject.SetActive(true);
                        break;
                    case 5:
                        AudioManager.Play(AudioEnum.Audio_Set_Card_To_Hole);
                        awardItemEffect.spriteName = orangeEffect;
                        awardItemEffect.gameObject.SetActive(true);
                        break;
                }

            }
            else
            {
                switch (itemQuality)
                {
                    case 1:
                        AudioManager.Play(AudioEnum.Audio_Low_Goods);
                        awardItemEffect.gameObject.SetActive(false);
                        break;
                    case 2:
                        AudioManager.Play(AudioEnum.Audio_Low_Goods);
                        awardItemEffect.gameObject.SetActive(false);
                        break;
                    case 3:
                        AudioManager.Play(AudioEnum.Audio_Low_Goods);
                        awardItemEffect.spriteName = blueEffect;
                        awardItemEffect.gameObject.SetActive(true);
                        break;
                    case 4:
                        AudioManager.Play(AudioEnum.Audio_Set_Card_To_Hole);
                        awardItemEffect.spriteName = purpleEffect;
                        awardItemEffect.gameObject.SetActive(true);
                        break;
                    case 5:
                        AudioManager.Play(AudioEnum.Audio_Set_Card_To_Hole);
                        awardItemEffect.spriteName = orangeEffect;
                        awardItemEffect.gameObject.SetActive(true);
                        break;
                }
            }
            // Types 1 and 2 play the draw sound and broadcast ShakeCardBar with the model id and
            // the convert flag, which is not used anywhere else here.
            if (data.type == 1 || data.type == 2)
            {
                AudioManager.Play(AudioEnum.Audio_Noraml_Pumping_Card);
                Messenger.Broadcast(CardSystemEvent.ShakeCardBar.ToString(), data.cardModelId,convert);
            }
        });

        // Only objects whose name contains "9" (for example "Item9" or "Item19") add a second
        // callback that refreshes the bag view and clears the mail card list.
        if (awardItemTransform.name.Contains("9"))
        {
            awardItemTweenPosition.AddOnFinished(delegate () {
                Messenger.Broadcast(CardSystemEvent.CardBagInitView.ToString());
                GlobalData.PlayerVo.ClearMailCardVoList();
            });
        }

        //下抛到指定位置
        awardItemTweenPosition.ResetToBeginning();
        awardItemTweenPosition.delay = delay;
        awardItemTweenPosition.from = targetVector3;
        awardItemTweenPosition.to = Vector3.zero;
        awardItemTweenPosition.PlayForward();

        //自转
        awardTtemTweenRotation.ResetToBeginning();
        awardTtemTweenRotation.delay = delay;
        awardTtemTweenRotation.to = Vector3.one;
        awardTtemTweenRotation.PlayForward();

        //名字淡入
        awardItemInfo.color = new Color(awardItemInfo.color.r, awardItemInfo.color.g, awardItemInfo.color.b, 0);
        awardItemInfoTweenAlpha.delay = delay + 0.5f;
        awardItemInfoTweenAlpha.PlayForward();

        //放大效果
        awardItemTweenScale.ResetToBeginning();
        awardItemTweenScale.delay = delay;
        awardItemTweenScale.to = Vector3.one;
        awardItemTweenScale.PlayForward();
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        // Parks the item at (0, 120, 0) with x and y scaled to 0.01, so it is nearly invisible
        // until the tweens play.
        awardItemTransform.localPosition = new Vector3(0, 120, 0);
        awardItemTransform.localScale = new Vector3(0.01f, 0.01f, 1);
    }

    /// <summary>
    /// 更新星级
    /// </summary>
    /// <param name="starNum"></param>
    public void UpdateStars(int starNum)
    {
        // 0 hides the row; a positive count shows the first starNum stars (3 shows
        // Sprite0–Sprite2, above 5 shows all five); a negative count leaves the row unchanged.
        if (starNum == 0)
        {
            transStars.gameObject.SetActive(false);
            return;
        }
        if (starNum > 0)
        {
            transStars.gameObject.SetActive(true);
            for (int i = 0, length = arrStar.Length; i < length; i++)
                arrStar[i].gameObject.SetActive(i < starNum);
        }
    }
}
