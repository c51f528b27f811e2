/*
 * One row of the quick-message list. It shows the message text, and its send button sends that
 * message's id and closes the owning panel.
 */
using UnityEngine;
using Data;
using Yd.Controller.Core;

public class ChatQuickSelectItem : ScriptBehaviour
{
    private GameObject sendBtn;
    private UILabel btnLabel;
    private UILabel infoLabel;

    private int id;
    private ChatQuickSelectPanel chatSelectPanel;

    protected override void Awake()
    {
        base.Awake();

        sendBtn = Find("sendBtn") as GameObject;
        btnLabel = Find("btnLabel") as UILabel;
        infoLabel = Find("infoLabel") as UILabel;

        btnLabel.text = LS.Str("common_send");

        UIEventListener.Get(sendBtn).onClick = OnSendBtnClick;

    }

    /// <summary>
    /// Must be called before any click, because the click uses the stored id and panel.
    /// </summary>
    public void SetData(ChatQuickSelectPanel chatSelectPanel, Fast_chatData chatData)
    {
        this.chatSelectPanel = chatSelectPanel;
        infoLabel.text = chatData.contentSelect;
        id = chatData.id;
    }

    private void OnSendBtnClick(GameObject obj)
    {
        ChatModel.Instance.CG_SEND_FAST_CHAT(id);
        chatSelectPanel.Close();
    }
}
