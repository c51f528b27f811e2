/*
 * Drives the zone-and-fort screen: zone items sit in a horizontal row, and opening a zone moves it
 * to the view's center, pushes later zones right and hangs the shared three-flag container under
 * it to show that zone's forts. Zone clicks, flag clicks, data refreshes, rewards and sweep
 * results arrive as Messenger events registered in Initialize and removed in Dispose. CruciataVO
 * is shared state: this class writes currentZoneId and selectFortId, and SetPanel clears isCheck
 * so CruciataScrollView snaps to the stored zone position on its next move. Flags slide in and out
 * through the flag_moving_* broadcasts that FlagItemMoving handles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Civil.Data.Cruciata;
using Logic;
using UnityEngine;
using Object = UnityEngine.Object;

public class CruciataPanel : JallavanDialogBase
{
    /// <summary>
    /// Horizontal spacing between neighboring zone items; OnCreateItem places the zone at list
    /// position i at 260*i.
    /// </summary>
    private const float ITEM_Y = 260f;
    /// <summary>
    /// Extra offset for zones after an open zone, so the next zone sits 1080 past the open one
    /// instead of 260.
    /// </summary>
    private const float ITEM_W = 1080f;

    /// <summary>
    /// Keyed by zone id; lookups use the indexer, which throws on a missing key, so every zone id
    /// seen later must have been created in OnCreateItem.
    /// </summary>
    private Dictionary<int, ZoneItem> itemDic = new Dictionary<int, ZoneItem>();
    /// <summary>
    /// ContainerFlag_Item1..3 in order; OnUpdateFlag maps the i-th fort of a zone to flags[i].
    /// </summary>
    private List<Flag> flags = new List<Flag>();
    private string[] tipStr;
    private GameObject backBtn;
    private GameObject itemParentGo;
    private UIScrollView scrollView;
    private UILabel labelTip;
    private TweenPosition tweenPosition;
    private Transform zonePanel;
    private GameObject itemGo;
    private GameObject flagContainer;

    private float buttonOnClickTimeTime;
    /// <summary>
    /// Fort id of the selected flag; 0 lets OnUpdateFlag pick a default.
    /// </summary>
    private int selectId = 0;
    /// <summary>
    /// Zone currently open; MovingZone closes it before opening a different one.
    /// </summary>
    private int selectZoneId = 0;
    private int tempId = 0;
    private Logger logger;
    private CruciataVO cruciataVo;
    private Vector3[] flag_pos = new Vector3[] { new Vector3(-235, 0, 0), new Vector3(38, 0, 0), new Vector3(314, 0, 0) };
    /// <summary>
    /// Local x of the three flag slots; FlagItemMoving holds the same values.
    /// </summary>
    private float[] Pos_x = new float[] { -235, 38, 314 };
    private int index = 0;

    /// <summary>
    /// Zone items are built before the Messenger handlers that index itemDic are registered.
    /// FlagItemMoving later parses the trailing digit of the ContainerFlag_Item names, so they must
    /// keep that form.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();
        cruciataVo = GlobalData.CruciataVO;
        logger = LoggerFactory.GetInstance().GetLogger(typeof(CruciataPanel));
        tipStr = new string[] { LS.Str("file_cs_CruciataModule_0"), LS.Str("file_cs_CruciataModule_1"), LS.Str("file_cs_CruciataModule_2") };
        backBtn = Find("Button_Back") as GameObject;
        itemParentGo = Find("Zone_table") as GameObject;
        scrollView = Find("Zone_Panel") as UIScrollView;
        labelTip = Find("Buttom_Label") as UILabel;
        tweenPosition = labelTip.transform.GetComponent<TweenPosition>();
        zonePanel = scrollView.transform;
        itemGo = Find("Zone_item") as GameObject;
        for (int i = 1; i <= 3; i++)
        {
            GameObject obj = Find("ContainerFlag_Item" + i) as GameObject;
            Flag flag = obj.AddComponent<Flag>();
            obj.AddComponent<FlagItemMoving>();
            flags.Add(flag);
        }
        OnCreateItem();
        flagContainer = Find("ContainerFlag") as GameObject;
        (Find("Label_Title") as UILabel).text = LS.Str("cruciata_label");
        UIEventListener.Get(backBtn).onClick += OnBackBtnClick;
        Messenger.AddListener(CruciataEvent.CruciataUpdated.ToString(), OnUpdateCruciata);
        Messenger.AddListener<int>(CruciataEvent.FlagClicked.ToString(), OnFlagClicked);
        Messenger.AddListener<int>(CruciataEvent.SweepResult.ToString(), OnSweepResult);
        Messenger.AddListener(CruciataEvent.RewardSuccess.ToString(), onRewardSuccess);
        Messenger.AddListener<int>(CruciataEvent.ZoneClick.ToString(), onZoneClick);
    }

    /// <summary>
    /// Only asks CruciataModel for system info; the layout is rebuilt in OnUpdateCruciata.
    /// </summary>
    public void ShowPanel()
    {
        CruciataModel.Instance.CG_SYSTEM_INFO();
    }

    /// <summary>
    /// Opens on the zone holding fort Pos; if no zone holds it, currentZoneId keeps its old value.
    /// selectId is set after OnEnterCruciata, so any default picked there is replaced by Pos.
    /// </summary>
    public void SetPanel(int Pos)
    {
        // Makes the scroll view snap to the stored zone position on its next MoveRelative call.
        GlobalData.CruciataVO.isCheck = false;
        ZoneData zond = cruciataVo.GetZoneByFortId(Pos);

        if (zond != null)
        {
            cruciataVo.currentZoneId = zond.id;

        }
        OnEnterCruciata();
        selectId = Pos;
        cruciataVo.selectFortId = Pos;
    }

    private void OnUpdateCruciata()
    {
        logger.Debug("CruciataModule  OnUpdateCruciata-----------");
        List<ZoneData> zoneList = cruciataVo.GetZones();
        for (int i = 0, count = zoneList.Count; i < count; i++)
        {
            ZoneData data = zoneList[i];
            if (data == null) continue;
            itemDic[data.id].SetItemData(data);
        }
        OnEnterCruciata();
    }

    /** 生成item **/
    private void OnCreateItem()
    {
        List<ZoneData> zoneList = cruciataVo.GetZones();
        for (int i = 0, count = zoneList.Count; i < count; i++)
        {
            ZoneData data = zoneList[i];
            if (data == null) continue;
            GameObject go = Object.Instantiate(itemGo) as GameObject;
            go.name = "Item" + data.id;
            go.transform.parent = itemParentGo.transform;
            go.transform.localPosition = new Vector3(ITEM_Y * i, 0, 0);
            go.transform.localScale = Vector3.one;
            go.SetActive(true);

            ZoneItem item = go.AddComponent<ZoneItem>();
            item.SetItemData(data);

            // Add throws on a duplicate id, so zone ids must be unique.
            itemDic.Add(data.id, item);
            GlobalData.CruciataVO.SetZonePostion(data.id, go.transform.localPosition);
        }
    }


    /// <summary>
    /// True when the clicked zone is among the last five: with 10 zones and tempId at position 6,
    /// 10-6=4&lt;=5. If tempId is not found the position stays 0.
    /// </summary>
    bool OnCheckIsLastZone()
    {
        bool isLast = false;
        List<ZoneData> zoneList = cruciataVo.GetZones();
        int indexDex = 0;
        for (int i = 0, count = zoneList.Count; i < count; i++)
        {
            ZoneData data = zoneList[i];
            if (data != null && data.id == tempId)
            {
                indexDex = i;
            }
        }

        if ((zoneList.Count - indexDex) <= 5)
        {
            isLast = true;
        }

        return isLast;
    }

    private void onRewardSuccess()
    {
        foreach (var pair in itemDic)
        {
            if (pair.Value.Id == cruciataVo.RewardId)
            {
                pair.Value.UpdateRewardState();
            }
        }
    }

    /// <summary>
    /// Clearing selectId makes OnUpdateFlag choose a default fort for the zone about to open.
    /// </summary>
    private void onZoneClick(int zoneId)
    {
        selectId = 0; tempId = zoneId;
        StartCoroutine(MovingZone(zoneId));
    }


    /// <summary>
    /// Waits one frame, then closes any other open zone: its flags fold, the row compacts around
    /// the clicked zone after 0.1 s, and 0.5 s more lets those tweens end. The clicked zone then
    /// toggles. Closing it waits 0.5 s so zoneMovingR finishes before zoneMovingR2 reads positions.
    /// Opening it fills the flags and moves the flag container under it.
    /// </summary>
    IEnumerator MovingZone(int zoneId)
    {
        yield return 0;
        if (selectZoneId != 0 && selectZoneId != zoneId)
        {
            ZoneItem item = itemDic[selectZoneId];
            item.IsOpen = false;
            Messenger.Broadcast("flag_moving_L");
            yield return new WaitForSeconds(0.1f);
            zoneMovingR(zoneId, false);
            yield return new WaitForSeconds(0.5f);

        }
        selectZoneId = zoneId;
        cruciataVo.currentZoneId = zoneId;

        var itemDicEt = itemDic.GetEnumerator();
        while (itemDicEt.MoveNext())
        {
            ZoneItem item = itemDicEt.Current.Value;
            if (zoneId == item.Id)
            {
                if (item.IsOpen)
                {
                    Messenger.Broadcast("flag_moving_L");
                    item.IsOpen = false;
                    zoneMovingR(zoneId, false);
                    yield return new WaitForSeconds(0.5f);

                    if (OnCheckIsLastZone())
                    {
                        zoneMovingR2(zoneId);
                    }
                }
                else
                {
                    item.IsOpen = true;
                    OnUpdateFlag(zoneId);
                    zoneMovingR(zoneId, true);
                    flagContainer.transform.parent = item.transform;
                    flagContainer.transform.localPosition = new Vector3(4, -84, 0);
                    // flag_moving_start resets each flag's return point, so it must go out before
                    // flag_moving_R slides them back in.
                    Messenger.Broadcast("flag_moving_start");
                    Messenger.Broadcast("flag_moving_R");
                }
            }

        }

    }

    IEnumerator flagMoving(bool isRight)
    {
        yield return 0;
        if (isRight)
        {
            for (int i = flags.Count - 1; i >= 0; i--)
            {
                yield return new WaitForSeconds(0.1f);
                var item = flags[i].gameObject;
                item.SetActive(true);
                LeanTween.moveLocal(item, flag_pos[i], 0.5f);
            }
        }
        else
        {
            for (int i = 0, count = flags.Count; i < count; i++)
            {
                yield return new WaitForSeconds(0.1f);
                var item = flags[i].gameObject;
                LeanTween.moveLocal(item, new Vector3(-580, 0, 0), 0.5f);
                yield return new WaitForSeconds(0.5f);
                item.SetActive(false);
            }
        }

    }

    /// <summary>
    /// A zone must have no more forts than the three flags. With selectId 0, an open zone selects
    /// its last Passed fort in list order, or its last fort if none passed; a closed zone selects
    /// its first fort.
    /// </summary>
    private void OnUpdateFlag(int zoneId)
    {
        List<FortData> flagList = cruciataVo.getFrotsByZoneId(zoneId);
        bool isOpen = cruciataVo.ZoneIsOpen(zoneId);
        for (int i = 0, count = flagList.Count; i < count; i++)
        {
            FortData data = flagList[i];
            Flag flagItem = flags[i];
            if (data != null && flagItem != null)
            {
                flagItem.gameObject.SetActive(true);
                flagItem.SetData(data, i); //根据城是否开启，来判定城旗，锁什么的状态

            }
            if (selectId == 0)//初始化或特殊情况，默认选择旗子
            {
                if (isOpen)//区域是开启的
                {
                    if (data.state == FortState.Passed)//通过
                    {
                        selectId = data.id;
                    }
                    // Reached only at the last fort, after every fort has had its chance to set a
                    // Passed id.
                    if (selectId == 0 && i == count - 1)//未通过  
                    {
                        selectId = data.id;
                    }
                }
                else
                {
                    if (i == 0) selectId = data.id;//是否第一次进来
                }
            }

            //如果已经扫荡过的城是打不过的,就出现红色的氤氲
            if (GlobalData.CruciataVO.currentFightFortId == data.id)
            {
                flagItem.showStarEffect(data);
            }
        }

    }

    /// <summary>
    /// Tweens the zone to x2, the x that cancels the panel's scroll offset, and places the others
    /// by list position. With index 2 and x2 0, the zone at position 3 goes to 1080 when opening
    /// and 260 when closing; lower zones go left 260 per step. Side is chosen by id while distance
    /// comes from position, so ids are expected to rise along the list.
    /// </summary>
    void zoneMovingR(int zoneId, bool isRight = true)
    {
        List<ZoneData> zoneList = cruciataVo.GetZones();
        int index = 0;
        for (int i = 0, count = zoneList.Count; i < count; i++)
        {
            ZoneData data = zoneList[i];
            if (data != null && data.id == zoneId)
            {
                index = i;
            }
        }
        ZoneItem zoneItem = itemDic[zoneId];
        Vector3 center = new Vector3(-zonePanel.localPosition.x, 0, 0);
        float x2 = center.x;
        LeanTween.moveLocal(zoneItem.gameObject, center, 0.4f);
        for (int i = 0, count = zoneList.Count; i < count; i++)
        {
            ZoneData data = zoneList[i];
            if (data != null)
            {
                ZoneItem item = itemDic[data.id];
                if (data.id > zoneId)
                {
                    center = isRight
                            ? new Vector3((i - index - 1) * ITEM_Y + ITEM_W + x2, 0, 0)
                            : new Vector3(x2 + (i - index) * ITEM_Y, 0, 0);
                    LeanTween.moveLocal(item.gameObject, center, 0.3f);
                }
                else if (data.id < zoneId)
                {
                    center = new Vector3(x2 - (index - i) * ITEM_Y, 0, 0);
                    LeanTween.moveLocal(item.gameObject, center, 0.5f);
                }
            }
        }
    }

    /// <summary>
    /// Shifts every zone right by lastNum*260 from its current x: with 10 zones, position 7 gives
    /// 6-3=3, a 780 shift, and the last zone gives 5-1=4.
    /// </summary>
    void zoneMovingR2(int zoneId)
    {
        List<ZoneData> zoneList = cruciataVo.GetZones();
        ZoneData zonde = null;
        for (int i = 0, count = zoneList.Count; i < count; i++)
        {
            zonde = zoneList[i];
            if (zonde != null && zonde.id == zoneId) index = i;
        }
        int lastNum;
        if (index == zoneList.Count - 1)
        {
            lastNum = 5 - (zoneList.Count - index);
        }
        else
        {
            lastNum = 6 - (zoneList.Count - index);
        }
        for (int i = 0, count = zoneList.Count; i < count; i++)
        {
            zonde = zoneList[i];
            if (zonde != null)
            {
                ZoneItem zoneItem = itemDic[zonde.id];
                var tmpx = lastNum * ITEM_Y + zoneItem.transform.localPosition.x;
                LeanTween.moveLocal(zoneItem.gameObject, new Vector3(tmpx, 0, 0), 0.5f);
            }

        }
    }

    /// <summary>
    /// Both checks run per flag in this order, so clicking the already selected flag leaves it
    /// highlighted.
    /// </summary>
    private void OnFlagClicked(int id)
    {
        for (int i = 0, count = flags.Count; i < count; i++)
        {
            Flag flagItem = flags[i];
            if (flagItem != null && flagItem.Id == selectId) { flagItem.SetSelectState(false); }

            if (flagItem != null && flagItem.Id == id) { flagItem.SetSelectState(true); }
        }
        selectId = id;
        cruciataVo.selectFortId = id;
    }

    /** 扫荡结果 **/
    private void OnSweepResult(int count)
    {
        SweepResultPanel sweepPanel = (SweepResultPanel)WindowStack.Instance.OpenWindow(WindowResId.SweepResultPanel, this);
        sweepPanel.Show(1);
    }

    private bool canOnClick(GameObject go)
    {
        if (buttonOnClickTimeTime + 1f > Time.time) { return false; }

        buttonOnClickTimeTime = Time.time;
        return true;
    }


    /** 返回城池界面 **/
    private void OnBackBtnClick(GameObject go)
    {
        CancelInvoke("ScrollMsg");
        Close();
    }

    /// <summary>
    /// Same layout as zoneMovingR's open state but applied at once without tweens. Flags are reset
    /// to their slots and refilled, and the position comes from GetIndexZone.
    /// </summary>
    private void OnEnterCruciata()
    {
        int zoneId = cruciataVo.currentZoneId;
        selectZoneId = zoneId;
        List<ZoneData> zoneList = cruciataVo.GetZones();

        for (int i = 0, count = flags.Count; i < count; i++)
        {
            flags[i].gameObject.SetActive(true);
            flags[i].transform.localPosition = new Vector3(Pos_x[i], 0, 0);
        }
        OnUpdateFlag(zoneId);
        Vector3 center = new Vector3(-zonePanel.localPosition.x, 0, 0);
        float x2 = center.x;
        ZoneItem zoneItem = itemDic[zoneId];
        zoneItem.IsOpen = true;
        zoneItem.transform.localPosition = center;
        flagContainer.transform.parent = zoneItem.transform;
        flagContainer.transform.localScale = Vector3.one;
        flagContainer.transform.localPosition = new Vector3(4, -84, 0);
        int ind = cruciataVo.GetIndexZone(zoneId);
        for (int i = 0, count = zoneList.Count; i < count; i++)
        {
            ZoneData data = zoneList[i];
            if (data != null)
            {
                zoneItem = itemDic[data.id];
                if (data.id > zoneId)
                {
                    center = new Vector3((i - ind - 1) * ITEM_Y + ITEM_W + x2, 0, 0);
                    zoneItem.transform.localPosition = center;
                }
                else if (data.id < zoneId)
                {
                    zoneItem.transform.localPosition = new Vector3(x2 - (ind - i) * ITEM_Y, 0, 0);
                }
            }
        }

        // Cancelling first keeps repeated calls, such as from OnUpdateCruciata, from stacking
        // tickers; the first tick runs at once.
        this.CancelInvoke("ScrollMsg");
        this.InvokeRepeating("ScrollMsg", 0f, 15);
    }

    /// <summary>
    /// Advances before reading, so from index 0 the tips run 1, 2, 0 and repeat. The 15 s slide
    /// from 900 to -1000 matches the repeat period.
    /// </summary>
    private void ScrollMsg()
    {
        index++;
        if (index > 2) index = 0;
        labelTip.text = tipStr[index];
        tweenPosition.from = new Vector3(900f, 23f, 0f);
        tweenPosition.to = new Vector3(-1000f, 23f, 0f);
        tweenPosition.duration = 15f;
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();
    }

    protected override void Dispose()
    {
        Messenger.RemoveListener(CruciataEvent.CruciataUpdated.ToString(), OnUpdateCruciata);
        Messenger.RemoveListener<int>(CruciataEvent.FlagClicked.ToString(), OnFlagClicked);
        Messenger.RemoveListener<int>(CruciataEvent.SweepResult.ToString(), OnSweepResult);
        Messenger.RemoveListener(CruciataEvent.RewardSuccess.ToString(), onRewardSuccess);
        Messenger.RemoveListener<int>(CruciataEvent.ZoneClick.ToString(), onZoneClick);
    }
}
