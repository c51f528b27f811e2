/*
 * Plays the accumulated sweep rewards as an animated grid. ShowSweepAward clears old cells and
 * restarts the ShowAwardItem coroutine. The coroutine counts entries with a positive amount to
 * size the background and centre the container. It then creates one cell per entry with a short
 * pop, flies all cells to bagVector3, hides the panel and invokes the stored callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SweepAwardPanel : DomamolDialogBase 
{
    private UISprite bg;
    private Transform container;

    private GameObject awardGameObject;
    private Vector3 containerOffsetVector;
    private Vector3 containerOffsetVectorY;

    /// <summary>
    /// Point the cells fly to at the end, in the container's parent space.
    /// </summary>
    private Vector3 bagVector3 = new Vector3(600, -300);
    /// <summary>
    /// Base time unit. Each cell takes 0.03 s to grow and 0.07 s more after shrinking starts, so
    /// 0.1 s per cell.
    /// </summary>
    private float detalTime = 0.1f;

    private Vector3 scaleVector3 = Vector3.one*1.3f;
    /// <summary>
    /// Cells per row. containerOffset is half the 120 cell spacing that CreateItem uses, which is
    /// what centring relies on.
    /// </summary>
    private int lineNum = 7;
    private int containerOffset=60;

    private List<CitySweepAwardControl> controls; 

    /// <summary>
    /// Enabling always restarts the animation with no callback. When ShowSweepAward activates the
    /// panel, this nested call runs first, and the outer call then sets its own callback and
    /// restarts the coroutine.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        ShowSweepAward(null);
    }

    protected override void Initialize()
    {
        base.Initialize();
        container = (Find("Container") as GameObject).transform;
        bg = Find("Bg") as UISprite;
        awardGameObject = Find("SweepAward") as GameObject;
        containerOffsetVector = new Vector3(-containerOffset, 0, 0);
        containerOffsetVectorY = new Vector3(0, containerOffset, 0);
        controls=new List<CitySweepAwardControl>();
        // Saved base height, so every run resets the background before growing it.
        bgHeight = bg.height;
    }

    private int bgHeight;

    private Action callBack;

    public void ShowSweepAward(Action callAction)
    {
        gameObject.SetActive(true);
        callBack = callAction;
        // Removes child 0 once per child. DestroyImmediate detaches it at once, so index 0 is
        // always the next one.
        for (int i = container.childCount; i > 0; i--)
        {
            DestroyImmediate(container.GetChild(0).gameObject);
        }
        // Stopping by name cancels an unfinished run; it works because the coroutine is also
        // started by name.
        StopCoroutine("ShowAwardItem");
        StartCoroutine("ShowAwardItem", GlobalData.CitySystemVo.TotalSweepVo);
    }

    private IEnumerator ShowAwardItem(CitySystemSweepVo sweepVo)
    {
        int index = 0;
        var list_goods = sweepVo.TotalGoodItemVos.Values.ToList();
        var length = list_goods.Count;
        for (var i = 0; i < length; i++)
        {
            var good = list_goods[i];
            if (good.GoodNum > 0)
            {
                // Each entry with a positive amount gets one cell, so it takes one slot.
                index++;
            }
        }
        // t_index becomes the cell count of the widest row.
        int t_index = index;
        // Example: 16 slots gives 15/7 = 2 extra rows, so the background grows by 2*60*2 = 240 and
        // the row is capped at 7 wide.
        int t_line = (index - 1)/lineNum;
        bg.height = bgHeight;
        if (index>lineNum)
        {
            bg.height = t_line * containerOffset * 2 + bgHeight;
            t_index = lineNum;
        }
        // Shifts the container left by half the grid width and up by half its height. Example: 3
        // cells give t_index 3 and t_line 0, so x = -120, and cells at 0, 120 and 240 centre on 0.
        container.localPosition = (t_index - 1) * containerOffsetVector + t_line * containerOffsetVectorY;
        int itemIndex = 0;
        controls.Clear();
        for (var i = 0; i < length; i++)
        {
            var good = list_goods[i];
            if (good.GoodNum>0)
            {
                //现创建Item
                if (good.GoodModelId == 900101)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowDiamond(good.GoodNum);
                    controls.Add(awardControl);
                    // Grows to 1.3x, waits, then shrinks back while the extra wait spaces out the
                    // next cell.
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime*0.7f);
                }
                else if (good.GoodModelId == 900108) //将领经验
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowStrategosExp(good.GoodNum);
                    controls.Add(awardControl);

                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                else if (good.GoodModelId == 900107) //军团币
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowGangCoin(good.GoodNum);
                    controls.Add(awardControl);

                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                else if (good.GoodModelId == 900103) //碎片
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowDebris(good.GoodNum);
                    controls.Add(awardControl);

                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                else if (good.GoodModelId != 900101 && good.GoodModelId != 900108 && good.GoodModelId != 900107 && good.GoodModelId != 900103)
                {
                    CitySweepAwardControl control = CreateItem(itemIndex++, container.gameObject);
                    control.ShowItem(good.GoodModelId, good.GoodNum, good.GoodQuality);
                    controls.Add(control);
                    LeanTween.scale(control.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(control.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                                
            }
        }
        // Pause after the last cell before the fly-out.
        yield return new WaitForSeconds(detalTime*2);

        for (int j = 0; j < itemIndex; j++)
        {
            // Subtracting container.localPosition turns bagVector3 into container-local space, so
            // every cell flies to the same point. itemIndex equals controls.Count here.
            LeanTween.moveLocal(controls[j].gameObject,bagVector3 - container.localPosition, detalTime);
        }
        yield return new WaitForSeconds(detalTime * 2);
        // Hides the panel before the callback, so the callback sees it closed.
        gameObject.SetActive(false);
        if (callBack!=null)
        {
            callBack();
        }

    }

    /// <summary>
    /// Change parent 用i计算item位置
    /// </summary>
    private CitySweepAwardControl CreateItem(int i, GameObject go, int spacex = 120)
    {
        // Clones the template awardGameObject under go. The clone is activated, so the template
        // itself may stay hidden.
        GameObject item = NGUITools.AddChild(go, awardGameObject);
        CitySweepAwardControl control = item.AddComponent<CitySweepAwardControl>();
        item.SetActive(true);
        // Row-major layout. Example: i = 8 gives column 1 and row 1, at (120, -120).
        item.transform.localPosition = new Vector3(spacex*(i%lineNum), -spacex*(Mathf.FloorToInt(i*1.0f/lineNum)), 0);
        item.transform.parent = go.transform;
        return control;
    }

    protected override void Hide()
    {
        Close();
    }
}
