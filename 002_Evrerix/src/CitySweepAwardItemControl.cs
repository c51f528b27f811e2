/*
 * Plays one row of a sweep result. A times label and an exp/gold container slide in from 600 units
 * off their resting x, and then each good in the sweep's list with a positive count is shown. Two
 * ids only update the exp and gold labels. Every other good gets its own CitySweepAwardControl,
 * cloned from a template child and laid out in a 7-column grid, and each icon pops to 1.3 scale
 * and back in turn. When all goods are done, the grid height is stored in ItemHeight and
 * SHOW_PARENT_PANEL is broadcast.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Civil.Data;

public class CitySweepAwardItemControl : MonoBehaviour
{
    UILabel label_times;

    GameObject itemPrefab;
    GameObject container;

    /// <summary>
    /// Columns per grid row. CreateItem uses it for positions, and the end of ShowAwardItem uses it
    /// for the row count behind ItemHeight.
    /// </summary>
    int lineNum = 7;

    /// <summary>
    /// Public grid height, overwritten at the end of each playback from the number of icons
    /// created.
    /// </summary>
    public float ItemHeight = -175;

    /// <summary>
    /// Base step in seconds. Each slide-in takes one step, and each icon pop takes one step in
    /// total before the next icon appears.
    /// </summary>
    public float detalTime = 0.1f;

    Vector3 label_times_position;
    Vector3 label_times_first_position;

    Transform expContainer;
    UILabel label_exp;
    UILabel label_gold;
    Vector3 expContainer_position;
    Vector3 expContainer_first_position;

    Vector3 scaleVector3 = Vector3.one * 1.3f;

    void Awake()
    {
        label_times = transform.FindChild("Sprite_Times/Label_Times").GetComponent<UILabel>();
        expContainer = transform.FindChild("Sprite_Times/ExpContainer");
        label_exp = expContainer.FindChild("Label_Exp").GetComponent<UILabel>();
        label_gold = expContainer.FindChild("Label_Gold").GetComponent<UILabel>();

        itemPrefab = transform.FindChild("CitySweepAward").gameObject;
        container = transform.FindChild("Container").gameObject;

        // Resting positions are saved before anything moves. The start points are 600 units to the
        // left of rest for the label and 600 units to the right for the container.
        label_times_position = label_times.transform.localPosition;
        label_times_first_position = label_times_position;
        label_times_first_position.x -= 600;

        expContainer_position = expContainer.localPosition;
        expContainer_first_position = expContainer_position;
        expContainer_first_position.x += 600;
    }

    /// <summary>
    /// Moves both headers to their off-screen start points and starts the coroutine. Awake must
    /// already have run, since it fills every field used here.
    /// </summary>
    internal void Show(CitySystemSweepVo sweepVo)
    {
        AudioManager.Play(AudioEnum.Audio_Low_Goods);
        // The sweep's Times value, written by GetBigSimpleChaneseNumber, sits between two
        // localized strings.
        label_times.text = LS.Str("file_cs_CitySweepAwardItemControl_0") + GameUtils.GetBigSimpleChaneseNumber((int)sweepVo.Times) + LS.Str("file_cs_CitySweepAwardItemControl_1");
        label_times.transform.localPosition = label_times_first_position;
        expContainer.localPosition = expContainer_first_position;
        StartCoroutine(ShowAwardItem(sweepVo));
    }

    IEnumerator ShowAwardItem(CitySystemSweepVo sweepVo)
    {
        LeanTween.moveLocalX(label_times.gameObject, label_times_position.x, detalTime).setEase(LeanTweenType.easeOutBack);
        yield return new WaitForSeconds(detalTime);

        LeanTween.moveLocalX(expContainer.gameObject, expContainer_position.x, detalTime).setEase(LeanTweenType.easeOutBounce);
        yield return new WaitForSeconds(detalTime);

        int itemIndex = 0;

        // Both labels start at "0" and stay at "0" if no matching good has a positive count.
        label_exp.text = "0";
        label_gold.text = "0";

        int count = sweepVo.GoodList.Count;
        for (int i = 0; i < count; i++)
        {
            SweepGoodItemVo good = sweepVo.GoodList[i];
            // Goods with a zero or negative count are skipped entirely and take no grid slot.
            if (good.GoodNum > 0)
            {
                // exp
                if (good.GoodModelId == 900106)
                {
                    // A later good with the same id overwrites the label rather than adding to it.
                    label_exp.text = good.GoodNum > 0 ? "+" + good.GoodNum : "0";
                    continue;
                }
                // gold
                if (good.GoodModelId == 900102)
                {
                    label_gold.text = good.GoodNum > 0 ? "+" + good.GoodNum : "0";
                    continue;
                }

                // diamond
                if (good.GoodModelId == 900101)
                {
                    // Each icon good takes the next slot. The icon scales up over 0.3 steps, then
                    // scales back over 0.3 steps while the loop waits 0.7 steps. One pop therefore
                    // costs one step, 0.1 s by default, before the next icon appears.
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowDiamond( good.GoodNum);
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                else if (good.GoodModelId == 900108)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowStrategosExp( good.GoodNum);
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                else if (good.GoodModelId == 900107)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowGangCoin( good.GoodNum);
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                else if (good.GoodModelId == 900103)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowDebris( good.GoodNum);
                    LeanTween.scale(awardControl.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(awardControl.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
                else if (good.GoodModelId == 900105)
                {
                    CitySweepAwardControl awardControl = CreateItem(itemIndex++, container.gameObject);
                    awardControl.ShowRation( good.GoodNum);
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
                    LeanTween.scale(control.gameObject, scaleVector3, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.3f);
                    LeanTween.scale(control.gameObject, Vector3.one, detalTime * 0.3f);
                    yield return new WaitForSeconds(detalTime * 0.7f);
                }
            }
        }
        // Only icon goods count toward the height. For example, 8 icons give ceil(8 / 7) = 2 rows
        // and an ItemHeight of -280, and no icons give 0.
        yield return new WaitForSeconds(detalTime * 3);
        ItemHeight = -140 * Mathf.Ceil(itemIndex * 1.0f / lineNum);
        Messenger.Broadcast(CitySystemModuleEvent.SHOW_PARENT_PANEL.ToString());
    }

    /// <summary>
    /// Clones the template under go and places slot i at column i % 7 and row i / 7, spacex units
    /// apart. With the default 120, slot 8 lands at (120, -120). The component is added before the
    /// clone is activated, and in either order Unity has run its Awake by the time the caller uses
    /// the returned control.
    /// </summary>
    private CitySweepAwardControl CreateItem(int i, GameObject go, int spacex = 120)
    {
        GameObject itemInstace = NGUITools.AddChild(go, itemPrefab);
        CitySweepAwardControl control = itemInstace.AddComponent<CitySweepAwardControl>();
        itemInstace.SetActive(true);
        itemInstace.transform.localPosition = new Vector3(spacex * (i % lineNum), -(spacex) * Mathf.FloorToInt(i * 1.0f / lineNum));
        itemInstace.transform.parent = go.transform;
        return control;
    }
}
