/*
 * Dialog for sweeping one city. Show fills the name, the cost and a reward preview for a
 * CitySystemItemVo. The one and ten buttons send a sweep request for that city with a count of 1
 * or 10. Show must have received a non-null city before the buttons are used, because the handlers
 * read curCity.Id.
 */
using UnityEngine;

public class CitySweepPanel : DomamolDialogBase
{
    private UIButton button_close;
    private UIButton button_one;
    private UIButton button_ten;
    private UILabel label_name;
    private UILabel label_cost;
    private Transform award_container;

    private float buttonOnClickTime;
    private CitySystemItemVo curCity;

    private GameObject go;

    protected override void Initialize()
    {
        base.Initialize();
        button_close = Find("Button_Back") as UIButton;
        button_one = Find("Button_One") as UIButton;
        button_ten = Find("Button_Ten") as UIButton;
        (Find("Sprite_Award_Label") as UILabel).text = LS.Str("citysweep_title");
        (Find("Button_One_Label") as UILabel).text = LS.Str("citysweep_one");
        (Find("Button_Ten_Label") as UILabel).text = LS.Str("citysweep_ten");
        
        label_name = Find("Label_Title") as UILabel;
        label_cost = Find("Label_Cost") as UILabel;
        award_container = (Find("Award_Container") as GameObject).transform;

        // Handlers are added once here; Show only refreshes the content.
        EventDelegate.Add(button_close.onClick, OnClose);
        EventDelegate.Add(button_one.onClick, OnSweepOne);
        EventDelegate.Add(button_ten.onClick, OnSweepTen);
    }

    private void OnClose()
    {
        Close();
    }

    /// <summary>
    /// One shared one-second throttle for both sweep buttons: a click within 1 s of the last
    /// accepted one is dropped. The go argument is not read.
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

    private void OnSweepTen()
    {
        if (!canButtonOnClick(null)) return;
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        // The request count is the only difference from OnSweepOne.
        CitySystemDataModel.Instance.CG_CITY_SWEEP(curCity.Id, 10);
    }

    private void OnSweepOne()
    {
        if (!canButtonOnClick(null)) return;
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        CitySystemDataModel.Instance.CG_CITY_SWEEP(curCity.Id, 1);
    }

    public void Show(CitySystemItemVo city)
    {
        // A null city keeps the previous content.
        if (city==null)
        {
            return;
        }
        curCity = city;
        label_name.text = curCity.BaseData.name;
        label_cost.text = LS.Str("file_cs_CitySweepPanelControl_0") + curCity.BaseData.sweep_ration;

        // The old preview is destroyed first, so repeated Show calls leave just one preview under
        // award_container.
        if (go != null)
        {
            DestroyImmediate(go);
        }

        go = OutputManager.Instance.CreatCenterInstancesByOutputId(curCity.BaseData.sweep_output_id.ToString(),true,true,120,120,-1);
        // After reparenting, scale and position are reset so the preview sits centred in the
        // container at its own size.
        go.transform.parent = award_container;
        go.transform.localScale=Vector3.one;
        go.transform.localPosition = Vector3.zero;
    }

    protected override void Dispose()
    {
       
    }
}
