/*
 * Keeps the row of small recharge gift icons in step with gift messages, and once per
 * initialization opens the full gift panel on the big map. recharge_gift_get replaces the whole
 * list, recharge_gift_add adds or replaces one gift, and recharge_gift_delete removes one. Each
 * path updates dicGift, a dictionary used like a list with keys 0 to Count-1, then rebuilds or
 * destroys RechargeGiftSmallItem children. Update checks global gift and mission state every
 * frame. It queues the panel opening through ActionPriorityList instead of opening the panel
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RechargeGiftSmallPanel : WindowControl {

    public int showGiftId = -1;
    public long showGiftEndTime = -1;

    public override void Initialize()
    {
        smallGift = transform.Find("SmallGift").gameObject;

        Messenger.AddListener<listRechargeGift>("recharge_gift_add", AddItem);
        Messenger.AddListener<listRechargeGift[]>("recharge_gift_get", UpdateUI);
        Messenger.AddListener<int>("recharge_gift_delete", DeleteGift);
        // Keys always run 0..Count-1, and AddItem's index loop relies on that.
        dicGift = new Dictionary<int, listRechargeGift>();

        // 是否可以打开充值礼包界面
        GameCommonValue.CanOpenRechargeGift = true;
    }

    /// <summary>
    /// All five conditions must hold: a pending gift id above zero, the big-map scene, no open
    /// window, no remembered scene window, and the one-shot flag still set.
    /// </summary>
    protected override void Update()
    {
        // 大地图界面显示充值礼包界面（打开充值礼包界面后清零）
        if (GlobalData.RechargeGiftVo.showGiftId > 0 
            && ApplicationGlobal.gameController.sceneDefinition == SceneDefinition.sdBigMap
            && !WindowStack.Instance.IsWindowExist()
            && ApplicationGlobal.gameController.LastSceneWindow == null
            && GameCommonValue.CanOpenRechargeGift) 
        {
            TaskData currTaskData = GlobalData.MissionDataMng.GetMainMission();
            if(GlobalData.MissionDataMng.GCMissionVo == null)
            {
                return;
            }
            listMission listMis = GlobalData.MissionDataMng.GCMissionVo.GetMissionById(currTaskData.id);
            // Continues only while the current main mission is in the accepted state; otherwise
            // the check repeats next frame.
            if (listMis.missionState != Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT)
            {
                return;
            }
            showGiftId = GlobalData.RechargeGiftVo.showGiftId;
            showGiftEndTime = GlobalData.RechargeGiftVo.showGiftEndTime;
            ShowGiftPanel();
            // The flag is cleared right after queuing, so later frames skip this block even before
            // the queued action runs. Initialize sets it again.
            GameCommonValue.CanOpenRechargeGift = false;//只能打开一次
        }
    }

    void ShowGiftPanel()
    {
        if (showGiftId < 0)
        {
            return;
        }
        // Clearing both the local and the global values after opening stops Update's showGiftId >
        // 0 check from matching again.
        Action openPanel = new Action(()=>
        {
            RechargeGiftPanel panel = WindowStack.Instance.OpenWindow(WindowResId.RechargeGiftPanel, null, false) as RechargeGiftPanel;
            panel.SetData(showGiftId, showGiftEndTime);
            showGiftId = -1;
            showGiftEndTime = -1;
            GlobalData.RechargeGiftVo.showGiftId = -1;
            GlobalData.RechargeGiftVo.showGiftEndTime = -1;
        });
        // The action is queued with UIPriority.RechargeGift rather than run here; the panel opens
        // when the list invokes openPanel.
        ActionPriorityList.Add(new ActionPriority(
                UIPriority.RechargeGift,
                openPanel,
                null));
    }

    protected override void OnDestroy()
    {
        Messenger.RemoveListener<listRechargeGift>("recharge_gift_add", AddItem);
        Messenger.RemoveListener<listRechargeGift[]>("recharge_gift_get", UpdateUI);
        Messenger.RemoveListener<int>("recharge_gift_delete", DeleteGift);
    }

    void AddItem(listRechargeGift gift)
    {
        // Example: with dicGift {0:A, 1:B}, adding a newer B replaces key 1, and adding C places
        // it at key 2.
        if (dicGift.Count <= 0)
        {
            dicGift.Add(0, gift);
        }
        else
        {
            bool isExist = false;
            for (int i = 0, iMax = dicGift.Count; i < iMax; i++)
            {
                if (dicGift[i].giftId == gift.giftId)
                {
                    dicGift[i] = gift;
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                dicGift.Add(dicGift.Count, gift);
            }
        }
        // The copy is needed because UpdateUI clears dicGift before rebuilding from the array.
        listRechargeGift[] list = new listRechargeGift[dicGift.Count];
        for (int i = 0, iMax = dicGift.Count; i < iMax; i++)
        {
            list[i] = dicGift[i];
        }
        UpdateUI(list);
    }

    void UpdateUI(listRechargeGift[] list)
    {
        //清空
        dicGift.Clear();
        // Only children that carry RechargeGiftSmallItem with a positive giftId are destroyed. The
        // smallGift template has no such component, so it survives.
        for (int i = 0; i < transform.childCount; i++)
        {
            RechargeGiftSmallItem rechargeGiftSmallItem = transform.GetChild(i).GetComponent<RechargeGiftSmallItem>();
            if (rechargeGiftSmallItem == null)
            {
                continue;
            }
            if (rechargeGiftSmallItem.giftId > 0)
            {
                Destroy(rechargeGiftSmallItem.gameObject);
            }
        }

        //添加
        if (list != null && list.Length > 0)
        {
            for (int i = 0, iMax = list.Length; i < iMax; i++)
            {
                // Rebuilding uses the array index as the key, which keeps the 0..Count-1 layout.
                dicGift.Add(i, list[i]);
                GameObject itemGo = NGUITools.AddChild(gameObject, smallGift);
                itemGo.SetActive(true);
                RechargeGiftSmallItem rechagerGiftSmallItem = itemGo.AddComponent<RechargeGiftSmallItem>();
                rechagerGiftSmallItem.Show(list[i].giftId, list[i].endTime);
            }
        }
        // repositionNow asks the UIGrid to lay out its children again.
        GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Removes the icon and the dicGift entry; the remaining entries are renumbered 0..Count-1.
    /// </summary>
    void DeleteGift(int giftId)
    {
        // Ordering by key keeps the icons in their existing order. For example, {0:A,1:B,2:C}
        // minus B becomes {0:A,1:C}.
        List<listRechargeGift> remain = dicGift.OrderBy(p => p.Key).Select(p => p.Value).Where(g => g.giftId != giftId).ToList();
        dicGift.Clear();
        for (int i = 0; i < remain.Count; i++)
        {
            dicGift.Add(i, remain[i]);
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            RechargeGiftSmallItem rechargeGiftSmallItem = transform.GetChild(i).GetComponent<RechargeGiftSmallItem>();
            if (rechargeGiftSmallItem == null)
            {
                continue;
            }
            // Every child with a matching id is destroyed, including duplicates that share the id.
            if (rechargeGiftSmallItem.giftId == giftId)
            {
                Destroy(rechargeGiftSmallItem.gameObject);
            }
        }
    }

    GameObject smallGift;
    Dictionary<int, listRechargeGift> dicGift;
}
