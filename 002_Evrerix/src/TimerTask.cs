using System;

/// <summary>
/// An action TimerTaskManager runs at Due, and again every Interval when it loops.
/// </summary>
public class TimerTask
{
    public TimerTask(Action action, float interval, bool loop, float due)
    {
        Action = action;
        Interval = interval;
        Loop = loop;
        Due = due;
    }

    public Action Action { get; private set; }
    public float Interval { get; private set; }
    public bool Loop { get; private set; }
    public float Due { get; set; }
}
