using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the game's log lines from the start (up to <see cref="MaxLines"/>) so the player can send
/// them from the chat panel.
/// </summary>
public class LoggerReport
{
    public const int MaxLines = 2000;
    private static LoggerReport instance;
    private readonly Queue<string> lines = new Queue<string>();

    public static LoggerReport Instance
    {
        get { return instance ?? (instance = new LoggerReport()); }
    }

    private LoggerReport()
    {
        Application.logMessageReceived += (text, stackTrace, type) =>
        {
            lines.Enqueue(type + ": " + text);
            while (lines.Count > MaxLines)
                lines.Dequeue();
        };
    }

    public string GetLogFileContent()
    {
        return string.Join("\n", lines);
    }
}
