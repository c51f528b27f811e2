/*
 * Shows this button's red dot whenever any red dot among the children of the sibling bottom
 * container is active. Awake collects those child dots and hides this button's own dot. Update
 * then rechecks every 30 frames.
 */
using UnityEngine;
using System.Collections.Generic;

public class RedTipsButtonToggle : MonoBehaviour
{
    /// <summary>
    /// 计时器，每30帧更新一次
    /// </summary>
    private int times;

    /// <summary>
    /// 红点提示面板
    /// </summary>
    private GameObject goHint;

    /// <summary>
    /// 红点提示面板list
    /// </summary>
    private List<GameObject> goHintList;

    /// <summary>
    /// 通常情况下调用30帧更新一次。
    /// </summary>
    private int defaultTimes = 30;

    #region BUILT_IN

    private void Awake()
    {
        goHint = transform.Find("SpriteHint").gameObject;
        NGUITools.SetActive(goHint, false);

        // If the container is missing, goHintList stays null, so CheckRedTips always returns false
        // and the dot stays hidden.
        Transform goRoot = transform.parent.Find("BottomPanel/ContainerBottom");
        if (goRoot == null)
        {
            return;
        }

        goHintList = new List<GameObject>();
        for (int i = 0, max = goRoot.childCount; i < max; i++)
        {
            Transform item = goRoot.GetChild(i);
            // Only children that have children of their own are collected. Each of these must
            // contain a SpriteHint child, or .gameObject throws NullReferenceException.
            if (item.childCount > 0)
            {
                goHintList.Add(item.FindChild("SpriteHint").gameObject);
            }
        }
        times = defaultTimes;
    }

    private void Update()
    {
        // Counts down from 30, so the check runs on every 30th Update call.
        times--;
        if (times <= 0)
        {
            UpdateRedTips();
            times = defaultTimes;
        }
    }

    #endregion

    #region PRIVATE

    /// <summary>
    /// 显示红点
    /// </summary>
    private void UpdateRedTips()
    {
        NGUITools.SetActive(goHint, CheckRedTips());
    }

    /// <summary>
    /// 红点检测
    /// </summary>
    private bool CheckRedTips()
    {
        if (goHintList == null)
        {
            return false;
        }
        for (int i = 0, max = goHintList.Count; i < max; i++)
        {
            // activeInHierarchy means a dot hidden by an inactive parent does not count.
            if (goHintList[i].activeInHierarchy)
            {
                return true;
            }
        }
        return false;
    }

    #endregion



}
