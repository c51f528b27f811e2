/*
 * Runs the VIP shop window. Enabling it asks the server for shop data, and the message listeners
 * registered in Initialize redraw the window when replies arrive. ShowShopInfo rebuilds the grid
 * of VipShopItemControl cells from GlobalData.VipShopManager, while UpdateShopBuy refreshes the
 * existing cells in place after a purchase. A cell tap comes back here as VIP_SHOP_BUY_PANEL;
 * ShowBuyPanel stores the entry index and consume id, then opens the buy dialog, whose confirm
 * callback BuyItemCallBack checks gold and diamonds before sending the buy request. The refresh
 * and resident buttons follow the same pattern: confirm, check diamonds, then either send the
 * request or offer top-up.
 */
using System.Collections.Generic;
using System.Collections;

using Assets.Scripts.Common.Flow;
using Assets.Scripts.Event;
using Assets.Scripts.Model.ChatModel;
using Assets.Scripts.UI.Tooltip;
using com.game;
using com.game.consts;
using com.game.manager;
using com.game.Public.Message;
using com.u3d.bases.loader;
using com.u3d.bases.debug;
using com.game.Public.Confirm;
using com.game.module.Chat;
using com.u3d.bases.consts;
using com.game.sound;
using com.game.module.test;
using com.game.data;
using Common.Base;
using DataTable;
using Assets.Scripts.UI.Tips;
using MogoEngine.Events;
using Assets.Scripts.Common.DataUtils;
using com.game.locale;
using UnityEngine;

public class VipShopPanel : JallavanDialogBase
{
    #region Unity Function

    /// <summary>
    /// Every time the window is enabled it requests shop info again, and the listeners added in
    /// Initialize then rebuild the list.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        VipShopModel.Instance.CG_VIP_SHOP_INFO();
    }

    /// <summary>
    /// Looks up every widget by name once. The item prefab is hidden because it only serves as the
    /// template cloned by UpdateShopList. The resident button stays hidden until UpadteShopState
    /// sees that resident is not 1.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();

        textureStorer = Find("Texture_Storer") as GameObject;

        buttonClose = Find("Button_Close") as UIButton;

        spriteTalk = Find("Sprite_Talk") as UISprite;
        labelTalk = Find("Label_Talk") as UILabel;

        buttonRefresh = Find("Button_Refresh") as UIButton;
        buttonResident = Find("Button_Resident") as UIButton;

        itemGrid = Find("ScrollViewContent") as UIGrid;
        itemPrefab = Find("SpriteItem") as GameObject;
        container = Find("Container") as GameObject;
        maskObj = Find("Mask") as GameObject;

        leftRefreshTimeLbl = Find("lblRefreshTimes") as UILabel;

        (Find("Label") as UILabel).text = LS.Str("common_refresh");
        (Find("Label_Title") as UILabel).text = LS.Str("vipshop_relic_title");
        (Find("Label_resident") as UILabel).text = LS.Str("vipshop_relic_resident");
        (Find("Label_Refresh") as UILabel).text = LS.Str("vipshop_relic_refresh_times");
        itemPrefab.SetActive(false);

        buttonResident.gameObject.SetActive(false);

        UIEventListener.Get(buttonClose.gameObject).onClick += OnButtonClose;
        UIEventListener.Get(buttonRefresh.gameObject).onClick += OnButtonRefresh;
        UIEventListener.Get(buttonResident.gameObject).onClick += OnButtonResident;
        UIEventListener.Get(textureStorer.gameObject).onClick += OnPersonTalk;

        // Refresh, resident, left-time and resident-failure replies all trigger a full rebuild,
        // while a purchase reply only updates the existing cells. Each listener added here is
        // removed in Dispose with the same event name and method.
        Messenger.AddListener(VipShopEvent.VIP_SHOP_BUY_REFERSH.ToString(), ShowShopInfo);
        Messenger.AddListener(VipShopEvent.VIP_SHOP_BUY_BUY.ToString(), UpdateShopBuy);
        Messenger.AddListener(VipShopEvent.VIP_SHOP_BUY_RESIDENT.ToString(), ShowShopInfo);
        Messenger.AddListener(VipShopEvent.VIP_SHOP_BUY_LEFTTIME.ToString(), ShowShopInfo);
        Messenger.AddListener(VipShopEvent.VIP_SHOP_BUY_RESIDENT_FAILURE.ToString(), ShowShopInfo);
        Messenger.AddListener(VipShopEvent.VIP_SHOP_BUY_PANEL.ToString(), new Callback1(ShowBuyPanel));
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(VipShopEvent.VIP_SHOP_BUY_REFERSH.ToString(), ShowShopInfo);
        Messenger.RemoveListener(VipShopEvent.VIP_SHOP_BUY_BUY.ToString(), UpdateShopBuy);
        Messenger.RemoveListener(VipShopEvent.VIP_SHOP_BUY_RESIDENT.ToString(), ShowShopInfo);
        Messenger.RemoveListener(VipShopEvent.VIP_SHOP_BUY_LEFTTIME.ToString(), ShowShopInfo);
        Messenger.RemoveListener(VipShopEvent.VIP_SHOP_BUY_RESIDENT_FAILURE.ToString(),ShowShopInfo);
        Messenger.RemoveListener(VipShopEvent.VIP_SHOP_BUY_PANEL.ToString(), new Callback1(ShowBuyPanel));
    }

    private void OnButtonClose(GameObject go)
    {
        base.Close();
    }

    /// <summary>
    /// Picks the refresh price by the refresh count about to be used. With refreshTime 3 it reads
    /// entry 4; from 20 upward it always reads entry 20, so that entry must exist. A missing entry
    /// below 20, or an unknown consume id, abandons the refresh without any message.
    /// </summary>
    private void OnButtonRefresh(GameObject obj)
    {
        byte refreshTimes = GlobalData.VipShopManager.refreshTime;
        Dictionary<int, VipShopRefersh> refershShopDic = GlobalData.VipShopManager.VipShopRefershDic;
        VipShopRefersh data;
        if (refreshTimes >= 20)
        {
            data = refershShopDic[20];
        }
        else
        {
            if (!refershShopDic.ContainsKey(refreshTimes + 1))
            {
                return;
            }
            data = refershShopDic[refreshTimes + 1];
        }
        ConsumeStruct consumeData = GlobalData.ConsumeDataMng.GetConsumeById(data.consume_id);
        if (consumeData == null)
        {
            return;
        }

        // The prompt shows the diamond cost. Confirming does nothing unless both the consume id
        // and the diamond cost are above zero. It sends the refresh request when the player has
        // enough diamonds, and otherwise offers the recharge shop if recharge is open.
        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(string.Format(LS.Str("vipshop_relic_refresh_goods_hint"), consumeData.consume_diamond), () =>
        {
            if (data.consume_id > 0 && consumeData.consume_diamond > 0)
            {
                int diamond = GlobalData.PlayerVo.diamond;
                if (diamond >= consumeData.consume_diamond)
                {
                    VipShopModel.Instance.CG_VIP_SHOP_REFRESH();
                }
                else
                {
                    ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("file_cs_StoreModule_0"),
                        () =>
                        {
                            if (!GameCommonValue.OpenRecharge)
                            {
                                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                            }
                            else
                            {
                                AudioManager.Play(AudioEnum.Audio_First_Window);
                                WindowStack.Instance.OpenWindow(WindowResId.ShopPanel, this, true);
                            }
                        });
                }
            }
        });
    }

    /// <summary>
    /// The resident price comes from the fixed consume id buttonConsumeId, and only its diamond
    /// cost is checked against the player's balance.
    /// </summary>
    private void OnButtonResident(GameObject obj)
    {
        ConsumeStruct consumeData = GlobalData.ConsumeDataMng.GetConsumeById(buttonConsumeId);
        if (consumeData == null)
        {
            return;
        }
        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(string.Format(LS.Str("vipshop_relic_consume_diamond"), consumeData.consume_diamond), () =>
        {
            int diamond = GlobalData.PlayerVo.diamond;
            if (diamond >= consumeData.consume_diamond)
            {
                VipShopModel.Instance.CG_VIP_SHOP_RESIDENT();
            }
            else
            {
                ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("file_cs_StoreModule_0"),
                    () =>
                    {
                        if (!GameCommonValue.OpenRecharge)
                        {
                            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                        }
                        else
                        {
                            AudioManager.Play(AudioEnum.Audio_First_Window);
                            WindowStack.Instance.OpenWindow(WindowResId.ShopPanel, this, true);
                        }
                    });
            }
        });
    }

    /// <summary>
    /// StartCoroutine cannot run on an inactive object, so replies that arrive while the window is
    /// hidden are dropped. The next OnEnable requests fresh data anyway.
    /// </summary>
    private void ShowShopInfo()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        StartCoroutine(UpdateShopList());
    }

    /// <summary>
    /// The refresh button is set twice, first by IsBuy and then by leftRefreshTime, so its final
    /// state depends only on leftRefreshTime; IsBuy still controls the mask. For example, IsBuy 1
    /// with leftRefreshTime 0 hides the mask but disables refresh.
    /// </summary>
    private void UpadteShopState()
    {
        byte state = GlobalData.VipShopManager.IsBuy;
        byte resident = GlobalData.VipShopManager.resident;
        int leftRefreshTime = GlobalData.VipShopManager.leftRefreshTime;

        leftRefreshTimeLbl.text = string.Format(LS.Str("shop_refresh_times"), leftRefreshTime);
        if (state == 1)
        {
            maskObj.SetActive(false);
            buttonRefresh.SetState(UIButtonColor.State.Normal, true);
            buttonRefresh.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            maskObj.SetActive(true);
            buttonRefresh.SetState(UIButtonColor.State.Disabled, true);
            buttonRefresh.GetComponent<BoxCollider>().enabled = false;
        }
        if (resident == 1)
        {
            buttonResident.gameObject.SetActive(false);
        }
        else
        {
            buttonResident.gameObject.SetActive(true);
        }
        if (leftRefreshTime > 0)
        {
            buttonRefresh.SetState(UIButtonColor.State.Normal, true);
            buttonRefresh.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            buttonRefresh.SetState(UIButtonColor.State.Disabled, true);
            buttonRefresh.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// All the work happens before the single yield, so the rebuild finishes inside the
    /// StartCoroutine call.
    /// </summary>
    IEnumerator UpdateShopList()
    {      
        UpadteShopState();
        if (shopList == null)
        {
            shopList = new Dictionary<int, VipShopItemControl>();
            listShopItem = new List<GameObject>();
        }
        else
        {         
            // Old cells are detached and destroyed immediately rather than at frame end, so
            // Reposition below lays out only the new cells.
            for (int i = 0, n = listShopItem.Count; i < n; ++i)
            {
                var tmgo = listShopItem[i];
                tmgo.transform.parent = null;
                DestroyImmediate(tmgo);
            }
            shopList.Clear();
            listShopItem.Clear();
        }
        Dictionary<int, VipShopItem> ListDic = GlobalData.VipShopManager.VipShopItemDic;
        // Reads ListDic[i] for i from 0 to Count - 1, so the dictionary keys must be exactly 0 to
        // Count - 1; a gap raises KeyNotFoundException. shopList reuses the same keys, and
        // UpdateShopBuy relies on that.
        for (int i = 0, n = ListDic.Count; i < n; ++i)
        {
            GameObject item_go = null;
            item_go = NGUITools.AddChild(itemGrid.gameObject, itemPrefab);
            item_go.SetActive(true);
            VipShopItemControl ItemVo = NGUITools.AddMissingComponent<VipShopItemControl>(item_go);
            // The Container object is shown only when there are more than six entries.
            container.SetActive((ListDic.Count > 6));
            ItemVo.UpdateItemData(ListDic[i]);
            shopList.Add(i, ItemVo);
            listShopItem.Add(item_go);
        }
        itemGrid.Reposition();
        yield return null;
    }

    /// <summary>
    /// Both branches show the speech bubble and differ only in the text, which is chosen by IsBuy.
    /// HideTalk clears it three seconds later.
    /// </summary>
    private void OnPersonTalk(GameObject go)
    {
        byte state = GlobalData.VipShopManager.IsBuy;
        if (state == 1)
        {
            spriteTalk.gameObject.SetActive(true);
            labelTalk.text = LS.Str("vipshop_relic_hint_1");
        }
        else
        {
            spriteTalk.gameObject.SetActive(true);
            labelTalk.text = LS.Str("vipshop_relic_hint_2");
        }
        StartCoroutine(HideTalk());
    }

    IEnumerator HideTalk()
    {
        yield return new WaitForSeconds(3);
        spriteTalk.gameObject.SetActive(false);
        labelTalk.text = string.Empty;
    }

    private void UpdateShopBuy()
    {
        // Updates the cells in place instead of recreating them. Each key in shopList must still
        // exist in VipShopItemDic, or the lookup throws. UpdateShopList must have run first, since
        // shopList is null until then.
        Dictionary<int, VipShopItemControl>.Enumerator enumerator = shopList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            Dictionary<int, VipShopItem> tempDic = GlobalData.VipShopManager.VipShopItemDic;
            VipShopItemControl ItemVo = enumerator.Current.Value;
            ItemVo.UpdateItemData(tempDic[enumerator.Current.Key]);
        }
    }

    /// <summary>
    /// The arguments arrive in the order VipShopItemControl broadcasts them: entry index, item
    /// model id, consume id. The index and consume id are saved because BuyItemCallBack runs later,
    /// when the dialog is confirmed, and reads them from these fields.
    /// </summary>
    private void ShowBuyPanel(object index, object itemmodelId, object modelId)
    {
        itemIndex = (int)index;
        consumeId = (int)modelId;
       BuyItemPanel panel = (BuyItemPanel)WindowStack.Instance.OpenWindow(WindowResId.BuyItemPanel, this,false);
        if (panel == null)
            return;
       panel.UpdateInfo((int)itemmodelId, 0, BuyItemCallBack);
    }

    private void BuyItemCallBack()
    {
        bool isEnough = false;
        ConsumeStruct consumeData = GlobalData.ConsumeDataMng.GetConsumeById(consumeId);
        if (consumeData == null)
        {
            return;
        }
        // Gold and diamond are checked one after the other. A price with both set is bought once,
        // only when both can be afforded. Too little gold opens gold exchange, and too few diamonds
        // offers top-up.
        if (consumeData.consume_gold > 0)
        {
            int gold = GlobalData.PlayerVo.gold;
            isEnough = gold >= consumeData.consume_gold;
            if (isEnough && consumeData.consume_diamond <= 0)
            {
                VipShopModel.Instance.CG_VIP_SHOP_BUY(itemIndex);
            }
            else if (!isEnough)
            {
               WindowStack.Instance.OpenWindow(WindowResId.GoldenTouchPanel, this,true);
               return;
            }
        }
        if (consumeData.consume_diamond > 0)
        {
            int diamond = GlobalData.PlayerVo.diamond;
            isEnough = diamond >= consumeData.consume_diamond;
            if (isEnough)
            {
                VipShopModel.Instance.CG_VIP_SHOP_BUY(itemIndex);
            }
            else
            {
                ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("file_cs_StoreModule_0"),
                    () =>
                    {
                        if (!GameCommonValue.OpenRecharge)
                        {
                            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                        }
                        else
                        {
                            AudioManager.Play(AudioEnum.Audio_First_Window);
                            WindowStack.Instance.OpenWindow(WindowResId.ShopPanel, this, true);
                        }
                    });
            }
        }
    }

    #endregion

    /// <summary>
    /// Consume id that prices the resident button.
    /// </summary>
    private const int buttonConsumeId = 87001;

    private GameObject maskObj;
    private GameObject textureStorer;
    private GameObject itemPrefab;
    private GameObject container;

    private UIButton buttonClose;
    private UIButton buttonRefresh;
    private UIButton buttonResident;

    private UISprite spriteTalk;
    private UILabel labelTalk;
    private UILabel leftRefreshTimeLbl;

    private UIGrid itemGrid;

    /// <summary>
    /// Set by ShowBuyPanel and read by BuyItemCallBack; only the values from the most recently
    /// opened dialog are kept.
    /// </summary>
    private int itemIndex;
    private int consumeId;

    private List<GameObject> listShopItem;
    Dictionary<int, VipShopItemControl> shopList;
}
