using UnityEngine;

/// <summary>
/// The homestead's screen: its "Btn_Back" returns to the big map and its "Btn_Store" opens the
/// house store.
/// </summary>
public class HouseUIModule : WindowLayerBase
{
    public override void Initialize()
    {
        GameObject back = Find("Btn_Back") as GameObject;
        if (back != null)
            UIEventListener.Get(back).onClick = go => ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdBigMap);
        GameObject store = Find("Btn_Store") as GameObject;
        if (store != null)
            UIEventListener.Get(store).onClick = go => WindowStack.Instance.OpenWindow(WindowResId.HouseStorePanel);
    }
}
