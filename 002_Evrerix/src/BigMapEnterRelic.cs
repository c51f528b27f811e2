using Civil.Data;
using UnityEngine;

/// <summary>
/// The big map's entry to the relic (pyramid map): opens it when the function is open, else tells
/// the player what it needs.
/// </summary>
public class BigMapEnterRelic : WindowLayerBase
{
    public BigMapInstance instance;

    public override void Initialize()
    {
        Transform enter = FindTransform(transform, "Enter");
        UIEventListener.Get(enter != null ? enter.gameObject : gameObject).onClick = OnEnterClick;
    }

    private void OnEnterClick(GameObject go)
    {
        if (GlobalData.FunctionOpenVO.GetState(EFunctions.EgyptMap))
            WindowStack.Instance.OpenWindow(WindowResId.PyramidMapPanel);
        else
            ApplicationGlobal.tooltip.TooltipErrorMessage(GlobalData.FunctionOpenVO.NotOpenTips(EFunctions.EgyptMap));
    }
}
