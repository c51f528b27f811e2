/*
 * Reveals sweep results one entry at a time in a scroll panel. Show stores the list, clears old
 * entries and adds the first entry. Each UPDATE_SWEEP event then calls CheckSweep to append the
 * next entry, so Show has to run before those events arrive. After the last entry the confirm and
 * repeat buttons appear: repeat-once after a single result and repeat-five after several. The
 * repeat buttons send new sweep requests for the fort id stored in CruciataVO.selectFortId.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Component;
using Assets.Scripts.Common.Managers;
using Assets.Scripts.Common.ResourceManager;
using Assets.Scripts.Model;
using Assets.Scripts.Model.Common;
using Assets.Scripts.UI.Tool;
using Assets.Scripts.UI.Window;
using Assets.Scripts.UI.Window.Type;
using DG.Tweening;
using UnityEngine;
using Assets.scripts.Model.PlayerModel;
using Assets.Scripts.UI.Window.Widget.FestivalActivityModule;


public class SweepResult : MonoBehaviour
{
    #region GameObject Setting

    public GameObject AwardGameObject;

    private Transform panel_award;
    private UIScrollView panel_award_scrollview;
    private UIButton button_certain;
    #endregion

    private CitySystemSweepVo curSweep;

    private byte index;
    private int curCount;
    /// <summary>
    /// y position for the next entry; each entry is placed at the previous entry's y plus its
    /// ItemHeight.
    /// </summary>
    private float lastItemHeight;
    private GameObject container;
    private GameObject drag_container;
    /// <summary>
    /// Visible height of the award panel, used to scroll the newest entry into view.
    /// </summary>
    private float panel_height;
    private List<SweepVO> sweeps;
    private UIButton button_once_again;
    private UIButton button_ten_again;

	void Awake () {
        panel_award = transform.FindChild("Panel_Award");
        panel_award_scrollview = panel_award.GetComponent<UIScrollView>();
        button_certain = transform.FindChild("Button_Certain").GetComponent<UIButton>();
        button_once_again = transform.FindChild("Button_Once_Again").GetComponent<UIButton>();
        button_ten_again = transform.FindChild("Button_Ten_Again").GetComponent<UIButton>();

        container = transform.FindChild("Panel_Award/Container").gameObject;
        drag_container = transform.FindChild("Container").gameObject;
        panel_height = transform.FindChild("Panel_Award").GetComponent<UIPanel>().height;

        EventDelegate.Add(button_certain.onClick, OnCertain);
        EventDelegate.Add(button_once_again.onClick, OnOnceAgain);
        EventDelegate.Add(button_ten_again.onClick, OnTenAgain);

        // The listener is removed in OnDestroy, so a destroyed panel stops receiving sweep
        // updates.
        Messenger.AddListener(CruciataEvent.UPDATE_SWEEP.ToString(), CheckSweep);
	}

    void OnDestroy()
    {
        Messenger.RemoveListener(CruciataEvent.UPDATE_SWEEP.ToString(), CheckSweep);
    }

    /// <summary>
    /// Opens the sweep award window and broadcasts the information and stage-guide events.
    /// </summary>
    private void OnCertain() {
        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);

        WindowStack.Instance.OpenWindow(WindowResId.SweepAwardPanel);
        Messenger.Broadcast(CruciataEvent.SHOW_INFORMATION.ToString());

        //强行重要引导
        Messenger.Broadcast(CardSystemEvent.INTO_STAGE_SHOW_GUIDE.ToString());
    }

    private void OnOnceAgain()
    {
        CruciataModel.Instance.CG_SWEEP(GlobalData.CruciataVO.selectFortId, 1);
    }

    /// <summary>
    /// Despite the button name, this requests five sweeps, the same count as Flag's sweep-five
    /// button.
    /// </summary>
    private void OnTenAgain()
    {
        CruciataModel.Instance.CG_SWEEP(GlobalData.CruciataVO.selectFortId, 5);
    }

    /// <summary>
    /// An empty list returns before the buttons are hidden or old entries are cleared, so the
    /// previous view stays as it was.
    /// </summary>
    public void Show(List<SweepVO> list)
    {
        sweeps = list;
        curCount = sweeps.Count;
        if (curCount == 0) {
            return;
        }

        button_certain.gameObject.SetActive(false);
        drag_container.SetActive(false);
        button_once_again.gameObject.SetActive(false);
        button_ten_again.gameObject.SetActive(false);
        index = 0;
        lastItemHeight = 0;

        // Always destroys child 0, once per original child. DestroyImmediate removes each child at
        // once, so the next child moves to index 0.
        for (int i = container.transform.childCount; i > 0; i--)
        {
            DestroyImmediate(container.transform.GetChild(0).gameObject);
        }

        CheckSweep();
    }

    /// <summary>
    /// Each call adds at most one entry. Once index reaches curCount, the call shows the buttons
    /// instead of adding an entry.
    /// </summary>
    private void CheckSweep()
    {
        if (index < curCount) {
            GameObject instance = NGUITools.AddChild(container, AwardGameObject);
            // Example: if the first entry's ItemHeight is h, that entry sits at y 0 and the second
            // at y h.
            instance.transform.localPosition = new Vector3(0, lastItemHeight);
            CruciataSweepItem item = instance.AddComponent<CruciataSweepItem>();
            item.Show(sweeps[index++]);
            lastItemHeight = item.ItemHeight + instance.transform.localPosition.y;

            // The first entry resets the scroll. From the fourth entry on, the view is reset and
            // then moved by the content height minus the panel height, so the newest entry is in
            // view.
            if (index == 1)
            {
                panel_award_scrollview.ResetPosition();
            }
            else if (index > 3)
            {
                panel_award_scrollview.ResetPosition();
                panel_award_scrollview.MoveRelative(new Vector3(0f, panel_award_scrollview.bounds.size.y - panel_height));
            }

        } else {
            button_certain.gameObject.SetActive(true);

            if (curCount == 1)
            {
                button_once_again.gameObject.SetActive(true);
            } else {
                button_ten_again.gameObject.SetActive(true);
            }

            drag_container.SetActive(true);
        }

    }
}
