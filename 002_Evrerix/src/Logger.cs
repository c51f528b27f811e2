using System;
using UnityEngine;

/// <summary>
/// Writes a class's log lines to the Unity log, each behind the class's name.
/// </summary>
public class Logger
{
    private readonly string name;

    public Logger(Type type)
    {
        name = type.Name;
    }

    public void Debug(object message)
    {
        UnityEngine.Debug.Log("[" + name + "] " + message);
    }

    public void Error(object message)
    {
        UnityEngine.Debug.LogError("[" + name + "] " + message);
    }
}
