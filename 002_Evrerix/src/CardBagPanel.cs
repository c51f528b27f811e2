/*
 * A card-draw dialog where the player picks a diamond or gold pool and asks CardModel for a single
 * or ten-card draw, free or paid. The replies arrive as Messenger events: GC_CARD_FREE_DEAL
 * refreshes the free-draw counters and countdowns, and GC_CARD_DEAL fills the award panel. For a
 * single card result, the panel also opens an animated card reveal. Shared fields carry the flow
 * between handlers: index holds the selected pool, byteBuyType the last purchase kind (1–4),
 * cardIndex the progress through a ten-draw result, and boolOpenEffectOver gates taps on the
 * reveal panel. Initialize must run first because it binds every widget field and subscribes the
 * listeners that Dispose later removes. The free-draw timers count down by writing straight into
 * the global PlayerVo once per second.
 */
using System.Collections;
using System.Collections.Generic;
using Config;
using Civil.Data.Card;
using Civil.Const;
using UnityEngine;

public class CardBagPanel : JallavanDialogBase
{
    /// <summary>
    /// Start offset handed to CardBagItem.PlayInfo. Ten-draw slots subtract their own local
    /// position from it, so a slot at (100, 0, 0) gets (-100, 120, 0), a point expressed relative
    /// to that slot.
    /// </summary>
    private Vector3 vector3StarPos = new Vector3(0, 120, 0);
    private UITexture textureDiamond;               // 钻石
    private UITexture textureGold;                  // 金币
    private UIButton buttonGoback;
    private UIButton btnBuyTen;                     // 十连抽
    private UIButton btnBuyOne;                     // 单抽
    private UIButton btnAwardBack;
    private UIButton btnAwardAgain;
    private UISprite freeDimondIcon;                // 钻石免费图标
    private UISprite freeGoldIcon;                  // 金币免费图标
    private UISprite consumeDiamondType;            // 消耗类型
    private UISprite consumeGoldType;       
    private UISprite spriteAwardCost;               // Again按钮消耗类型

    private UILabel labelOwnGold;
    private UILabel labelOwnDiamond;
    private UILabel labelDiamondfree;
    private UILabel labelGoldfree;
    private UILabel consumeDimondhint;             // 消耗钻石标示字段
    private UILabel consumeGoldhint;                // 消耗金币标示字段
    private UILabel LabelDiamondCost;              // 消耗值
    private UILabel labelBtnAwardAgain;
    private UILabel labelAwardCost;
    private UILabel labelConvert;
    private UILabel labelButtonAwardBack;
    private UILabel labelBuyOne;
    private UILabel labelBuyTen;
    private UILabel lblAwardTips;

    private GameObject itemDiamond;
    private GameObject itemGold;
    private GameObject rewardGameobject;            // 礼物物体
    private GameObject prefabAwardItemGo;           // 展示抽出物的prefab
    private GameObject goCardParent;                // 卡片放置的地方
    private GameObject goCardPanel;                 // 卡片panel
    private GameObject goCardOpenEffect;            // 卡片打开特效
    private GameObject goRewardEffect;              // 大背景特效
    private GameObject goCardIdelEffect;            // 卡片空闲状态特效
    private GameObject goCardPanelBG;               // 卡片放置的panelony
    private GameObject tempCardPrefabGo;              // 临时生成的卡片
    private GameObject transAwardParent;            // 展示物品的
    private GameObject transTenAward;
    private GameObject transOneaward;
    private GameObject[] transTenAwardPos;
    private TweenScale tsCardPrefab;                // 弹出卡片的tween
    private TweenRotation tpCardPrefab;
    private CardBagItem entityOneAwardItem;
    private List<Transform> listTransTenAward;
    private List<CardBagItem> listEntityTenAwardItems;
    private CardPrefabInfoManager cardPrefabInfoManager;
    private string goldTip = string.Empty;
    private string diamondTip = string.Empty;
    private string powerTip = string.Empty;
    /// <summary>
    /// Selected pool, 0 for diamond and 1 for gold. OnclikItem sets it and both buy buttons switch
    /// on it; it starts at 0, which matches the diamond highlight applied in Initialize.
    /// </summary>
    int index = 0;
    /// <summary>
    /// Position in arrTempAwardObjs where UpdateTenAward resumes revealing. UpdateAward resets it
    /// to 0 for each new deal.
    /// </summary>
    int cardIndex;          // 抽十个的时候卡池的标志
    /// <summary>
    /// Read only by OnClickAwardAgain. The single-draw test "Count &gt;= 100" and the ten-draw test
    /// "Count &gt; 99" block at the same bag size.
    /// </summary>
    private readonly int MAXCARDBAGCOUNT = 100;                     // 卡池最大显示为100
    /// <summary>
    /// Purchase kind: 1 is diamond single, 2 gold single, 3 diamond ten, 4 gold ten. It is sent to
    /// CG_CARD_DEAL, picks the labels in UpdateAward, is repeated by OnClickAwardAgain and tells
    /// OnClickCardPanel whether to continue a ten-draw.
    /// </summary>
    private byte byteBuyType;                                       // 购买类型
    /// <summary>
    /// Used as the second format argument in the gold free-count text, next to GoldCount.
    /// </summary>
    private readonly int MAXLEFTFREECOUNT = 5;                      // 卡池左侧的最大数
    /// <summary>
    /// Sent with each CG_CARD_DEAL: 1 spends a free draw and 0 is a paid draw.
    /// </summary>
    private byte isFree;                                            // 后台标示是否免费
    /// <summary>
    /// False while a card reveal is animating. The rotation tween's onFinished callback and
    /// OnApplicationFocus(true) set it back to true, and OnClickCardPanel ignores taps until it is
    /// true.
    /// </summary>
    private bool boolOpenEffectOver;                                // 展示卡片的特效
    /// <summary>
    /// The ten-draw result array, kept so that each dismissal of the reveal panel can carry on from
    /// cardIndex.
    /// </summary>
    private object[] arrTempAwardObjs;

    /// <summary>
    /// Looks up every widget by its hierarchy name, builds the reusable reveal card and its tweens,
    /// sets the diamond pool as the initial selection, and wires the click handlers and Messenger
    /// listeners.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();
        this.textureDiamond = this.Find("textureDiamond") as UITexture;
        this.textureGold = this.Find("textureGold") as UITexture;
        this.buttonGoback = this.Find("btnGoback") as UIButton;
        this.btnBuyTen = this.Find("btnBuyTen") as UIButton;
        this.btnBuyOne = this.Find("btnBuyOne") as UIButton;
        this.btnAwardBack = this.Find("btnAwardBack") as UIButton;
        this.btnAwardAgain = this.Find("btnAgain") as UIButton;
        this.freeDimondIcon = this.Find("spriteFreeIcon") as UISprite;
        this.freeGoldIcon = this.Find("spriteGoldfree") as UISprite;
        this.consumeDiamondType = this.Find("spriteConsumeType") as UISprite;
        this.consumeGoldType = this.Find("oneAwardCost") as UISprite;
        this.spriteAwardCost = this.Find("spriteAwardCost") as UISprite;
        this.labelOwnGold = this.Find("lblCurrentGold") as UILabel;
        this.labelOwnDiamond = this.Find("lblCurrentDiamond") as UILabel;
        this.labelDiamondfree = this.Find("lblDiamondFree") as UILabel;
        this.labelGoldfree = this.Find("lblgoldFree") as UILabel;
        this.consumeDimondhint = this.Find("lblCostDiamond") as UILabel;
        this.consumeGoldhint = this.Find("lblCostGold") as UILabel;
        this.LabelDiamondCost = this.Find("lblDiamondNum") as UILabel;
        this.labelBtnAwardAgain = this.Find("lblAgain") as UILabel;
        this.labelAwardCost = this.Find("lblAgainCost") as UILabel;
        this.labelConvert = this.Find("lblConvert") as UILabel;
        this.labelButtonAwardBack = this.Find("lblBack") as UILabel;
        this.labelBuyOne = this.Find("lblBuyOne") as UILabel;
        this.labelBuyTen = this.Find("lblBuyTen") as UILabel;
        this.lblAwardTips = this.Find("labelAwardTips") as UILabel;
        this.itemDiamond  = this.Find("diamondObj") as GameObject;
        this.itemGold = this.Find("goldObj") as GameObject;
        this.rewardGameobject = this.Find("awardObj") as GameObject;
        this.prefabAwardItemGo = this.Find("awardItemPrefab") as GameObject;
        this.goCardParent = this.Find("textrueBgObj") as GameObject;
        this.goCardPanel = this.Find("panelCardObj") as GameObject;
        this.goCardPanelBG = this.Find("spriteOnClickObj") as GameObject;
        this.transAwardParent = this.Find("panelAwardObj") as GameObject;
        this.transTenAward = this.Find("tenAwardObj") as GameObject;
        this.transOneaward = this.Find("oneAwardObj") as GameObject;
        if (listTransTenAward == null)
        {
            listTransTenAward = new List<Transform>();
        }
        // Ten fixed slots, "Pos0" to "Pos9". Slot i in listTransTenAward holds result i, so a
        // ten-draw display holds at most ten results.
        transTenAwardPos = new GameObject[10];
        for (int i = 0; i < transTenAwardPos.Length; i++)
        {
            transTenAwardPos[i] = this.Find("Pos" + i) as GameObject;
            listTransTenAward.Add(transTenAwardPos[i].transform);
        }

        // A single card prefab is instantiated here and reused for every reveal. It starts at
        // scale 0.01, so it stays invisible until the scale tween grows it.
        tempCardPrefabGo = ResourceLoader.Instantiate("Prefabs/Card/CardPrefab", goCardPanel);
        cardPrefabInfoManager = NGUITools.AddMissingComponent<CardPrefabInfoManager>(tempCardPrefabGo);
        cardPrefabInfoManager.transform.localScale = new Vector3(0.01f, 0.01f, 1);
        // Both tweens are disabled so they don't start on their own; UpdateCard replays them. Each
        // waits 0.7 s and then runs for 0.3 s, so a reveal ends about 1.0 s after PlayForward.
        // Over that time the card spins from 720 degrees (two turns) down to 0.
        tpCardPrefab = NGUITools.AddMissingComponent<TweenRotation>(cardPrefabInfoManager.gameObject);
        tpCardPrefab.enabled = false;
        tpCardPrefab.from = new Vector3(0, 0, 720);
        tpCardPrefab.to = Vector3.zero;
        tpCardPrefab.duration = 0.3f;
        tpCardPrefab.delay = 0.7f;
        tsCardPrefab = NGUITools.AddMissingComponent<TweenScale>(cardPrefabInfoManager.gameObject);
        tsCardPrefab.enabled = false;
        tsCardPrefab.from = new Vector3(0.01f, 0.01f, 1);
        tsCardPrefab.to = Vector3.one;
        tsCardPrefab.duration = 0.3f;
        tsCardPrefab.delay = 0.7f;
        goldTip = LS.Str("file_cs_NewCardBagModule_0");
        diamondTip = LS.Str("file_cs_NewCardBagModule_1");
        powerTip = LS.Str("file_cs_NewCardBagModule_2");
        labelButtonAwardBack.text = LS.Str("gang_certain");
        labelBuyOne.text = LS.Str("newcard_extractone");
        labelBuyTen.text = LS.Str("newcard_extractten");
        // The initial look matches index 0: diamond is white and enlarged to 1.1, gold is gray at
        // scale 1, and the diamond cost label is shown while the gold one is hidden.
        this.textureGold.color = Color.gray;
        this.textureDiamond.color = Color.white;
        this.itemGold.transform.localScale = Vector3.one;
        this.itemDiamond.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        this.goCardPanel.gameObject.SetActive(false);
        this.freeDimondIcon.gameObject.SetActive(false);
        this.freeGoldIcon.gameObject.SetActive(false);
        this.LabelDiamondCost.gameObject.SetActive(true);
        this.consumeGoldhint.gameObject.SetActive(false);
        // Both pool textures share OnclikItem, which tells them apart by GameObject name.
        UIEventListener.Get(this.buttonGoback.gameObject).onClick += OnClickGoback;
        UIEventListener.Get(this.btnAwardBack.gameObject).onClick += OnClickAwardBack;
        UIEventListener.Get(this.btnAwardAgain.gameObject).onClick += OnClickAwardAgain;
        UIEventListener.Get(this.btnBuyTen.gameObject).onClick += this.OnClikButtonTen;
        UIEventListener.Get(this.btnBuyOne.gameObject).onClick += OnClickButtonOne;
        UIEventListener.Get(this.textureDiamond.gameObject).onClick += OnclikItem;
        UIEventListener.Get(this.textureGold.gameObject).onClick += OnclikItem;
        UIEventListener.Get(this.goCardPanelBG).onClick += OnClickCardPanel;
        // Each AddListener here has a matching RemoveListener in Dispose with the same event name
        // and delegate. Two different events refresh the currency labels.
        Messenger.AddListener(CardSystemEvent.GC_CARD_FREE_DEAL.ToString(), this.GC_CARD_FREE_DEAL);
        Messenger.AddListener<C2007_GC_CARD_DEAL>(CardSystemEvent.GC_CARD_DEAL.ToString(), this.UpdateAward);
        Messenger.AddListener(CardSystemEvent.UPDATE_CARD.ToString(), this.UpdateCard);
        Messenger.AddListener(CardSystemEvent.ENABLE_BUTTON.ToString(), this.EnableButton);
        Messenger.AddListener(ConquestEvent.UPDATE_GOLD_DIAMOND_POWER.ToString(), UpdateGoldDiamond);
        Messenger.AddListener(CardSystemEvent.CLICK_ON_OPEN_CARD.ToString(), UpdateGoldDiamond);
    }
    /// <summary>
    /// Undoes the subscriptions made in Initialize, so the dialog receives no card events after
    /// disposal.
    /// </summary>
    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(CardSystemEvent.GC_CARD_FREE_DEAL.ToString(), this.GC_CARD_FREE_DEAL);
        Messenger.RemoveListener<C2007_GC_CARD_DEAL>(CardSystemEvent.GC_CARD_DEAL.ToString(), this.UpdateAward);
        Messenger.RemoveListener(CardSystemEvent.UPDATE_CARD.ToString(), this.UpdateCard);
        Messenger.RemoveListener(CardSystemEvent.ENABLE_BUTTON.ToString(), this.EnableButton);
        Messenger.RemoveListener(ConquestEvent.UPDATE_GOLD_DIAMOND_POWER.ToString(), UpdateGoldDiamond);
        Messenger.RemoveListener(CardSystemEvent.CLICK_ON_OPEN_CARD.ToString(), UpdateGoldDiamond);
    }

    private void OnclikItem(GameObject go)
    {
        // The choice relies on the GameObject names "textureDiamond" and "textureGold", as the view names them.
        // Any other name leaves the selection unchanged.
        string battle = go.name;
        switch (battle)
        {
            case "textureDiamond":
                {
                    index = 0;
                    this.textureGold.color = Color.gray;
                    this.textureDiamond.color = Color.white;
                    this.itemDiamond.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
                    this.itemGold.transform.localScale = Vector3.one;
                    // Both cost sprites and the ten-draw hint switch together. The hint shows the
                    // ten-draw price that OnClikButtonTen checks for this pool: 2800 here and
                    // 90000 in the gold case.
                    this.consumeGoldType.spriteName = "icon-diamond";
                    this.consumeDiamondType.spriteName = "icon-diamond";
                    this.consumeDimondhint.text = "2800";
                    this.LabelDiamondCost.gameObject.SetActive(true);
                    this.consumeGoldhint.gameObject.SetActive(false);
                }
                break;

            case "textureGold":
                {
                    index = 1;
                    this.textureGold.color = Color.white;
                    this.textureDiamond.color = Color.gray;
                    this.itemDiamond.transform.localScale = Vector3.one;
                    this.itemGold.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
                    this.consumeGoldType.spriteName = "icon-gold coin";
                    this.consumeDiamondType.spriteName = "icon-gold coin";
                    this.consumeDimondhint.text = "90000";
                    this.LabelDiamondCost.gameObject.SetActive(false);
                    this.consumeGoldhint.gameObject.SetActive(true);
                }
                break;
        }

    }

    /// <summary>
    /// Each time the dialog is shown, it asks the server for the free-draw state. The reply
    /// triggers GC_CARD_FREE_DEAL, which redraws both free-draw columns. The currency labels are
    /// refreshed at once from local data.
    /// </summary>
    protected override void Show()
    {
        base.Show();
        // 发送免费抽卡
        CardModel.Instance.CG_CARD_FREE_DEAL();
        UpdateGoldDiamond();
    }

    private void OnClickGoback(GameObject go)
    {
        Close();
    }
    /// <summary>
    /// 点击单抽
    /// </summary>
    /// <param name="go"></param>
    private void OnClickButtonOne(GameObject go)
    {
        // The purchase goes ahead only when CheckBtnIsClick(0.8f) returns true. The same gate
        // guards the single, ten and repeat buttons.
        if (!SingletonMono<GameBehaviourUtils>.Instance.CheckBtnIsClick(0.8f))
        {
            return;
        }
        switch (index)
        {
            case 0:
                {
                    byteBuyType = 1;
                    // The free draw is checked before the balance, so it works even with a low
                    // balance. With DiamondCount 1, DiamondTime 0 and diamond 50, a free request
                    // is sent. With DiamondCount 0 and diamond 299, the shop prompt opens instead.
                    // Confirming that prompt broadcasts the shop event, and cancelling it does
                    // nothing.
                    if (GlobalData.PlayerVo.DiamondCount > 0 && GlobalData.PlayerVo.DiamondTime <= 0)
                    {
                        isFree = 1;
                        CardModel.Instance.CG_CARD_DEAL(byteBuyType, isFree);
                    }
                    else if (GlobalData.PlayerVo.diamond < 300)
                    {          
                        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(diamondTip,() =>
                        {
                            Messenger.Broadcast(ResourceTipEvent.CLICK_ON_DIAMOND_SHOP.ToString());
                        },() =>
                        {

                        });
                        return;
                    }
                    else
                    {
                        isFree = 0;
                        CardModel.Instance.CG_CARD_DEAL(byteBuyType, isFree);
                    }
                }
                break;
            case 1:
                {
                    byteBuyType = 2;
                    // This is the gold version of the diamond branch. It needs a positive
                    // GoldCount with an elapsed GoldTime to get a free draw; otherwise a paid draw
                    // needs at least 10000 gold.
                    if (GlobalData.PlayerVo.GoldCount > 0 && GlobalData.PlayerVo.GoldTime <= 0)
                    {
                        isFree = 1;
                        CardModel.Instance.CG_CARD_DEAL(byteBuyType, isFree);
                    }
                    else if (GlobalData.PlayerVo.gold < 10000)
                    {
                        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(goldTip,() =>
                        {
                            Messenger.Broadcast(ResourceTipEvent.CLICK_ON_GOLD_SHOP.ToString());
                        },() =>
                        {

                        });
                    }
                    else
                    {
                        isFree = 0;
                        CardModel.Instance.CG_CARD_DEAL(byteBuyType, isFree);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 点击十连抽
    /// </summary>
    /// <param name="go"></param>
    private void OnClikButtonTen(GameObject go)
    {
        // Ten-draws have no free path. The only check is the balance: 2800 diamonds or 90000 gold.
        if (!SingletonMono<GameBehaviourUtils>.Instance.CheckBtnIsClick(0.8f))
        {
            return;
        }
        switch (index)
        {
            // 钻石
            case 0:
                {
                    byteBuyType = 3;
                    if (GlobalData.PlayerVo.diamond < 2800)
                    {
                        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(diamondTip, () =>
                        {
                            Messenger.Broadcast(ResourceTipEvent.CLICK_ON_DIAMOND_SHOP.ToString());
                        }, () =>
                        {

                        });
                        return;
                    }
                    else
                    {
                        isFree = 0;
                        // The literal 3 passed here equals byteBuyType, which is set just above.
                        CardModel.Instance.CG_CARD_DEAL(3, isFree);
                    }
                }
                break;

            // 金币
            case 1:
                {
                    byteBuyType = 4;
                    if (GlobalData.PlayerVo.gold < 90000)
                    {
                        AudioManager.Play(AudioEnum.Audio_Tips_Window);
                        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(goldTip,() =>
                        {
                            Messenger.Broadcast(ResourceTipEvent.CLICK_ON_GOLD_SHOP.ToString());
                        },() =>
                        {

                        });
                    }
                    else
                    {
                        isFree = 0;
                        CardModel.Instance.CG_CARD_DEAL(byteBuyType, 0);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 展示界面的按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickAwardBack(GameObject go)
    {
        transAwardParent.gameObject.SetActive(false);
        CloseRewardEffect();
        ResetAwards();
    }

    /// <summary>
    /// Repeats the last purchase kind, always as a paid draw, even when a free draw is available.
    /// The buttons are hidden before any checks so a second tap can't fire. Every early return
    /// shows them again, either at once or from an alert callback.
    /// </summary>
    private void OnClickAwardAgain(GameObject go)
    {
        if (!SingletonMono<GameBehaviourUtils>.Instance.CheckBtnIsClick(0.8f))
        {
            return;
        }
        DisableButton();
        switch (byteBuyType)
        {
            // 单抽钻石
            case 1:
                // Bag-size guard. With 100 cards the tooltip is shown and the buttons come back;
                // with 99 the check passes.
                if (GlobalData.PlayerVo.GetCardsList().Count >= MAXCARDBAGCOUNT)
                {
                    ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_NewCardBagModule_3"));
                    EnableButton();
                    return;
                }
                if (GlobalData.PlayerVo.diamond < 300)
                {
                    AudioManager.Play(AudioEnum.Audio_Tips_Window);
                    ApplicationGlobal.alert.Alert.ShowTwoButtonWin(diamondTip,() =>
                    {
                        EnableButton();
                        Messenger.Broadcast(ResourceTipEvent.CLICK_ON_DIAMOND_SHOP.ToString());
                    },() =>
                    {
                        EnableButton();
                    });
                    return;
                }
                break;
            // 单抽金币
            case 2:
                if (GlobalData.PlayerVo.GetCardsList().Count >= MAXCARDBAGCOUNT)
                {
                    ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_NewCardBagModule_3"));
                    EnableButton();
                    return;
                }
                if (GlobalData.PlayerVo.gold < 10000)
                {
                    AudioManager.Play(AudioEnum.Audio_Tips_Window);
                    ApplicationGlobal.alert.Alert.ShowTwoButtonWin(goldTip, () =>
                    {
                        EnableButton();
                        Messenger.Broadcast(ResourceTipEvent.CLICK_ON_GOLD_SHOP.ToString());
                    }, () =>
                    {
                        EnableButton();
                    });
                    return;
                }
                break;
            // 十连抽钻石
            case 3:
                // Same limit as the single-draw cases, written as "> 99".
                if (GlobalData.PlayerVo.GetCardsList().Count > MAXCARDBAGCOUNT - 1)
                {
                    AudioManager.Play(AudioEnum.Audio_Warn_Tips);
                    ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_NewCardBagModule_3"));
                    EnableButton();
                    return;
                }
                if (GlobalData.PlayerVo.diamond < 2800)
                {
                    AudioManager.Play(AudioEnum.Audio_Tips_Window);
                    ApplicationGlobal.alert.Alert.ShowTwoButtonWin(diamondTip,() =>
                    {
                        EnableButton();
                        Messenger.Broadcast(ResourceTipEvent.CLICK_ON_DIAMOND_SHOP.ToString());
                    },() =>
                    {
                        EnableButton();
                    });
                    return;
                }
                break;
            // 十连抽金币
            case 4:
                if (GlobalData.PlayerVo.GetCardsList().Count > MAXCARDBAGCOUNT - 1)
                {
                    ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_NewCardBagModule_3"));
                    EnableButton();
                    return;
                }
                if (GlobalData.PlayerVo.gold < 90000)
                {
                    AudioManager.Play(AudioEnum.Audio_Tips_Window);
                    ApplicationGlobal.alert.Alert.ShowTwoButtonWin(goldTip,() =>
                    {
                        EnableButton();
                        Messenger.Broadcast(ResourceTipEvent.CLICK_ON_GOLD_SHOP.ToString());
                    },() =>
                    {
                        EnableButton();
                    });
                    return;
                }
                break;
        }
        // Reached only after every check passes. ResetAwards clears the previous items before the
        // server reply redraws them.
        isFree = 0;
        CardModel.Instance.CG_CARD_DEAL(byteBuyType, isFree);
        ResetAwards();
    }

    /// <summary>
    /// Closes the reveal panel once its animation has finished. For a ten-draw with items still
    /// unrevealed, it first continues UpdateTenAward from cardIndex. The shared card is shrunk back
    /// to 0.01 so the next reveal starts hidden.
    /// </summary>
    private void OnClickCardPanel(GameObject go)
    {
        if (!boolOpenEffectOver)
        {
            return;
        }
        boolOpenEffectOver = false;
        if (byteBuyType == 3 || byteBuyType == 4)
        {
            if (cardIndex < arrTempAwardObjs.Length)
            {
                UpdateTenAward(arrTempAwardObjs);
            }
        }
        cardPrefabInfoManager.transform.localScale = new Vector3(0.01f, 0.01f, 1);
        goCardPanel.gameObject.SetActive(false);
        CloseCardEffect();
        CloseCardIdelEffect();
    }

    #region NET CALL BACK

    /// <summary>
    /// Server reply to CG_CARD_FREE_DEAL. The free-draw columns are redrawn in a coroutine.
    /// </summary>
    private void GC_CARD_FREE_DEAL()
    {
        StartCoroutine(SetCardBgPanel());
    }

    // 更新免费抽卡的信息
    private IEnumerator SetCardBgPanel()
    {
        // Both columns are updated synchronously before the coroutine yields its single frame.
        UpdateLeft();
        UpdateRight();
        yield return null;
    }
    /// <summary>
    /// Redraws the gold free-draw column. There are three states. A free draw is ready when the
    /// timer is at 0 and uses remain. No uses remain when the count is 0, and then no timer runs.
    /// Otherwise the draw is cooling down, and LeftCoolTime is started if it isn't already
    /// repeating.
    /// </summary>
    private void UpdateLeft()
    {
        // 金币 判断时间是否为0
       
        if (GlobalData.PlayerVo.GoldTime <= 0 && GlobalData.PlayerVo.GoldCount > 0)
        {
            this.freeGoldIcon.gameObject.SetActive(true);
        }
        else
        {
            this.freeGoldIcon.gameObject.SetActive(false);
        }

        string physicalPower = "10000";
        string lefttimehint = string.Empty;
        // "10000" is the single gold price. It is replaced by the free text only when a free draw
        // is ready.
        consumeGoldhint.text = physicalPower;
        
        if (GlobalData.PlayerVo.GoldTime <= 0 && GlobalData.PlayerVo.GoldCount > 0)
        {
            // Two arguments fill the localized format: the remaining GoldCount and
            // MAXLEFTFREECOUNT.
            lefttimehint = string.Format(LS.Str("file_cs_NewCardBagModule_7"), GlobalData.PlayerVo.GoldCount, MAXLEFTFREECOUNT);
            consumeGoldhint.text = LS.Str("file_cs_NewCardBagModule_8");
        }
        else if (GlobalData.PlayerVo.GoldCount <= 0)
        {
            lefttimehint = LS.Str("file_cs_NewCardBagModule_10");
        }
        else
        {
            if (!this.IsInvoking("LeftCoolTime"))
            {
                // Ticks once per second after a 1 s delay. The IsInvoking check stops a second
                // schedule from starting when UpdateLeft runs again.
                this.InvokeRepeating("LeftCoolTime", 1.0f, 1.0f);
            }
            lefttimehint = Util.Instance.GetTime((int)GlobalData.PlayerVo.GoldTime) + LS.Str("file_cs_NewCardBagModule_11");
        }
        labelGoldfree.text = lefttimehint;
    }

    /// <summary>
    /// Subtracts 1000 per one-second tick, so GoldTime is counted in milliseconds. From 3000, three
    /// ticks reach 0. The repeat is then cancelled and UpdateLeft redraws the column in its free
    /// state. Because the value is written into the global PlayerVo, the countdown stays in the
    /// shared data.
    /// </summary>
    private void LeftCoolTime()
    {
       GlobalData.PlayerVo.GoldTime -= 1000;
       string labeltext = Util.Instance.GetTime((int)GlobalData.PlayerVo.GoldTime) + LS.Str("file_cs_NewCardBagModule_11");
       labelGoldfree.text = labeltext;
       if (GlobalData.PlayerVo.GoldTime <= 0 || GlobalData.PlayerVo.GoldCount <= 0)
       {
           if (this.IsInvoking("LeftCoolTime"))
           {
               this.CancelInvoke("LeftCoolTime");
           }
           UpdateLeft();
       }
    }

    /// <summary>
    /// The diamond version of UpdateLeft. Here the countdown also runs when no uses remain but
    /// DiamondTime is still positive, and the format gets a fixed denominator of 1.
    /// </summary>
    private void UpdateRight()
    {
        // 钻石
        if (GlobalData.PlayerVo.DiamondTime <= 0 && GlobalData.PlayerVo.DiamondCount > 0)
        {
            this.freeDimondIcon.gameObject.SetActive(true);
        }
        else
        {
            this.freeDimondIcon.gameObject.SetActive(false);
        }

        int times = 1;
        string needDiamond = "300";
        string lefttimehint = string.Empty;
        this.LabelDiamondCost.text = needDiamond;
        if (GlobalData.PlayerVo.DiamondTime <= 0 && GlobalData.PlayerVo.DiamondCount > 0)
        {
            lefttimehint = string.Format(LS.Str("file_cs_NewCardBagModule_7"), GlobalData.PlayerVo.DiamondCount, times);
            LabelDiamondCost.text = LS.Str("file_cs_NewCardBagModule_8");
        }
        else if (GlobalData.PlayerVo.DiamondCount <= 0)
        {
            if (GlobalData.PlayerVo.DiamondTime > 0 && !this.IsInvoking("RightCoolTime"))
            {
                this.InvokeRepeating("RightCoolTime", 1.0f, 1.0f);
            }
            lefttimehint = Util.Instance.GetTime((int)GlobalData.PlayerVo.DiamondTime) + LS.Str("file_cs_NewCardBagModule_11");
        }
        else
        {
            if (!this.IsInvoking("RightCoolTime"))
            {
                this.InvokeRepeating("RightCoolTime", 1.0f, 1.0f);
            }
            lefttimehint = Util.Instance.GetTime((int)GlobalData.PlayerVo.DiamondTime) + LS.Str("file_cs_NewCardBagModule_11");
        }
        labelDiamondfree.text = lefttimehint;
    }

    /// <summary>
    /// Counts down DiamondTime in 1000 ms steps. When the count or the time reaches 0, it stops and
    /// calls UpdateRight to redraw the column.
    /// </summary>
    private void RightCoolTime()
    {
       GlobalData.PlayerVo.DiamondTime -= 1000;
       string labeltext = Util.Instance.GetTime((int)GlobalData.PlayerVo.DiamondTime) + LS.Str("file_cs_NewCardBagModule_11");
       labelDiamondfree.text = labeltext;
       if (GlobalData.PlayerVo.DiamondCount <= 0 || GlobalData.PlayerVo.DiamondTime <= 0)
       {
           if (this.IsInvoking("RightCoolTime"))
           {
               this.CancelInvoke("RightCoolTime");
           }
           UpdateRight();
       }
    }

    // 展示抽卡的物品
    private void UpdateAward(C2007_GC_CARD_DEAL data)
    {
        AudioManager.Play(AudioEnum.Audio_Button_Click);
        cardIndex = 0;  // 刷新索引
        DisableButton();
        int count = data.cardAddList.Length;
        if (byteBuyType == 1)       // 钻石单抽  300
        {
            this.lblAwardTips.text = string.Format(LS.Str("card_buy_ten_tips"), count);
            this.labelBtnAwardAgain.text = LS.Str("file_cs_NewCardBagModule_20");
            this.labelAwardCost.text = "300";
            this.spriteAwardCost.spriteName = "icon-diamond";
        }
        else if (byteBuyType == 2)     // 金币单抽 10000
        {
            this.lblAwardTips.text = string.Format(LS.Str("card_buy_one_tips"), count);
            this.labelBtnAwardAgain.text = LS.Str("file_cs_NewCardBagModule_20");
            this.labelAwardCost.text = "10000";
            this.spriteAwardCost.spriteName = "icon-gold coin";
        }
        else if (byteBuyType == 3)  // 钻石十连抽  2800
        {
            this.lblAwardTips.text = string.Format(LS.Str("card_buy_ten_tips"), count);
            this.labelBtnAwardAgain.text = LS.Str("file_cs_NewCardBagModule_24");
            this.labelAwardCost.text = "2800";
            this.spriteAwardCost.spriteName = "icon-diamond";
        }
        else if (byteBuyType == 4)  // 金币十连  90000
        {
            this.lblAwardTips.text = string.Format(LS.Str("card_buy_one_tips"), count);
            this.labelBtnAwardAgain.text = LS.Str("file_cs_NewCardBagModule_24");
            this.labelAwardCost.text = "90000";
            this.spriteAwardCost.spriteName = "icon-gold coin";
        }
        this.transAwardParent.gameObject.SetActive(true);
        // The reward background effect starts after a 0.1 s wait inside PlayRewardEffect.
        StartCoroutine(PlayRewardEffect());                             // 播放动画
        listAddItemCard[] addCardList = data.cardAddList;
        int addCardListLenth = addCardList.Length;
        if (addCardListLenth > 1)
        {
            UpdateTenAward(addCardList);
        }
        else
        {
            UpdateOneAward(addCardList);
        }
    }

    /// <summary>
    /// Reveals results from cardIndex onward. Each slot's animation is delayed 0.2 s more than the
    /// one before. The loop stops just after the first item whose type is 1 or 2 and moves
    /// cardIndex past it. With types [0, 0, 1, 0], the first call shows items 0–2 with delays 0,
    /// 0.2 and 0.4 s and sets cardIndex to 3. The next call, from OnClickCardPanel, shows item 3
    /// with delay 0. If no item matches, every remaining item is shown and cardIndex keeps its
    /// value.
    /// </summary>
    private void UpdateTenAward(object[] data)
    {
        transOneaward.SetActive(false);
        arrTempAwardObjs = data;
        int length = data.Length;

        if (listEntityTenAwardItems == null)
        {
            listEntityTenAwardItems = new List<CardBagItem>();
        }
        // Slot items are created only once, when Pos0 has no child, and their count equals the
        // length of the first result. Later deals reuse these CardBagItem instances by index.
        if (transTenAwardPos[0].transform.childCount < 1)
        {
            for (int i = 0, count = length; i < count; i++)
            {
                GameObject go = NGUITools.AddChild(this.listTransTenAward[i].gameObject, this.prefabAwardItemGo);
                go.gameObject.SetActive(true);
                go.name = i.ToString();
                go.transform.localScale = new Vector3(0.01f, 0.01f, 1);
                CardBagItem cardBagItem = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<CardBagItem>(go, string.Empty);
                cardBagItem.Initialize();
                listEntityTenAwardItems.Add(cardBagItem);
            }
        }

        for (int i = cardIndex, count = length; i < count; i++)
        {
            listAddItemCard item = (listAddItemCard)data[i];
            listEntityTenAwardItems[i].UpdataInfo(data[i]);
            // For ten-draws, only a _new value of exactly 1 marks the item as converted.
            bool bConvert = item._new == 1;
            listEntityTenAwardItems[i].PlayInfo(vector3StarPos - this.listTransTenAward[i].localPosition, (i - cardIndex) * 0.2f, bConvert);
            if (item.type == 1 || item.type == 2)
            {
                if (cardIndex < length)
                {
                    cardIndex = i + 1;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Shows one result in a single slot that is created on first use. When UpdataInfo returns 1,
    /// meaning a card was drawn, the reveal panel opens through UpdateCard. Here any nonzero _new
    /// marks the card as converted.
    /// </summary>
    private void UpdateOneAward(object[] data)
    {
        transOneaward.SetActive(true);
        if (transOneaward.transform.childCount < 1)
        {
            GameObject go = NGUITools.AddChild(this.transOneaward.gameObject, this.prefabAwardItemGo);
            go.gameObject.SetActive(true);
            go.name = "0";
            entityOneAwardItem = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<CardBagItem>(go, string.Empty);
            entityOneAwardItem.Initialize();
        }

        bool isConvert = false;
        if (entityOneAwardItem.UpdataInfo(data[0]) == 1)                           // 得到卡片
        {
            listAddItemCard item = (listAddItemCard)data[0];
            isConvert = item._new != 0;
            UpdateCard(item.cardModelId, isConvert);
        }
        entityOneAwardItem.PlayInfo(vector3StarPos, 0, isConvert);

        // 清空数据
        GlobalData.PlayerVo.ClearMailCardVoList();

        // Any pending EnableButton is cancelled first, so only one delayed call is scheduled.
        if (IsInvoking("EnableButton"))
        {
            CancelInvoke("EnableButton");
        }
        Invoke("EnableButton", 0.6f);          // 策划需求，使点击后按钮消失
    }

    /// <summary>
    /// Calls Reset on the single item and on every ten-draw item. Items that were never created are
    /// skipped.
    /// </summary>
    private void ResetAwards()
    {
        if (entityOneAwardItem != null)
        {
            entityOneAwardItem.Reset();
        }
        if (listEntityTenAwardItems != null)
        {
            for (int i = 0; i < listEntityTenAwardItems.Count; i++)
            {
                CardBagItem item = listEntityTenAwardItems[i];
                item.Reset();
            }
        }
    }

    /// <summary>
    /// Opens the reveal panel for one card. If the model id isn't found among the owned cards, the
    /// same number is cast to long and used as a mail-card guid. An owned card is copied, with
    /// quality 1 and its base star, so the owned CardVO is left untouched. For a converted card,
    /// quality and star are taken from FixedData just for the render and then put back.
    /// </summary>
    private void UpdateCard(object cardModelId, object convert)
    {
        boolOpenEffectOver = false;
        this.goCardPanel.gameObject.SetActive(true);
        PlayCardEffect();                                           // 播放打开卡片的特效
        CardVO cardvo = GlobalData.PlayerVo.GetCardVoByModelId((int)cardModelId);
        if (cardvo == null)
        {
            cardvo = GlobalData.PlayerVo.GetMailCardVoByGuid((long)(int)cardModelId);
        }
        else
        {
            CardVO tempCardVo = new CardVO();
            tempCardVo.CardModelId = cardvo.CardModelId;
            tempCardVo.ConvertNum = cardvo.ConvertNum;
            tempCardVo.CardQuality = 1;
            tempCardVo.CardStar = (short)cardvo.FixedData.Star;
            tempCardVo.FixedData = cardvo.FixedData;
            tempCardVo.CardAtrributeVo = cardvo.CardAtrributeVo;
            cardvo = tempCardVo;
        }
        byte tempQuality = cardvo.CardQuality;
        short tempStar = cardvo.CardStar;
        if ((bool)convert)                      // 刷星变色
        {
            cardvo.CardQuality = (byte)cardvo.FixedData.QualityLevel;
            cardvo.CardStar = (short)cardvo.FixedData.Star;
        }
        cardPrefabInfoManager.UpdateInfo(cardvo, 1, 1);
        if ((bool)convert)
        {
            cardvo.CardQuality = tempQuality;
            cardvo.CardStar = tempStar;
        }
        this.labelConvert.gameObject.SetActive(false);
        // The scale tween starts first. Both tweens share the same delay and duration, so they end
        // together, and only the rotation tween carries the finish callback.
        tsCardPrefab.ResetToBeginning();
        tsCardPrefab.PlayForward();
        tpCardPrefab.ResetToBeginning();
        // The onFinished list is replaced, not appended to, so callbacks from earlier reveals
        // don't pile up. The callback shows the idle effect and allows the panel to be closed. For
        // a converted card of TYPE_CARD, it also shows the conversion text with ConvertNum.
        tpCardPrefab.onFinished = new List<EventDelegate>(new EventDelegate[] { new EventDelegate(() =>
        {
            PlayCardIdelEffect();
            boolOpenEffectOver = true;
            if ((bool)convert && (CardDataType)cardvo.GetCardType() == CardDataType.TYPE_CARD)
            {
                labelConvert.text = LS.Str("file_cs_NewCardBagModule_27") + cardvo.ConvertNum + LS.Str("file_cs_NewCardBagModule_28");
                labelConvert.gameObject.SetActive(true);
            }
        }) });
        tpCardPrefab.PlayForward();
    }

    /// <summary>
    /// Sets both active state and isEnabled on both result buttons; DisableButton reverses exactly
    /// these four settings.
    /// </summary>
    private void EnableButton()
    {
        this.btnAwardAgain.gameObject.SetActive(true);
        this.btnAwardAgain.isEnabled = true;
        this.btnAwardBack.gameObject.SetActive(true);
        this.btnAwardBack.isEnabled = true;
    }

    private void DisableButton()
    {
        this.btnAwardAgain.isEnabled = false;
        this.btnAwardAgain.gameObject.SetActive(false);
        this.btnAwardBack.isEnabled = false;
        this.btnAwardBack.gameObject.SetActive(false);
    }
    #endregion NET CALL BACK

    #region 特效
    /// <summary>
    /// The effect is built once under the award object, moved up 43 units and kept hidden until
    /// shown. CloseRewardEffect destroys it, so after a close it is built again here.
    /// </summary>
    private IEnumerator PlayRewardEffect()
    {
        yield return new WaitForSeconds(0.1f);
        if (goRewardEffect == null)
        {
            goRewardEffect = ResourceLoader.Instantiate("Effects/YT_pre/Effect_CKjiangli", this.rewardGameobject.gameObject);
            goRewardEffect.transform.localPosition = new Vector3(0, 43f, 0);           // 调整特效偏移
            goRewardEffect.gameObject.SetActive(false);
        }
        goRewardEffect.gameObject.SetActive(true);
    }

    private void CloseRewardEffect()
    {
        if (goRewardEffect != null)
        {
            NGUITools.Destroy(goRewardEffect);
        }
    }

    /// <summary>
    /// Created on first use and afterwards only toggled; CloseCardEffect hides it without
    /// destroying it.
    /// </summary>
    private void PlayCardEffect()
    {
        if (goCardOpenEffect == null)
        {
            goCardOpenEffect = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIKck0", goCardParent);
            goCardOpenEffect.gameObject.SetActive(false);
        }
        goCardOpenEffect.gameObject.SetActive(true);
    }

    private void CloseCardEffect()
    {
        if (goCardOpenEffect != null)
        {
            goCardOpenEffect.gameObject.SetActive(false);
        }
    }

    private void PlayCardIdelEffect()
    {
        if (goCardIdelEffect == null)
        {
            goCardIdelEffect = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIKck01", goCardParent);
            goCardIdelEffect.gameObject.SetActive(false);
        }
        goCardIdelEffect.gameObject.SetActive(true);
    }

    /// <summary>
    /// The close sound plays even when the idle effect was never created.
    /// </summary>
    private void CloseCardIdelEffect()
    {
        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
        if (goCardIdelEffect != null)
        {
            goCardIdelEffect.gameObject.SetActive(false);
        }
    }
    #endregion 特效

    /// <summary>
    /// Copies the global gold and diamond balances into the two labels.
    /// </summary>
    private void UpdateGoldDiamond()
    {
        this.labelOwnGold.text = GlobalData.PlayerVo.gold.ToString();
        this.labelOwnDiamond.text = GlobalData.PlayerVo.diamond.ToString();
    }
    // 卡片抽卡结束标志
    private void OnApplicationFocus(bool state)
    {
        if (state)
        {
            boolOpenEffectOver = true;
        }
    }
}
