using UnityEngine;

/// <summary>
/// Shows the kept log lines on screen once the player turns it on ("@logger" in the chat).
/// </summary>
public class LoggerView : SingletonMono<LoggerView>
{
    public bool isLogger;

    void OnGUI()
    {
        if (isLogger)
            GUILayout.Label(LoggerReport.Instance.GetLogFileContent());
    }
}
