using Civil.Data;
using System;
using UnityEngine;

/// <summary>
/// Shows the main screen's function entries by progress: a child named after one of
/// <see cref="EFunctions"/> is shown only while that function is open, checked when the big map
/// asks for it.
/// </summary>
public class FunctionOpen : WindowControl
{
    public const string CheckEvent = "fo_need_check_function_open";

    public override void Initialize()
    {
        base.Initialize();
        Messenger.AddListener(CheckEvent, Check);
    }

    public void Check()
    {
        foreach (EFunctions function in Enum.GetValues(typeof(EFunctions)))
        {
            Transform entry = FindTransform(transform, function.ToString());
            if (entry != null)
                entry.gameObject.SetActive(GlobalData.FunctionOpenVO.GetState(function));
        }
    }

    public override void Dispose()
    {
        Messenger.RemoveListener(CheckEvent, Check);
    }
}
