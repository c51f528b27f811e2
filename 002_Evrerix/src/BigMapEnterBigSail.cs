/*
 * Places the big-sail entry object on the big map and a clickable label that opens the big-sail
 * panel. Initialize builds the entry object first, then finds the label inside it, localizes the
 * label and hooks its click. A click opens the panel only when the big-sail function is unlocked,
 * and otherwise shows an error tooltip.
 */
using UnityEngine;

public class BigMapEnterBigSail : WindowLayerBase {

    public BigMapInstance instance;
    private GameObject enter1;
    private UILabel bigSailName1;



    public override void Initialize()
    {
        // InitEffect must run first: enter1 is created there, and the label lookup below searches
        // inside it.
        InitEffect();

        bigSailName1 = enter1.transform.Find("BigSailLabel1").GetComponent<UILabel>();
        bigSailName1.text = LS.Str("bigsail_dahangdao");
        UIEventListener.Get(bigSailName1.gameObject).onClick = OnEnterClick;
    }
    public override void Dispose()
    {

    }

    private void InitBigSailNameLoc()
    {
        Vector3 enterLoc = GlobalData.BigSailDataManager.GetEnterLoc(1);
        // Puts the label 80 units below entry point 1, the same point InitEffect uses for the
        // entry object.
        bigSailName1.transform.localPosition = enterLoc - new Vector3(0, 80, 0);
    }

    private void InitEffect()
    {
        enter1 = ResourceLoader.Instantiate("UI/BigSail/BigSailEnter");
        enter1.transform.parent = this.transform;
        enter1.transform.localScale = Vector3.one;
        Vector3 loc = GlobalData.BigSailDataManager.GetEnterLoc(1);
        enter1.transform.localPosition = loc;
    }

    private void BigSailInfoResponse()
    {
        enter1.SetActive(false);
    }

    private void OnEnterClick(GameObject obj)
    {
        // If the function state is false, the panel is not opened and a localized error tooltip is
        // shown instead.
        if (GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.BigSail))
        {
            WindowStack.Instance.OpenWindow(WindowResId.BigSailPanel);
        }
        else
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("bigsail_meikaifang"));
        }
    }

}
