/*
 * Lists sweep results one entry at a time in a scroll view. Show resets the panel and adds the
 * first entry from CitySystemVo.SweepDictionary. Each SWEEP_CALL message adds the next entry, and
 * after the last one the confirm and repeat buttons appear. sweepType 0, 1 or 2 chooses which
 * model the repeat buttons call. Confirm closes the panel and runs the custom callback, or else
 * opens SweepAwardPanel and broadcasts CITY_CLEAR_COMPLETED. The listener added in Initialize is
 * removed in Dispose.
 */
using UnityEngine;
using System;

public class SweepResultPanel : DomamolDialogBase
{
    private UIScrollView panel_award_scrollview;
    private UIButton button_certain;
    private UIButton button_once_again;
    private UIButton button_ten_again;
    private UILabel labelBtn;

    private GameObject container;
    private GameObject drag_container;
    private float panel_height;
    private float buttonOnClickTime;

    private int sweepType;//扫荡类型
    private int curCount;//当前完成次数
    /// <summary>
    /// Count of entries already shown. It is also the last 1-based key read from SweepDictionary.
    /// </summary>
    private byte index;//当前index
    /// <summary>
    /// Running y offset where the next entry is placed.
    /// </summary>
    private float lastItemHeight;

    private Action customCertainCall;

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void Initialize()
    {
        base.Initialize();
        allowMaskClick = true;
        panel_award_scrollview = Find("Panel_Award") as UIScrollView;
        button_certain = Find("Button_Certain") as UIButton;
        (Find("Button_Certain_Label") as UILabel).text = LS.Str("common_ok");
        button_once_again = Find("Button_Once_Again") as UIButton;
        button_ten_again = Find("Button_Ten_Again") as UIButton;
        (Find("Button_Once_Again_Label") as UILabel).text = LS.Str("cruciata_wipe_out_one");
        labelBtn = Find("Button_Ten_Again_Label") as UILabel;
        labelBtn.text = LS.Str("cruciata_wipe_out_five");
        container = Find("Panel_Award_Container") as GameObject;
        (Find("Label_Title") as UILabel).text = LS.Str("cruciata_wipe_out_result");
        drag_container = Find("Container") as GameObject;

        // Visible height of the scroll panel, used to scroll the newest entry into view.
        panel_height = panel_award_scrollview.GetComponent<UIPanel>().height;
        UIEventListener.Get(button_certain.gameObject).onClick += OnCertain;
        UIEventListener.Get(button_once_again.gameObject).onClick += OnOnceAgain;
        UIEventListener.Get(button_ten_again.gameObject).onClick += OnTenAgain;

        // Registered once. Each message adds one entry until index reaches curCount.
        Messenger.AddListener(CitySystemModuleEvent.SWEEP_CALL.ToString(), CheckSweep);
    }

    /// <summary>
    /// A click within 1 s of the last accepted one on either repeat button is dropped.
    /// </summary>
    private bool canButtonOnClick(GameObject go)
    {
        if (buttonOnClickTime + 1f > Time.time)
        {
            return false;
        }
        buttonOnClickTime = Time.time;
        return true;
    }

    /// <summary>
    /// Sweep type 1 repeats 5 times and types 0 and 2 repeat 10 times; Show sets the button label
    /// to match. Any other type does nothing.
    /// </summary>
    private void OnTenAgain(GameObject go)
    {
        if (!canButtonOnClick(null)) return;
        if (sweepType == 0)
        {
            CitySystemDataModel.Instance.CG_CITY_SWEEP(GlobalData.CitySystemVo.SweepCity, 10);
        }
        else if (sweepType == 1)
        {
            CruciataModel.Instance.CG_SWEEP(GlobalData.CruciataVO.selectFortId, 5);
        }
        else if (sweepType == 2)
        {
            BigSailModel.Instance.CG_CHANNEL_SWEEP(GlobalData.BigSailVO.selectFortId, 10);
        }
    }

    private void OnOnceAgain(GameObject go)
    {
        if (!canButtonOnClick(null)) return;
        if (sweepType == 0)
        {
            CitySystemDataModel.Instance.CG_CITY_SWEEP(GlobalData.CitySystemVo.SweepCity, 1);
        }
        else if (sweepType == 1)
        {
            CruciataModel.Instance.CG_SWEEP(GlobalData.CruciataVO.selectFortId,1);
        }
        else if (sweepType == 2)
        {
            BigSailModel.Instance.CG_CHANNEL_SWEEP(GlobalData.BigSailVO.selectFortId, 1);
        }
    }

    /// <summary>
    /// The callback stays until replaced; passing null restores the default confirm behaviour.
    /// </summary>
    public void SetCertainCallback(Action certainAction)
    {
        customCertainCall = certainAction;
    }

    /// <summary>
    /// Closes before running the callback or the default path.
    /// </summary>
    private void OnCertain(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
        Close();
        if (customCertainCall != null)
        {
            customCertainCall();
        }
        else
        {
            WindowStack.Instance.OpenWindow(WindowResId.SweepAwardPanel);
            Messenger.Broadcast(CardSystemEvent.CITY_CLEAR_COMPLETED.ToString());
        }
    }

    public void Show(int type=0)
    {
        sweepType = type;
        // curCount is taken once here. A count of zero returns early and leaves the previous
        // contents and buttons as they were.
        curCount = GlobalData.CitySystemVo.SweepDictionary.Count;
        if (curCount == 0)
        {
            return;
        }
        // Buttons and the drag area stay hidden until every entry has been shown.
        button_certain.gameObject.SetActive(false);
        button_once_again.gameObject.SetActive(false);
        button_ten_again.gameObject.SetActive(false);
        drag_container.SetActive(false);

        index = 0;
        lastItemHeight = 0;
        for (int i = container.transform.childCount; i > 0; i--)
        {
            DestroyImmediate(container.transform.GetChild(0).gameObject);
        }
        // The first entry appears at once; the others come from SWEEP_CALL.
        CheckSweep();

        if (sweepType == 0 || sweepType == 2)
        {
            labelBtn.text = LS.Str("file_cs_CityResultPanelControl_0");
        }
        else if (sweepType == 1)
        {
            labelBtn.text = LS.Str("file_cs_CityResultPanelControl_1");
        }        
    }

    private void CheckSweep()
    {
        if (index < curCount)
        {
            GameObject go_item = ResourceLoader.Instantiate("UI/CitySweep/SweepAwardItem", container);
           
            go_item.transform.localPosition = new Vector3(0, lastItemHeight);
            CitySweepAwardItemControl control = NGUITools.AddMissingComponent<CitySweepAwardItemControl>(go_item);
            // Keys start at 1, so ++index reads key 1 first. With curCount 3, keys 1–3 are shown
            // and the fourth call reaches the else branch.
            control.Show(GlobalData.CitySystemVo.SweepDictionary[++index]);
          

            // The next entry goes at this entry's y plus its ItemHeight.
            lastItemHeight = control.ItemHeight + go_item.transform.localPosition.y;

            // The first entry resets the view. From the fourth on, the view scrolls by content
            // height minus visible height plus 20, to keep the newest entry visible; the second
            // and third do not move it.
            if (index == 1)
            {
                panel_award_scrollview.ResetPosition();
            }
            else if (index > 3)
            {
                panel_award_scrollview.ResetPosition();
                
                panel_award_scrollview.MoveRelative(new Vector3(0, panel_award_scrollview.bounds.size.y - panel_height+20));
            }
        }
        else
        {
            button_certain.gameObject.SetActive(true);

            // The repeat button shown depends on how many results came back, not on sweepType: one
            // result shows the once-again button.
            if (curCount == 1)
            {
                button_once_again.gameObject.SetActive(true);
            }
            else
            {
                button_ten_again.gameObject.SetActive(true);
            }
            drag_container.SetActive(true);
        }
    }

    protected override void Dispose()
    {
        base.Dispose();
        // Removing the listener keeps a disposed panel from receiving SWEEP_CALL.
        Messenger.RemoveListener(CitySystemModuleEvent.SWEEP_CALL.ToString(), CheckSweep);
    }
}
