/*
 * Popup of actions on one player: private chat, view profile or add friend. UpdataView sets the
 * target player, and each of the three buttons acts on that player and then closes the popup.
 */
using UnityEngine;
using Yd.View.Base;
using Yd.View.Service;
using Yd.Controller.Part;
using Yd.Controller.Core;
using Yd.Controller.Event;
using Yd.View.Component;
using Yd.Model.Source.Data;
using Yd.Model.Part;
using Yd.Model.Source;
using Yd.Pool;

public class ChatSelectPanel : DomamolDialogBase
{
    private UILabel labelName;
    private UIButton privateBtn;
    private UIButton lookBtn;
    private UIButton addBtn;


    /// <summary>
    /// When true, the private-chat button opens ChatPanel itself. ChatPanel's link handler passes
    /// false because the panel is already open.
    /// </summary>
    private bool isInChat;
    private long roleId;

    protected override void Initialize()
    {
        base.Initialize();
        allowMaskClick = true;

        labelName = Find("nameLbl") as UILabel;
        privateBtn = Find("privateChatBtn") as UIButton;
        lookBtn = Find("lookBtn") as UIButton;
        addBtn = Find("addFriendBtn") as UIButton;

        (Find("privateChatLbl") as UILabel).text = LS.Str("friend_private_chat");
        (Find("lookLbl") as UILabel).text = LS.Str("friend_look_at");
        (Find("addFriendLbl") as UILabel).text = LS.Str("friend_add");


        UIEventListener.Get(privateBtn.gameObject).onClick = ClickHandler;
        UIEventListener.Get(lookBtn.gameObject).onClick = ClickHandler;
        UIEventListener.Get(addBtn.gameObject).onClick = ClickHandler;
    }

    private void ClickHandler(GameObject go)
    {
        if (go == privateBtn.gameObject)
        {
            AudioManager.Play(AudioEnum.Audio_Popup_Window);

            if (isInChat)
            {
                ChatPanel panel = WindowStack.Instance.OpenWindow(WindowResId.ChatPanel) as ChatPanel;
                panel.SetPlayerData(roleId, labelName.text);
            }
            else
            {
                // Has an effect only if a ChatPanel is already in the window stack.
                ChatPanel.SelectPrivateChannel(roleId, labelName.text);
            }
        }
        else if (go == lookBtn.gameObject)
        {
            AudioManager.Play(AudioEnum.Audio_First_Window);

            // Stores the target player before opening the profile panel.
            GlobalData.FriendManager.LookPlayerId = roleId;
            WindowStack.Instance.OpenWindow(WindowResId.FriendStrategosPanel);
        }
        else if (go == addBtn.gameObject)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);

            FriendController.Instance.CG_FRIEND_ADD(roleId);
        }

        Close();
    }

    /// <summary>
    /// type defaults to true, which means the private-chat button will open ChatPanel.
    /// </summary>
    public void UpdataView(long id, string name, bool type = true)
    {
        isInChat = type;
        roleId = id;
        labelName.text = name;
    }
}
