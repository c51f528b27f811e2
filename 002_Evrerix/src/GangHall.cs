/*
 * Shows the player's gang hall: name, level, leader, id, member count, total contribution, icon
 * and a log list. Show first fills the labels from the cached GangMyVo and hides the log, then
 * requests the hall data. The protocol handler copies a successful reply into that shared GangMyVo
 * and into logList, then calls SetData to redraw the labels and rebuild one log row per entry.
 * Clicking the icon opens the icon selection view, whose callback sends CG_SET_INFO with the
 * chosen icon.
 */
using System;
using System.Collections.Generic;
using Civil.CityLogic;
using Civil.Command;
using Civil.Const;
using Civil.Data;
using Civil.Logic;
using Common.Data;
using Object = UnityEngine.Object;

public class GangHall : JallavanDialogBase
{
    private List<GangLogItem> gangLogs = new List<GangLogItem>();
    /// <summary>
    /// Log entries from the last successful reply; SetData builds its rows from this list.
    /// </summary>
    private List<GangLogVo> logList = new List<GangLogVo>();
    private UILabel title;
    private UILabel chairmanName;
    private UILabel gangName;
    private UILabel gangLevel;
    private UILabel idLabel;
    private UILabel countLabel;
    private UILabel contLabel;
    private UILabel idTipLabel;
    private UISprite gangIcon;
    private UIGrid grid;
    private UIScrollBar scrollbar;
    private UnityEngine.GameObject btnClose;
    private UnityEngine.GameObject changIconBtn;
    private UnityEngine.GameObject gangLogItemPref;
    private UnityEngine.GameObject logPanel;
    private UILabel labelDianjiGenghuan;

    //选择军团界面
    private GangIconSelectView iconSelect;

    private bool init = false;

    protected override void Initialize()
    {
        title = transform.Find("CommonSmallWindow/Label_Title").GetComponent<UILabel>();

        chairmanName = transform.Find("BossName").GetComponent<UILabel>();
        gangName = transform.Find("LabelName").GetComponent<UILabel>();
        gangLevel = transform.Find("LabelLevel/Label").GetComponent<UILabel>();
        idLabel = transform.Find("LabelId/Label").GetComponent<UILabel>();
        countLabel = transform.Find("LabelCount").GetComponent<UILabel>();
        gangIcon = transform.Find("SpriteIcon").GetComponent<UISprite>();
        contLabel = transform.Find("LabelContribute").GetComponent<UILabel>();
        labelDianjiGenghuan = transform.Find("LabelDianjiGenghuan").GetComponent<UILabel>();

        scrollbar = transform.Find("TransparentBar").GetComponent<UIScrollBar>();
        logPanel = transform.Find("Log").gameObject;
        idTipLabel = transform.Find("ID").GetComponent<UILabel>();
        idTipLabel.text = LS.Str("common_id");

        gangLogItemPref = transform.Find("GangLogItem").gameObject;
        grid = transform.Find("Log/Grid").GetComponent<UIGrid>();
        title.text = LS.Str("gang_gonghuidt");
        btnClose = transform.Find("CommonSmallWindow/Button_Back").gameObject;

        labelDianjiGenghuan.text = LS.Str("gang_mainui_label");

        //选择图标界面
        iconSelect = transform.Find("SelectIconPanel").GetComponent<GangIconSelectView>();
        iconSelect.gameObject.SetActive(false);
        // The selection view reports the picked icon id through this callback.
        iconSelect.setIcon = changeIcon;

        UIEventListener.Get(gangIcon.gameObject).onClick = OnChangeIconBtnClick;
        UIEventListener.Get(btnClose).onClick = OnBackClick;

        // Registered with the same key and handler that Dispose removes; the two must match.
        Messenger.AddListenerProtocol(20351052.ToString(), GC_GET_GANG_HALL);
    }

    protected override void Dispose()
    {
        Messenger.RemoveListenerProtocol(20351052.ToString(), GC_GET_GANG_HALL);
    }

    protected override void Show()
    {
        // Cached data shows at once, and the reply to the request that follows brings the server
        // values.
        SetBasicData();
        GangModel.Instance.CG_GET_GANG_HALL();
    }

    private void changeIcon(int iconId)
    {
        // Resends the current notice along with the new icon, so changing the icon keeps the
        // notice.
        CG_SET_INFO(iconId, GlobalData.GangDataMng.GetGangInfo().Notice);
    }

    private void OnChangeIconBtnClick(UnityEngine.GameObject obj)
    {
        iconSelect.gameObject.SetActive(true);
    }

    private void OnBackClick(UnityEngine.GameObject obj)
    {
        Close();
    }

    private void OnMaskClick(UnityEngine.GameObject obj)
    {
        Close();
    }

    private void ToBottom()
    {
        scrollbar.value = 0.95f;
    }

    private void SetBasicData()
    {
        GangMyVo info = GlobalData.GangDataMng.GetGangInfo();
        chairmanName.text = info.ChairmanName;
        idLabel.text = GlobalData.GangDataMng.gangId.ToString();
        countLabel.text = info.CurrentNum + "/" + info.MaxNum;
        contLabel.text = info.TotalContribute.ToString();
        // The sprite name comes from the id: IconId 3 gives gonghui-3.
        gangIcon.spriteName = "gonghui-" + info.IconId;
        gangName.text = info.Name;
        gangLevel.text = info.Level + LS.Str("tongyidengjixianshi_1");
        // The log stays hidden until SetData runs with server data.
        logPanel.SetActive(false);
    }

    public static void Refresh()
    {
        // Does nothing when the window is not found; SetData also skips a window that is not
        // active.
        GangHall t = WindowStack.Instance.GetWindow(WindowResId.GangHallPanel) as GangHall;
        if (t != null)
            t.SetData();
    }

    public void SetData()
    {
        if (!gameObject.activeInHierarchy)
            return;

        GangMyVo info = GlobalData.GangDataMng.GetGangInfo();

        // Without cached gang info there is nothing to draw, so the labels and logs stay as they
        // were.
        if (info == null)
        {
            return;
        }

        chairmanName.text = info.ChairmanName;
        idLabel.text = GlobalData.GangDataMng.gangId.ToString();
        countLabel.text = info.CurrentNum + "/" + info.MaxNum;
        contLabel.text = info.TotalContribute.ToString();
        gangIcon.spriteName = "gonghui-" + info.IconId;
        gangName.text = info.Name;
        gangLevel.text = info.Level + LS.Str("tongyidengjixianshi_1");
        logPanel.SetActive(true);
        List<GangLogVo> logs = logList;

        //destroy old logs
        for (int i = 0; i < gangLogs.Count; i++)
        {
            // Old rows are destroyed and the list is cleared before new rows are cloned, so each
            // refresh starts from an empty row list.
            UnityEngine.Object.Destroy(gangLogs[i].gameObject);
        }
        gangLogs.Clear();

        if (logs.Count > 0)
        {
            for (int i = 0; i < logs.Count; i++)
            {
                // Each row is a copy of the GangLogItem object, made active and given one log
                // entry.
                UnityEngine.GameObject go = NGUITools.AddChild(grid.gameObject, gangLogItemPref);
                go.SetActive(true);
                GangLogItem l = go.GetComponent<GangLogItem>();
                l.SetData(logs[i]);
                gangLogs.Add(l);
            }
        }

        // Asks the grid to lay out the rebuilt rows.
        grid.repositionNow = true;
    }

    public static void CG_SET_INFO(int IconId, string notice)
    {
        NetService.Send(new C2035_CG_SET_INFO_1017() { iconId = IconId, gangNotice = notice });
    }

    private void GC_GET_GANG_HALL(object obj)
    {
        C2035_GC_GET_GANG_HALL vo = (C2035_GC_GET_GANG_HALL)obj;
        // A non-zero status shows the matching error text and leaves the cached data and the view
        // unchanged.
        if (vo.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(vo.status));
            return;
        }

        // The data is stored first so that SetData draws the new values.
        SetGangHallInfo(vo);
        SetData();
    }

    public void SetGangHallInfo(C2035_GC_GET_GANG_HALL value)
    {
        // Writes straight into the shared GangMyVo, so other readers of GetGangInfo see these
        // values too.
        GangMyVo gangInfo = GlobalData.GangDataMng.GetGangInfo();
        gangInfo.TotalContribute = value.cont;
        gangInfo.Level = value.gangLevel;
        gangInfo.ChairmanName = value.leaderName;
        gangInfo.CurrentNum = (int)value.gangNum;
        gangInfo.MaxNum = (int)value.gangMaxNum;
        gangInfo.Name = value.gangName;
        gangInfo.IconId = value.iconId;
        GlobalData.GangDataMng.gangId = value.gangId;
        var ll = value.logList;
        logList.Clear();

        // A null log array leaves logList empty. Each entry copies only job and log.
        if (ll != null)
        {
            for (int i = 0; i < ll.Length; i++)
            {
                var l = ll[i];
                GangLogVo log = new GangLogVo();
                log.job = l.job;
                log.log = l.log;
                logList.Add(log);
            }
        }
    }
}
