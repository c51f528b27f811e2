/*
 * Drives the gang red dot from three sources. Apply-list network replies set it from the list
 * size, the apply event lights it, and the gang-info event copies HasApply. Each handler does
 * nothing unless the player is in a gang with a Job other than 0, and in that case the dot keeps
 * its last state. All listeners added in Awake are removed in OnDestroy.
 */
using UnityEngine;

/// <summary>
/// 帮派小红点
/// </summary>
public class RedTipsGang : MonoBehaviour
{
    // 红点面板
    private GameObject redTips;
    private bool isOpen;

    private void Awake()
    {
        redTips = transform.FindChild("SpriteHint").gameObject;
        NGUITools.SetActive(redTips, false);

        NetService.Add(C2035_GC_GET_APPLYES.CmdKey, GC_GET_APPLYES);
        Messenger.AddListener(GangEvent.GANG_I_APPLY.ToString(), OnShowRedTips);
        Messenger.AddListener(GangEvent.GET_GANG_APPLY_INFO.ToString(), OnUpdateRedTips);
    }

    protected void OnDestroy()
    {
        NetService.Remove(C2035_GC_GET_APPLYES.CmdKey, GC_GET_APPLYES);
        Messenger.RemoveListener(GangEvent.GANG_I_APPLY.ToString(), OnShowRedTips);
        Messenger.RemoveListener(GangEvent.GET_GANG_APPLY_INFO.ToString(), OnUpdateRedTips);
    }

    private void OnUpdateRedTips()
    {
        if (!NotNomalMember())
        {
            return;
        }
        NGUITools.SetActive(redTips, GlobalData.GangDataMng.GetGangInfo().HasApply);
    }

    private bool NotNomalMember()
    {
        // HasGang is checked first, so GetGangInfo is only read for players who are in a gang.
        return GlobalData.GangDataMng.HasGang() && GlobalData.GangDataMng.GetGangInfo().Job != 0;
    }

    private void GC_GET_APPLYES(object obj)
    {
        if (!NotNomalMember())
        {
            return;
        }
        var message = (C2035_GC_GET_APPLYES)obj;
        // A nonzero status shows the error text and leaves the dot unchanged.
        if (message.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(message.status));
            return;
        }
        // The dot is lit only when the reply's apply list is non-empty.
        NGUITools.SetActive(redTips, message.applyList.Length > 0);
    }

    private void OnShowRedTips()
    {
        if (!NotNomalMember())
        {
            return;
        }
        NGUITools.SetActive(redTips, true);
    }

}
