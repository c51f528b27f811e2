/*
 * Hosts the conquest view and, each time it is shown, sends one of two server requests depending
 * on the shared conquest manager's flags. Leaving with the back button clears the manager's
 * ephemeral data and sets isMatch, which the next Show reads.
 */
using Civil.Data.Scene;
using UnityEngine;

public class ConquestPanel : JallavanDialogBase
{
    private UIButton backBtn;
    private GameObject conquestPanelObj;
    private ConquestViewControl conquestViewControl;

    public ConquestPanel()
    {
    }

    protected override void Initialize()
    {
        base.Initialize();
        conquestPanelObj = Find("conquestView") as GameObject;
        conquestViewControl = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<ConquestViewControl>(conquestPanelObj);
        // The back-reference is assigned before Initialize, so the view has it during its own
        // setup.
        conquestViewControl.conquestPanel = this;
        conquestViewControl.Initialize();
        backBtn = Find("btnBack") as UIButton;
        UIEventListener.Get(backBtn.gameObject).onClick += OnClickBack;
    }


    protected override void Show()
    {
        base.Show();
        // On a first request, data is requested only when isMatch is set, and the flag is then
        // cleared. Otherwise isMatch is cleared and info is requested.
        if (GlobalData.ConqMng.isFirstRequest)
        {
            if (GlobalData.ConqMng.isMatch)
            {
                ConquestModel.Instance.CG_CONQUEST_DATA();
                GlobalData.ConqMng.isMatch = false;
            }
        }
        else
        {
            GlobalData.ConqMng.isMatch = false;
            ConquestModel.Instance.CG_CONQUEST_INFO();
        }
    }

    protected override void Dispose()
    {
        base.Dispose();
        conquestViewControl.Dispose(); // its listeners and timer go with the window
    }

    private void OnClickBack(GameObject go)
    {
        // Setting isMatch here makes the next Show, when isFirstRequest is set, send
        // CG_CONQUEST_DATA again.
        GlobalData.ConqMng.ClearEphemeralData();
        GlobalData.ConqMng.isMatch = true;
        Close();
    }

}
