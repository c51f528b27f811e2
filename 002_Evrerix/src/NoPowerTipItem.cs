/*
 * One row of the shortage guidance list, shared by the power and level dialogs. SetData chooses
 * the icon, tip, button label and lit or greyed look from a NoPowerVO and stores it in mData.
 * OnClickGo reads mData to route the Go button to a purchase, item use, gang, city, mission or
 * sweep action. Rows with Up == 1 are power rows of types 1–4; any other Up gives a level row of
 * types 1–2. Initialize must run before SetData, since SetData writes to the widgets found there.
 */
using Civil.Data;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class NoPowerTipItem : BaseCustomItem
{
    private NoPowerVO mData;
    private UISprite iconSprite;
    private UILabel lblTip;
    private UIButton btnGo;
    /// <summary>
    /// Both arrays are indexed by type - 1, so power rows need type 1–4 and level rows type 1–2;
    /// any other type throws IndexOutOfRangeException.
    /// </summary>
    private string[] PowerIncoStrs = new string[] { "6004", "6002", "6003", "6001" };
    private string[] LevelIncoStrs = new string[] { "5001", "5002" };


    public override void Initialize()
    {
        iconSprite = transform.Find("Sprite").GetComponent<UISprite>();
        lblTip = transform.Find("Label_Tip").GetComponent<UILabel>();
        btnGo = transform.Find("Button_Go").GetComponent<UIButton>();
        UIEventListener.Get(btnGo.gameObject).onClick = OnClickGo;
    }

    /// <summary>
    /// 不够电池
    /// </summary>
    /// <param name="go"></param>
    private void OnClickGo(GameObject go)
    {
        // Routing mirrors the branches in SetData. Type 2 depends on gang membership, which
        // matches the apply label SetData shows to players without a gang.
        if (mData.Up == 1)
        {
            switch (mData.type)
            {
                case 1:
                    GoToBuyOrder();
                    break;
                case 2:
                    if (GlobalData.GangDataMng.HasGang())
                    {
                        GoToGangView();
                    }
                    else
                    {
                        GoToOpenGangView();
                    }
                    break;
                case 3:
                    GoToNearCity();
                    break;
                case 4:
                    GoToUseOrderItem();
                    break;
            }
        }
        else
        {
            // Level rows: type 1 opens the daily mission panel, and every other type opens the
            // sweep panel.
            if (mData.type == 1)
            {
                GoToUpgradeView();
            }
            else
            {
                GoToSweep();
            }
        }
    }

    public void SetData(NoPowerVO data)
    {
        // A null row is ignored, so the widgets and mData keep their previous values.
        if (data == null)
            return;
        mData = data;
        if (mData.Up == 1)
        {
            iconSprite.spriteName = PowerIncoStrs[data.type - 1];
            // Localization keys are built by appending the type, e.g. type 3 reads
            // "ex_sc_noPowerShow3".
            lblTip.text = LS.Str("ex_sc_noPowerShow" + data.type);
            btnGo.GetComponentInChildren<UILabel>().text =
             (data.type == 2 && !GlobalData.GangDataMng.HasGang()) ? LS.Str("ex_sc_noLevelApply") : LS.Str("ex_sc_noPowerLabel" + data.type);
        }
        else
        {
            iconSprite.spriteName = LevelIncoStrs[data.type - 1];
            lblTip.text = LS.Str("ex_sc_noLevelShow" + data.type);
            btnGo.GetComponentInChildren<UILabel>().text = LS.Str("ex_sc_noLevelBtn" + data.type);
        }
        btnGo.GetComponentInChildren<UISprite>().color = data.isLight ? Color.white : Color.black;
        // Unlit rows get a disabled button, a black icon and grey text. Lit rows are white with
        // green text.
        btnGo.isEnabled = data.isLight;
        iconSprite.color = data.isLight ? Color.white : Color.black;
        lblTip.color = data.isLight ? Color.green : Color.grey;
    }

    //购买行动令
    private void GoToBuyOrder()
    {
        int totalCount = GlobalData.PlayerVo.TotalPurchaseFatigueTime;
        int remaincCount = GlobalData.PlayerVo.RemainingPurchaseFatigueTime;
        // purchaseCount is the 1-based number of the next purchase: the purchases already used
        // plus one.
        int purchaseCount = totalCount - remaincCount + 1;
        // 60 diamonds per tier of three purchases, capped at 500. For purchaseCount 1: floor(1/3 +
        // 1) = 1, giving 60. For 3: floor(2) = 2, giving 120. For 24: floor(9) = 9, giving 540,
        // which is capped to 500.
        int cost = Mathf.Min(Mathf.FloorToInt(purchaseCount / 3f + 1f) * 60, 500);
        string buyDescrip = string.Format(LS.Str("strength_buy_hint"), cost);
        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(buyDescrip, () => 
        {
            // Diamonds are checked when the player confirms, not when the dialog opens. If the
            // player has too few, the shop is offered (or a tooltip appears when recharge is off)
            // and no buy request is sent.
            if (GlobalData.PlayerVo.diamond < cost)
            {
                AudioManager.Play(AudioEnum.Audio_Tips_Window);
                ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("strength_buy_not_diamond"), () => {
                    if (!GameCommonValue.OpenRecharge)
                    {
                        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                    }
                    else
                    {
                        AudioManager.Play(AudioEnum.Audio_First_Window);
                        WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);
                    }
                });
                return;
            }
            // The request is sent first and the buy event is broadcast afterwards.
            PlayerModel.Instance.CG_BUY_RATIONS();
            Messenger.Broadcast(PlayerInformationEvent.BUY_STRENGTH.ToString());
        });
    }

    /// <summary>
    /// 使用行动令
    /// </summary>
    private void GoToUseOrderItem()
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        // Looks at three consecutive item model ids starting at 100015 and keeps only those the
        // player holds.
        for (int i = 0; i < 3; i++)
        {
            int itemNum = GlobalData.ItemDataMng.GetItemNumByModelId(100015 + i);
            if (itemNum > 0)
            {
                dic.Add(100015 + i, itemNum);
            }
        }
        // Uses each held stack in full: one CG_USE per model id, with its whole count.
        foreach (var kvp in dic)
        {
            ItemVo itemVo = GlobalData.ItemDataMng.getItemByModelId(kvp.Key);
            BagDataModel.Instance.CG_USE(itemVo.itemId, kvp.Value);
        }
    }

    private void GoToGangView()
    {
        // The cast result is used without a null check, so the opened window must be a GangPanel.
        var panel = WindowStack.Instance.OpenWindow(WindowResId.GangPanel) as GangPanel;
        panel.SetRequestOpenMember();
    }

    private void GoToOpenGangView()
    {
        WindowStack.Instance.OpenWindow(WindowResId.GangPanel);
    }

    private void GoToNearCity()
    {
        Messenger.Broadcast(CitySystemModuleEvent.WINDOW_OPEN_NEARPOWER_CITYPANEL.ToString());
    }

    private void GoToUpgradeView()
    {
        AudioManager.Play(AudioEnum.Audio_First_Window);
        WindowStack.Instance.OpenWindow(WindowResId.DailyMissionPanel);
    }

    /// <summary>
    /// 扫荡
    /// </summary>
    private void GoToSweep()
    {
        // The current city id must be a key in CityDictionary, or the indexer throws
        // KeyNotFoundException.
        int currentCity = GlobalData.CitySystemVo.CurrentCity;
        var panel = WindowStack.Instance.OpenWindow(WindowResId.CitySweepPanel) as CitySweepPanel;
        panel.Show(GlobalData.CitySystemVo.CityDictionary[currentCity]);
    }
}
