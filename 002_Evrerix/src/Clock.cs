using System;
using UnityEngine;

/// <summary>
/// Counts seconds down on its object: each second it hands the seconds left to the tick, and at zero calls
/// OnFinish. It can be paused, resumed and stopped.
/// </summary>
public class Clock : MonoBehaviour
{
    public Action OnFinish;
    private Action<long> tick;
    private long left;
    private float nextTick;
    private bool running;
    private bool paused;

    public long Left
    {
        get { return left; }
    }

    public void CountDown(Action<long> onTick, long seconds)
    {
        tick = onTick;
        left = seconds;
        running = true;
        paused = false;
        nextTick = Time.time + 1;
        if (tick != null)
            tick(left);
    }

    public void PauseCount()
    {
        paused = true;
    }

    public void ResumeCount()
    {
        paused = false;
        nextTick = Time.time + 1;
    }

    public void StopCount()
    {
        running = false;
    }

    private void Update()
    {
        if (!running || paused || Time.time < nextTick)
            return;
        nextTick += 1;
        left--;
        if (left > 0)
        {
            if (tick != null)
                tick(left);
            return;
        }
        left = 0;
        running = false;
        if (tick != null)
            tick(0);
        if (OnFinish != null)
            OnFinish();
    }
}
