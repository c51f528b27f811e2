/*
 * Sweep dialog for one city. SetID must run first to store the city id, show the city name and
 * build the reward preview from the city's sweep output id. The two buttons then hide the panel
 * and send a sweep request for 1 or 10 runs, and the close button closes it through WindowStack.
 */
using UnityEngine;

/// <summary>
/// 渠道扫荡面板
/// </summary>
public class BigSailSweepPanel : JallavanDialogBase {
    private GameObject button_close;
    private UIButton button_one;
    private UIButton button_ten;
    private UILabel Label_Title;
    private Transform award_container;
    private GameObject go;

    /// <summary>
    /// Stays -1 until SetID runs, so a button press before that sends -1.
    /// </summary>
    private int curCityId = -1;

    protected override void Initialize() {
        button_close = (GameObject)Find("button_close");
        button_one = (UIButton)Find("button_one");
        button_ten = (UIButton)Find("button_ten");
        Label_Title = (UILabel)Find("Label_Title");
        ((UILabel)Find("lblOnce")).text = LS.Str("citysweep_one");
        ((UILabel)Find("lblSweepAward")).text = LS.Str("citysweep_title");
        award_container = ((GameObject)Find("award_container")).transform;

        UIEventListener.Get(button_close).onClick = OnClose;
        EventDelegate.Add(button_one.onClick, OnSweepOne);
        EventDelegate.Add(button_ten.onClick, OnSweepTen);
    }

    private void OnClose(GameObject obj) {
        WindowStack.Instance.CloseWindow(WindowResId.BigSailSweepPanel);
    }

    private void OnSweepTen() {
        // The panel is hidden before the request is sent; SetID shows it again.
        gameObject.SetActive(false);
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        BigSailModel.Instance.CG_CHANNEL_SWEEP(curCityId, 10);
    }

    private void OnSweepOne() {
        gameObject.SetActive(false);
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        BigSailModel.Instance.CG_CHANNEL_SWEEP(curCityId, 1);
    }


    public void SetID(int cityId) {
        curCityId = cityId;
        gameObject.SetActive(true);
        Channel_dunData dunData = GlobalData.BigSailDataManager.GetData(cityId);
        Label_Title.text = dunData.name;
        if (go != null) {
            // The earlier preview is destroyed, so only one reward display sits in
            // award_container.
            DestroyImmediate(go);
        }
        go = OutputManager.Instance.CreatCenterInstancesByOutputId(dunData.sweep_out_put_id.ToString(), true, true, 120, 120, -1);
        // Assigning transform.parent keeps the world transform, so scale and local position are
        // reset to place the preview at the container's origin.
        go.transform.parent = award_container;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
    }

}
