/*
 * Runs UI actions one at a time in priority order. Callers queue ActionPriority entries in the
 * static ActionPriorityList, which re-sorts on each add so that lower priority values come first.
 * When the big map disappears, UIPriorityManager adopts that same list, and a per-frame loop
 * starts the first entry whenever busy is false. Starting an entry sets busy, and the loop never
 * clears it. The action, or something it shows such as UpgradeLevelEffect, must set busy back to
 * false before the next entry can run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 动作优先级实体
/// </summary>
public class ActionPriority
{
    /// <summary>
    /// 优先级
    /// </summary>
    public UIPriority priority;
    /// <summary>
    /// 动作
    /// </summary>
    public System.Action action;
    /// <summary>
    /// 要关闭的GameObject
    /// </summary>
    public GameObject go;

    public ActionPriority(UIPriority p, System.Action a, GameObject gameObject = null)
    {
        priority = p;
        action = a;
        go = gameObject;
    }
}

/// <summary>
/// 优先级队列
/// </summary>
public class ActionPriorityList
{
    /// <summary>
    /// 正序容器
    /// </summary>
    public static List<ActionPriority> list = new List<ActionPriority>();

    /// <summary>
    /// 将元素增加到队列中
    /// </summary>
    /// <param name="ap"></param>
    public static void Add(ActionPriority ap)
    {
        // List.Sort is not stable, so entries of equal priority have no guaranteed order.
        list.Add(ap);
        //进行排序，并设置规则
        list.Sort(AscendingSort);
    }

    /// <summary>
    /// 比较规则,进行正序排列
    /// </summary>
    /// <param name="a1"></param>
    /// <param name="a2"></param>
    /// <returns></returns>
    static int AscendingSort(ActionPriority a1, ActionPriority a2)
    {
        int x1 = (int)a1.priority;
        int x2 = (int)a2.priority;
        if (x1 > x2)
        {
            return 1;
        }
        else if(x1 < x2)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
}


public class UIPriorityManager : SingletonMono<UIPriorityManager>
{
    /// <summary>
    /// 是否有任务在执行
    /// </summary>
    [HideInInspector]
    public bool busy = false;

    /// <summary>
    /// 现在正在执行的动作
    /// </summary>
    public ActionPriority Current;

    /// <summary>
    /// 队列中的停泊动作数量
    /// </summary>
    public int ListCount
    {
        get
        {
            // Before StartWork this counts the manager's own empty list; after it, the shared
            // static list.
            return this.list.Count;
        }
    }

    /// <summary>
    /// 队列
    /// </summary>
    private List<ActionPriority> list = new List<ActionPriority>();


    private void Awake()
    {
        Messenger.AddListener(BigMapEvent.OnBigMapDisappear.ToString(), StartWork);
    }

    public void Reset()
    {
        // Clears busy and empties whichever list is held, which after StartWork is the shared
        // static list.
        busy = false;
        list.Clear();
    }

    IEnumerator Loop()
    {
        while (true)
        {
            yield return null;

            if (!busy)
            {
                if (list.Count > 0)
                {
                    busy = true;
                    Current = list[0];
                    // The entry runs before it is removed, and removal is by reference. An action
                    // that adds entries and re-sorts the list therefore still has its own entry
                    // removed.
                    list[0].action();
                    list.Remove(Current);
                }
                else
                {
                    Current = null;
                }
            }
        }
    }

    public void StartWork()
    {
        // Takes the static list by reference, so later ActionPriorityList.Add calls reach the loop
        // directly.
        list = ActionPriorityList.list;
        StartCoroutine(Loop());
    }

    public void StopWork()
    {
        // Stops the loop but keeps busy and the queued entries.
        Current = null;
        StopAllCoroutines();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(BigMapEvent.OnBigMapDisappear.ToString(), StartWork);
    }
}
