using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The server's clock in milliseconds: the time the server last gave, moved on by the game's clock since then.
/// Actions registered for a server time run once it is reached.
/// </summary>
public class TimeManager : SingletonMono<TimeManager>
{
    private long serverBase;
    /// <summary>The server time (ms) at which the next point of fatigue comes back, as the server last told.</summary>
    private long nextFatigueAt;
    private float localBase;
    private readonly List<KeyValuePair<long, Action>> alarms = new List<KeyValuePair<long, Action>>();

    public long serverTimeNow
    {
        get { return serverBase + (long)((Time.realtimeSinceStartup - localBase) * 1000); }
    }

    /// <summary>Takes the server's time (milliseconds) as now.</summary>
    public void SetServerTime(long milliseconds)
    {
        serverBase = milliseconds;
        localBase = Time.realtimeSinceStartup;
    }

    /// <summary>Seconds left until the next fatigue point, counting down from the server's answer (none: 0).</summary>
    public int NextFatigueRemainingTime
    {
        get { return (int)System.Math.Max(0, (nextFatigueAt - serverTimeNow + 999) / 1000); }
    }

    /// <summary>Takes the server's countdown to the next fatigue point (seconds).</summary>
    public void SetNextFatigue(int seconds)
    {
        nextFatigueAt = serverTimeNow + seconds * 1000L;
    }

    public void Register(long serverTime, Action action)
    {
        alarms.Add(new KeyValuePair<long, Action>(serverTime, action));
    }

    public void UnRegister(long serverTime, Action action)
    {
        alarms.RemoveAll(a => a.Key == serverTime && a.Value == action);
    }

    private void Update()
    {
        long now = serverTimeNow;
        foreach (KeyValuePair<long, Action> alarm in alarms.ToArray())
        {
            if (alarm.Key > now || !alarms.Contains(alarm))
                continue;
            alarms.Remove(alarm);
            alarm.Value();
        }
    }

    /// <summary>Seconds as "hh:mm:ss".</summary>
    public static string FormatTime(long seconds)
    {
        if (seconds < 0)
            seconds = 0;
        return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }
}
