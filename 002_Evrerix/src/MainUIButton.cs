using System.Reflection;
using UnityEngine;

/// <summary>
/// The main screen's buttons: a child named after a window (a field of <see cref="WindowResId"/>)
/// opens that window when clicked.
/// </summary>
public class MainUIButton : WindowControl
{
    public override void Initialize()
    {
        base.Initialize();
        foreach (FieldInfo field in typeof(WindowResId).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            Transform button = FindTransform(transform, field.Name);
            WindowRes res = field.GetValue(null) as WindowRes;
            if (button == null || res == null)
                continue;
            UIEventListener.Get(button.gameObject).onClick = go =>
            {
                AudioManager.Play(AudioEnum.Audio_First_Window);
                WindowStack.Instance.OpenWindow(res);
            };
        }
    }
}
