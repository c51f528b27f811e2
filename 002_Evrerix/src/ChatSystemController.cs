/*
 * Shows the system-message list of the chat window. It subscribes to the system-talk update event,
 * rebuilds the list from GlobalData.Chatvo.GetSystemMsg on each event and when shown, and binds
 * each row to a ChstSystemItem. Unlike the channel controllers it applies no channel filter, and
 * rows are cloned from the ChatSystemItem child rather than loaded from a resource path. The same
 * drag flag as in ChatControler stops auto-scroll until ResetToBottom clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using KXSGCodec;

/// <summary>
/// 聊天界面的系统消息区域的控制器
/// </summary>
public class ChatSystemController : WindowBase {

    private CustomItemList customItemList;
    GameObject MsgItemObj;


    //这个变量主要用来控制滑动条是否滑动到底部
    //当用户手动滑动滑动条的时候滑动条不会滑动到底部
    //这个变量用来记录用是否已经滑动了滑动条
    //以避免消息更新的时候滑动条自动跳到底
    bool alreadyDrag;

    //显示面板
    public static void ShowPanel(ChatPanel parent)
    {
        if (parent != null)
        {
            WindowStack.Instance.OpenWindow(WindowResId.ChatSystemPanel, parent, false);
        }
    }

    //关闭面板
    public static void ClosePanel()
    {
        ChatSystemController controller = WindowStack.Instance.GetWindow(WindowResId.ChatSystemPanel) as ChatSystemController;
        if (controller != null)
            controller.Close();
    }

    protected override void Initialize()
    {
        base.Initialize();
        this.MsgItemObj = this.transform.Find("ChatSystemItem").gameObject;
        this.customItemList = this.transform.Find("Panel").GetComponent<CustomItemList>();
        // Registered here and removed in Dispose with the same handler, so a disposed panel no
        // longer refreshes.
        Messenger.AddListener(ChatEvent.UpdateSystemTalkWindow.ToString(), this.UpdateMsgList);
    }
    protected override void Show()
    {
        base.Show();
        this.UpdateMsgList();
    }
    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(ChatEvent.UpdateSystemTalkWindow.ToString(), UpdateMsgList);
    }

    //收到更新消息刷新列表
    protected void UpdateMsgList()
    {
        LinkedList<ChatSystemData> infoList = GlobalData.Chatvo.GetSystemMsg();
        List<object> list = new List<object>();
        // The linked list is copied, in order, into the List<object> form that SetItemData is
        // given.
        var etor = infoList.GetEnumerator();
        while (etor.MoveNext())
        {
            list.Add(etor.Current);
        }
        customItemList.SetItemData(list, this.MsgItemObj, this.SetItemData);
        this.MoveToBottom();//滚动列表到底部
    }

    private void SetItemData(GameObject obj, object data)
    {
        ChatSystemData itemData = data as ChatSystemData;
        ChstSystemItem item = NGUITools.AddMissingComponent<ChstSystemItem>(obj);
        item.SetItemData(this, itemData);
    }

    //记录用户是否已经拖动滑动条
    public void AlreadyDrag()
    {
        this.alreadyDrag = true;
    }

    //重置记录并将滑动条设置到底部
    public void ResetToBottom()
    {
        this.alreadyDrag = false;
        if (customItemList != null)
        {
            customItemList.ToBottom();
        }
    }

    //将滑动条设置到底部
    public void MoveToBottom()
    {
        // Once a row has reported a drag, refreshes leave the scroll position alone.
        if (this.alreadyDrag)
        {
            return;
        }
        if (customItemList != null)
        {
            customItemList.ToBottom();
        }
    }
}
