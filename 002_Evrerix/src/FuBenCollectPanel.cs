/*
 * Hosts eight fixed entry buttons, Item0 to Item7, and wraps each in a FuBenSingleItem that keeps
 * a reference back to this panel. Show asks the server for entry info, and the UPDATE_FUBEN_INFO
 * event then hands the received entries to the buttons by index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Civil.Const;

/// <summary>
/// 伊祁副本收集
/// </summary>
public class FuBenCollectPanel : JallavanDialogBase
{
    private UISprite backBtn;
    private UILabel lblTitle;

    //8个按钮
    private GameObject[] items;

    //子窗体prefab
    private GameObject itemPrefab;

    private List<GameObject> fubenObjList;

    private List<FuBenSingleItem> fuBenList;

    protected override void Initialize()
    {
        base.Initialize();
        backBtn = Find("backBtn") as UISprite;
        lblTitle = Find("lblTitle") as UILabel;
        // StartCoroutine runs the coroutine up to its first yield at once, so all eight items
        // exist before Initialize returns.
        StartCoroutine(InitFuBenObj());
        lblTitle.text = LS.Str("yiji_taitou");
        UIEventListener.Get(backBtn.gameObject).onClick += OnClickClose;
        Messenger.AddListener(RelicEvent.UPDATE_FUBEN_INFO.ToString(), UpdateFuBenInfo);
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(RelicEvent.UPDATE_FUBEN_INFO.ToString(), UpdateFuBenInfo);
    }

    /// <summary>
    /// 初始化副本按钮
    /// </summary>
    private IEnumerator InitFuBenObj()
    {
        items = new GameObject[8];
        fuBenList = new List<FuBenSingleItem>();
        int i = 0;
        int n = items.Length;
        while (i < n)
        {
            items[i] = Find("Item" + i) as GameObject;
            FuBenSingleItem fuBenItemObj = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<FuBenSingleItem>(items[i], string.Empty);
            fuBenItemObj.Initialize();
            // Items pass this panel as the parent when they open other windows.
            fuBenItemObj.fuBenCollectPanel = this;
            fuBenList.Add(fuBenItemObj);
            i++;
        }
        yield return null;
    }

    protected override void Show()
    {
        base.Show();
        FuBenCollectModel.Instance.CG_GET_FUBEN_INFO();
    }

    /// <summary>
    /// 协议返回更新副本数量
    /// </summary>
    private void UpdateFuBenInfo()
    {
        // The listener stays registered while the panel is hidden, and updates that arrive then
        // are dropped.
        if (!gameObject.activeInHierarchy)
            return;
        List<FuBenItem> fuBenDataList = GlobalData.FuBenCollectManager.FuBenDataList;
        // Button i is paired with data entry i, so FuBenDataList must hold at least as many
        // entries as there are buttons.
        for (int i = 0, imax = fuBenList.Count; i < imax; i++)
        {
            FuBenSingleItem fuBenObj = fuBenList[i];
            fuBenObj.UpdateInfoData(fuBenDataList[i]);
        }
    }

    private void OnClickClose(GameObject go)
    {
        Close();
    }
}
