/*
 * Shows one of three network-state overlays, or none of them, based on a single State value. The
 * overlays are a short busy icon, an auto-reconnecting loader, and a reconnect-failed box with a
 * retry button. Callers choose a state through HideAll, ShowBusy, ShowAutoConnection or
 * ShowMannualConnect. SetState then runs the three panel handlers and the camera-layer handler in
 * turn, and each handler reads the shared state field. Leaving the busy or loading state hides
 * that overlay after a delay through a named coroutine, and re-entering the state cancels the
 * hide. The retry callback exists only while the failed state is current.
 */
using UnityEngine;
using System.Collections;
using System;

public class ReConnectDialog : WindowLayerBase
{
    private static Logger logger;

    public enum State
    {
        HideAll,
        Busy,
        AutoReconnect,
        AutoReconnectFail
    }

    #region 断线重连 public
    public override void Initialize()
    {
        autoReconnecting = transform.FindChild("Loading").gameObject;
        busyTip = transform.Find("TopLeft/NetExceptionIcon").gameObject;
        autoReconnectFailed = transform.FindChild("Conatiner").gameObject;
        label_tip = transform.FindChild("Conatiner/Label").GetComponent<UILabel>();
        label_tip.text = LS.Str("reconnect_changshi");
        autoReconnectFailBtn = transform.FindChild("Conatiner/ReConnectBtn").gameObject;
        label_reconner = transform.FindChild("Conatiner/ReConnectBtn/Label").GetComponent<UILabel>();
        label_reconner.text = LS.Str("reconnect_chonglian");
        label_Reconnent = transform.FindChild("Loading/Label").GetComponent<UILabel>();
        label_Reconnent.text = LS.Str("reconnect_chonglianzhong");
        // The button is wired once; clickHandler forwards to whatever callback ShowMannualConnect
        // stored last.
        UIEventListener.Get(autoReconnectFailBtn).onClick = clickHandler;
        SetState(State.HideAll);
    }

    public override void Dispose()
    {
    }
    #endregion

    #region private

    /// <summary>
    /// Does nothing when no callback is stored, which is the case in every state except
    /// AutoReconnectFail.
    /// </summary>
    private void clickHandler(GameObject go)
    {
        if (reconnectFailBtnFun != null)
        {
            reconnectFailBtnFun();
        }
    }


    #endregion
    #region 面板控制
    UILabel label_tip;
    GameObject autoReconnectFailBtn;
    GameObject autoReconnecting;
    GameObject autoReconnectFailed;
    GameObject busyTip;
    UILabel label_reconner;
    UILabel label_Reconnent;
    /// <summary>
    /// Set by ShowMannualConnect and cleared by AutoReconnectFailPanelDeal whenever the state moves
    /// away from AutoReconnectFail.
    /// </summary>
    private Action reconnectFailBtnFun = null;

    #region 一个都不显示
    public void HideAll()
    {
        SetState(State.HideAll);
    }
    #endregion


    #region 瞬时状态
    public void ShowBusy()
    {
        SetState(State.Busy);
    }
    #endregion


    State state = State.HideAll;

    private void SetState(State state)
    {
        // Returning early keeps repeated calls from restarting hide coroutines or re-applying
        // camera masks.
        if (this.state == state)
        {
            return;
        }
        this.state = state;
        BusyTipDeal();
        AutoReconectionPanelDeal();
        AutoReconnectFailPanelDeal();
        LayerDeal();
    }

    #region 自动执行重连中
    public void ShowAutoConnection()
    {
        SetState(State.AutoReconnect);
    }
    #endregion


    #region 自动重连失败
    public void ShowMannualConnect(Action clickConnect)
    {
        // The callback is stored before SetState runs. If the dialog is already in
        // AutoReconnectFail, SetState returns at once, but the new callback has still replaced the
        // old one.
        reconnectFailBtnFun = clickConnect;
        SetState(State.AutoReconnectFail);
    }
    #endregion

    private void BusyTipDeal()
    {
        if (state == State.Busy)
        {
            // StopCoroutine with a name only stops coroutines that were started by name, which is
            // why both calls use the string form. Cancelling stops an earlier pending hide from
            // turning the icon off right after it is shown again.
            StopCoroutine("HideBusyTip");
            busyTip.SetActive(true);
        }
        else
        {
            // Runs on every change to a non-Busy state, so the icon stays visible for two more
            // seconds after Busy ends.
            StartCoroutine("HideBusyTip");
        }
    }

    private IEnumerator HideBusyTip()
    {
        yield return new WaitForSeconds(2);
        busyTip.SetActive(false);
    }

    private void AutoReconectionPanelDeal()
    {
        if (state == State.AutoReconnect)
        {
            StopCoroutine("HideAutoReconnectPanel");
            autoReconnecting.SetActive(true);
        }
        else
        {
            // Uses the same pattern as the busy icon, with a one-second delay.
            StartCoroutine("HideAutoReconnectPanel");
        }
    }

    private IEnumerator HideAutoReconnectPanel()
    {
        yield return new WaitForSeconds(1);
        autoReconnecting.SetActive(false);
    }

    private void AutoReconnectFailPanelDeal()
    {
        if (state == State.AutoReconnectFail)
        {
            autoReconnectFailed.SetActive(true);
        }
        else
        {
            // Dropping the callback here means a late click after the failure box closes calls
            // nothing.
            reconnectFailBtnFun = null;
            autoReconnectFailed.SetActive(false);
        }
    }

    #endregion


    private void LayerDeal()
    {
        // Both reconnect states give the UI cameras a mask of -1 (all bits set), so events reach
        // every layer. Busy and HideAll restore the normal mask instead.
        if (state == State.AutoReconnect)
        {
            ShowAllLayer();
        }
        else if (state == State.AutoReconnectFail)
        {
            ShowAllLayer();
        }
        else if (state == State.Busy)
        {
            RecoverOldLayer();
        }
        else
        {
            RecoverOldLayer();
        }
    }

    /// <summary>
    /// Looks up the camera object by scene path on each call. It silently skips the camera when the
    /// object or its UICamera component is absent.
    /// </summary>
    private void SetCamera(string path, int value)
    {
        GameObject uiRootCamra = GameObject.Find(path);
        if (uiRootCamra != null)
        {
            UICamera cameraScript = uiRootCamra.GetComponent<UICamera>();
            if (cameraScript != null)
            {
                cameraScript.eventReceiverMask = value;
            }
        }
    }

    private void ShowAllLayer()
    {
        SetCamera("UI Root/Camera", -1);
        SetCamera("DraggableCamera", -1);
    }

    private void RecoverOldLayer()
    {
        // While GlobalData.GuideNewData.IsDoing is true, event receiving is limited to layer 20
        // only (mask 1 << 20 = 1048576). Otherwise every layer is restored.
        if (GlobalData.GuideNewData.IsDoing)
        {
            SetCamera("UI Root/Camera", 1 << 20);
            SetCamera("DraggableCamera", 1 << 20);
        }
        else
        {
            SetCamera("UI Root/Camera", -1);
            SetCamera("DraggableCamera", -1);
        }

    }
}
