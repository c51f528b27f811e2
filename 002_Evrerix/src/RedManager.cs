/*
 * Shows and hides the red-dot hints for friend invitations and unread email on the main UI.
 * Initialize finds both hint objects through mainUIButton and hides them, and the Check methods
 * update them later from GlobalData.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class RedManager : WindowControl
{
    public MainUIButton mainUIButton;
    GameObject friendRedObj;
    GameObject emailRedObj;

    #region life cycle

    public override void Initialize()
    {
        base.Initialize();
        // Both hints start hidden until a Check method updates them.
        friendRedObj = mainUIButton.Find("friendRedHint") as GameObject;
        friendRedObj.gameObject.SetActive(false);
        emailRedObj = mainUIButton.Find("emailRedHint") as GameObject;
        emailRedObj.gameObject.SetActive(false);
    }

    #endregion life cycle

    #region

    /// <summary>
    /// 显示 战友邀请列表
    /// </summary>
    public void CheckFriendInviteList()
    {
        List<FriendInviteData> inviteList = GlobalData.FriendManager.InviteList;
        // Null check covers calls made before Initialize has found the hint.
        if (friendRedObj != null)
        {
            friendRedObj.SetActive(inviteList.Count > 0);
        }
    }

    /// <summary>
    /// 显示邮件红点
    /// </summary>
    public void CheckEmailRed(bool isPushEmail = false)
    {
        // A pushed email turns the dot on without reading the unread state; otherwise
        // EmailMng.HasUnread decides whether it is shown.
        if (isPushEmail)
        {
            emailRedObj.SetActive(true);
        }
        else
        {
            bool isUnread = GlobalData.EmailMng.HasUnread;
            emailRedObj.SetActive(isUnread);
        }
    }
    #endregion
}
