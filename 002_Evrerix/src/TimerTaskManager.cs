using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs actions after a delay (Register) or every interval (RegisterLoop), on the frame loop; an action is
/// registered once, and UnRegister drops it (by the action or the task that registering returned).
/// </summary>
public class TimerTaskManager : SingletonMono<TimerTaskManager>
{
    private readonly List<TimerTask> tasks = new List<TimerTask>();

    public TimerTask Register(Action action, float delay)
    {
        return Add(action, delay, false);
    }

    public TimerTask RegisterLoop(Action action, float interval)
    {
        return Add(action, interval, true);
    }

    public void UnRegister(TimerTask task)
    {
        tasks.Remove(task);
    }

    public void UnRegister(Action action)
    {
        tasks.RemoveAll(t => t.Action == action);
    }

    public bool IsRegistered(Action action)
    {
        return tasks.Exists(t => t.Action == action);
    }

    private TimerTask Add(Action action, float time, bool loop)
    {
        UnRegister(action);
        TimerTask task = new TimerTask(action, time, loop, Time.time + time);
        tasks.Add(task);
        return task;
    }

    private void Update()
    {
        foreach (TimerTask task in tasks.ToArray())
        {
            if (!tasks.Contains(task) || task.Due > Time.time)
                continue;
            if (task.Loop)
                task.Due += Mathf.Max(task.Interval, Time.deltaTime);
            else
                tasks.Remove(task);
            task.Action();
        }
    }
}
