/*
 * Shows the accumulated discovery sweep rewards from GlobalData.CityDiscoveryDataMng.TotalSweepVo
 * as a centred grid of pop-in icons. It then moves every icon toward one fixed point, hides the
 * panel and runs an optional callback. ShowSweepAward clears the previous icons, stops any running
 * playback and starts a new one, so a repeated call restarts the playback rather than overlapping
 * it. The coroutine first counts goods with a positive count to size the background and centre the
 * container. It then creates one CitySweepAwardControl per such good and keeps each in controls
 * for the final move.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public class DiscoveryTotalAwardPanel : JallavanDialogBase
{
    private int bgHeight;
    private UISprite bg;
    private Transform container;
    private GameObject awardGameObject;
    private Vector3 containerOffsetVector;
    private Vector3 containerOffsetVectorY;

    private System.Action callBack;
    private Coroutine showRoutine;

    private int lineNum = 7;
    /// <summary>
    /// Half the 120-unit icon spacing. It is used both to centre the columns and to grow the
    /// background for each extra row.
    /// </summary>
    private int containerOffset = 60;
    /// <summary>
    /// Point the icons fly to at the end, given in the container's parent space.
    /// </summary>
    private Vector3 bagVector3 = new Vector3(600, -300);

    float detalTime = 0.1f;

    Vector3 scaleVector3 = Vector3.one * 1.3f;

    List<CitySweepAwardControl> controls;
    protected override void Initialize()
    {
        base.Initialize();
        container = (Find("Container") as GameObject).transform;
        bg = Find("Bg") as UISprite;
        awardGameObject = Find("SweepAward") as GameObject;

        containerOffsetVector = new Vector3(-containerOffset, 0);
        containerOffsetVectorY = new Vector3(0, containerOffset);

        controls = new List<CitySweepAwardControl>();

        // The designed background height is saved once and used as the height for a single row.
        bgHeight = bg.height;
    }

    /// <summary>
    /// Every enable starts a playback with no callback. A later ShowSweepAward call replaces it
    /// with a playback that uses its own callback.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        ShowSweepAward(null);
    }

    public void ShowSweepAward(System.Action callAction)
    {
        gameObject.SetActive(true);
        callBack = callAction;

        // clear container
        for (int i = container.childCount; i > 0; i--)
        {
            // Destroys child 0 once for each original child. DestroyImmediate removes the child at
            // once, so the next child moves to index 0. Destroy would instead leave it in place
            // until the frame ends.
            DestroyImmediate(container.GetChild(0).gameObject);
        }

        // Stopping the old coroutine keeps two playbacks from adding icons to the same container.
        if (showRoutine != null)
        {
            StopCoroutine(showRoutine);
        }
        showRoutine = StartCoroutine(ShowAwardItem(GlobalData.CityDiscoveryDataMng.TotalSweepVo));
    }

    IEnumerator ShowAwardItem(DiscoverySweepVo sweepVo)
    {
        // Layout count: every good with a positive count reserves one slot.
        int index = 0;
        var list_goods = sweepVo.TotalGoodItemVos.Values.ToList();
        var list_count = list_goods.Count;
        for (int i = 0; i < list_count; i++)
        {
            SweepsGoodItemVo good = list_goods[i];
            if (good.GoodNum > 0)
            {
                index++;
            }
        }

        int _index = index;
        // Worked example with 10 goods: _line = 9 / 7 = 1 extra row, the background becomes
        // bgHeight + 120, _index is capped at 7, and the container sits at 6 * (-60, 0) + (0, 60)
        // = (-360, 60). That centres seven columns spaced 120 apart and lifts the grid by half a
        // row. With 3 goods, _line is 0 and the container sits at (-120, 0). With 0 goods, integer
        // division gives _line 0 and the container sits at (60, 0).
        int _line = (index - 1) / lineNum;


        bg.height = bgHeight;
        if (index > lineNum)
        {
            bg.height = _line * containerOffset * 2 + bgHeight;
            _index = lineNum;
        }

        container.localPosition = (_index - 1) * containerOffsetVector + _line * containerOffsetVectorY;

        int itemIndex = 0;
        // controls is cleared and refilled in creation order, so controls[i] is slot i for the
        // move loop below.
        controls.Clear();
        for (int i = 0; i < list_count; i++)
        {
            SweepsGoodItemVo good = list_goods[i];
            if (good.GoodNum > 0)
            {
                // diamond
                if (good.GoodModelId == 900101)
                {
                    // The pop is the same as in the sweep row: up to 1.3 scale over 0.3 steps,
                    // back over 0.3 steps, one step per icon. Here every positive good becomes an
                    // icon, and any id without its own branch goes through ShowItem.
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowDiamond( good.GoodNum);
                    controls.Add(awardControl);
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                else if (good.GoodModelId == 900108)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowStrategosExp( good.GoodNum);
                    controls.Add(awardControl);
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                else if (good.GoodModelId == 900107)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowGangCoin( good.GoodNum);
                    controls.Add(awardControl);
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                else if (good.GoodModelId == 900103)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowDebris( good.GoodNum);
                    controls.Add(awardControl);
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                else
                {
                    CitySweepAwardControl control = CreateItem(itemIndex++, container.gameObject);
                    // item icon : item prefab
                    control.ShowItem( good.GoodModelId, good.GoodNum, good.GoodQuality);
                    controls.Add(control);
                    LeanTween.scale(control.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(control.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
            }
        }
        yield return new WaitForSeconds(detalTime * 2);

        for (int i = 0; i < itemIndex; i++)
        {
            // All icons move at once to bagVector3 minus the container offset, so they meet at one
            // point in the parent's space. With the container at (-360, 60), each icon targets
            // (600, -300) - (-360, 60) = (960, -360) in container space.
            LeanTween.moveLocal(controls[i].gameObject, bagVector3 - container.localPosition, detalTime);
        }

        yield return new WaitForSeconds(detalTime * 2);
        // The panel hides itself before the callback runs.
        gameObject.SetActive(false);

        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// Uses the same grid placement as the sweep row: slot i at column i % 7 and row i / 7, with
    /// slots 120 units apart by default.
    /// </summary>
    private CitySweepAwardControl CreateItem(int i, GameObject go, int spacex = 120)
    {
        GameObject itemInstace = NGUITools.AddChild(go, awardGameObject);
        CitySweepAwardControl control = itemInstace.AddComponent<CitySweepAwardControl>();
        itemInstace.SetActive(true);
        itemInstace.transform.localPosition = new Vector3(spacex * (i % lineNum), -(spacex) * Mathf.FloorToInt(i * 1.0f / lineNum));
        itemInstace.transform.parent = go.transform;
        return control;
    }

    /// <summary>
    /// Hiding this dialog closes it through the base Close.
    /// </summary>
    protected override void Hide()
    {
        base.Close();
    }
}
