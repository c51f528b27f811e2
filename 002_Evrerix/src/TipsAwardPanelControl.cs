/*
 * Plays the sweep reward animation. It clears the container, counts rewards with a positive
 * amount, sizes the background and centers the grid for that count, then spawns one cell per
 * reward with a short scale pop in turn. Afterwards it moves all cells toward one fixed point,
 * hides the panel and runs the optional callback. Cells are clones of a template child laid out in
 * rows of seven, 120 units apart. ShowSweepAward restarts the coroutine and overwrites the stored
 * callback, so a new call cancels a run still in progress along with its pending callback.
 */
using Config;
using DataType;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
/// <summary>
/// 政务中心扫荡奖励控制面板类
/// </summary>
public class TipsAwardPanelControl : MonoBehaviour
{
    private Transform myTrans;
    private Transform container;
    /// <summary> 扫荡奖励预制体 </summary>
    private GameObject awardGameObject;
    /// <summary>
    /// Base step in seconds: each cell grows for 0.03 s, then shrinks while the loop waits 0.07 s
    /// more, giving 0.1 s per cell.
    /// </summary>
    private float detalTime = 0.1f;
    private Vector3 scaleVector3 = Vector3.one * 1.3f;
    /// <summary>
    /// lineNum is cells per row; containerOffset 60 is half the 120 cell spacing and shifts the
    /// container back half a cell per extra column or row, which centers the grid.
    /// </summary>
    private int lineNum = 7;
    private int containerOffset = 60;
    private Vector3 containerOffsetVector;
    private Vector3 containerOffsetVectorY;
    private Vector3 bagVector3 = new Vector3(600f, -300f);
    private List<CitySweepAwardControl> controls;
    private System.Action callBack;
    private UISprite bg;
    private int bgHeight;
    private void Awake()
    {
        myTrans = transform;
        container = myTrans.FindChild("Container");
        bg = myTrans.FindChild("Bg").GetComponent<UISprite>();
        awardGameObject = myTrans.FindChild("SweepAward").gameObject;
        containerOffsetVector = new Vector3(-containerOffset, 0, 0);
        containerOffsetVectorY = new Vector3(0, containerOffset, 0);
        controls = new List<CitySweepAwardControl>();
        // The base height is captured once, so each run resizes from it instead of growing on
        // repeats.
        bgHeight = bg.height;
    }
    /// <summary>
    /// 显示扫荡奖励
    /// </summary>
    public void ShowSweepAward()
    {
        ShowSweepAward(null);
    }

    public void ShowSweepAward(System.Action callAction)
    {
        callBack = callAction;
        this.gameObject.SetActive(true);
        // Removes the first child childCount times; DestroyImmediate takes it out at once, so
        // GetChild(0) is always the next remaining child.
        for (int i = container.childCount; i > 0; i--)
        {
            DestroyImmediate(container.GetChild(0).gameObject);
        }
        // Stopping by name ends a run started the same way, so its cells and callback do not mix
        // with the new one.
        StopCoroutine("ShowAwardItem");
        StartCoroutine("ShowAwardItem", GlobalData.CitySystemVo.TotalSweepVo);
    }
    private System.Collections.IEnumerator ShowAwardItem(CitySystemSweepVo sweepVo)
    {
        // index counts the entries with a positive amount, the ones that get a cell.
        int index = 0;
        // The values are copied to a list so both passes below walk them in the same order.
        List<SweepGoodItemVo> list_goods = sweepVo.TotalGoodItemVos.Values.ToList();
        int count = list_goods.Count;
        for (int i = 0; i < count; i++)
        {
            SweepGoodItemVo good = list_goods[i];
            if (good.GoodNum > 0)
            { 
                index++;
            }
        }
        int t_index = index;
        // t_line is the index of the last row, e.g. 10 rewards give (10-1)/7 = 1, so two rows.
        // With no rewards, both stay 0 and no cells are made.
        int t_line = (index - 1) / lineNum;
        bg.height = bgHeight;
        if (index > lineNum)
        {
            // Each extra row adds 120 to the base height, e.g. 10 rewards give 1*60*2 + base;
            // t_index is then capped at 7 columns.
            bg.height = t_line * containerOffset * 2 + bgHeight;
            t_index = lineNum;
        }
        // For 10 rewards: 7 columns and 1 extra row move the container to (-360, 60, 0), centering
        // a grid 720 wide and 120 tall.
        container.localPosition = (t_index - 1) * containerOffsetVector + t_line * containerOffsetVectorY;
        int itemIndex = 0;
        controls.Clear();
        for (int i = 0; i < count; i++)
        {
            SweepGoodItemVo good = list_goods[i];
            if (good.GoodNum > 0)
            {
                // Four fixed model ids get their own display calls; any other id is shown as an
                // item with its quality. Every branch uses the same pop timing.
                if (good.GoodModelId == 900101)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject, 120);
                    awardControl.ShowDiamond(good.GoodNum);
                    controls.Add(awardControl);
                    // Grows to 1.3x over 0.03 s, then shrinks back over 0.03 s; the 0.07 s wait
                    // after the shrink starts sets the 0.1 s pace per cell.
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 3 / 10);
                    yield return new WaitForSeconds(detalTime * 3 / 10);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 3 / 10);
                    yield return new WaitForSeconds(detalTime * 7 / 10);
                }
                else if (good.GoodModelId == 900108)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject, 120);
                    awardControl.ShowStrategosExp(good.GoodNum);
                    controls.Add(awardControl);
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 3 / 10);
                    yield return new WaitForSeconds(detalTime * 3 / 10);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 3 / 10);
                    yield return new WaitForSeconds(detalTime * 7 / 10);
                }
                else if (good.GoodModelId == 900107)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject, 120);
                    awardControl.ShowGangCoin(good.GoodNum);
                    controls.Add(awardControl);
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 3 / 10);
                    yield return new WaitForSeconds(detalTime * 3 / 10);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 3 / 10);
                    yield return new WaitForSeconds(detalTime * 7 / 10);
                }
                else if (good.GoodModelId == 900103)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject, 120);
                    awardControl.ShowDebris(good.GoodNum);
                    controls.Add(awardControl);
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 3 / 10);
                    yield return new WaitForSeconds(detalTime * 3 / 10);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 3 / 10);
                    yield return new WaitForSeconds(detalTime * 7 / 10);
                }
                else
                {
                    CitySweepAwardControl control = CreateItem(itemIndex++, container.gameObject, 120);
                    control.ShowItem(good.GoodModelId, good.GoodNum, good.GoodQuality);
                    controls.Add(control);
                    LeanTween.scale(control.gameObject, scaleVector3, detalTime * 3 / 10);
                    yield return new WaitForSeconds(detalTime * 3 / 10);
                    LeanTween.scale(control.gameObject, Vector3.one, detalTime * 3 / 10);
                    yield return new WaitForSeconds(detalTime * 7 / 10);
                }
            }
        }
        // Pause 0.2 s after the last cell before the cells start moving.
        yield return new WaitForSeconds(detalTime * 2);
        for (int i = 0; i < itemIndex; i++)
        {
            // The target is bagVector3 minus the container offset. For an unscaled, unrotated
            // container, every cell therefore ends at the same panel-space point whatever
            // centering was applied; the move takes 0.1 s.
            LeanTween.moveLocal(controls[i].gameObject, bagVector3 - container.localPosition, detalTime);
        }
        yield return new WaitForSeconds(detalTime * 2);
        // The panel hides 0.2 s after the move starts, and only then does the callback run.
        gameObject.SetActive(false);
        if(callBack != null)
        {
            callBack();
        }
    }
    /// <summary>
    /// 设置Item物体
    /// </summary>
    private CitySweepAwardControl CreateItem(int i, GameObject go, int spacex = 120)
    {
        GameObject trans = NGUITools.AddChild(go, awardGameObject);
        CitySweepAwardControl control = trans.AddComponent<CitySweepAwardControl>();
        trans.SetActive(true);
        // Cell i goes to column i % 7 and row i / 7, e.g. i = 9 lands at (240, -120, 0) with 120
        // spacing.
        trans.transform.localPosition = new Vector3(spacex * (i % lineNum), -spacex * Mathf.FloorToInt(i * 1.0f / lineNum), 0);
        trans.transform.parent = go.transform;
        return control;
    }
}
