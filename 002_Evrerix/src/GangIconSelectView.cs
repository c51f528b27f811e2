using System;
using UnityEngine;

/// <summary>
/// Lets the gang leader pick the gang's icon: each child named after an icon id picks it, hands it
/// to <see cref="setIcon"/> and closes the view.
/// </summary>
public class GangIconSelectView : MonoBehaviour
{
    public Action<int> setIcon;

    void Start()
    {
        foreach (Transform child in transform)
        {
            int iconId;
            if (!int.TryParse(child.name, out iconId))
                continue;
            UIEventListener.Get(child.gameObject).onClick = go =>
            {
                if (setIcon != null)
                    setIcon(iconId);
                gameObject.SetActive(false);
            };
        }
    }
}
