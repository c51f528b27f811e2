using UnityEngine;

/// <summary>
/// One row of the gang log: the member's job and the text.
/// </summary>
public class GangLogItem : MonoBehaviour
{
    public GangLogVo data;

    public void SetData(GangLogVo vo)
    {
        data = vo;
        UILabel label = GetComponentInChildren<UILabel>();
        if (label != null)
            label.text = vo.log;
    }
}
