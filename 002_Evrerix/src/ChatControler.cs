/*
 * Keeps one chat channel's list view in step with the shared chat store. It subscribes to the
 * chat-update event on Initialize, rebuilds the list from GlobalData.Chatvo when the event names
 * its own channel or when the window is shown, and unsubscribes on Dispose. Each row is bound
 * through SetItemData to a ChatItem that keeps a reference back to this controller. Rows report
 * drags through AlreadyDrag, which stops the automatic scroll to the bottom until ResetToBottom
 * clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using KXSGCodec;


/// <summary>
/// Chat面板中每一个聊天控件的控制器,每一种聊天类控件都有一个控制器实例独立控制
/// 主要用于显示和并注册Messenger消息
/// </summary>
public class ChatControler : WindowBase
{
    //控制器对象管理的聊天UI View
    private CustomItemList customItemList;
    //控制器控制的View是哪个频道,不同频道的UI样式可能不同
    protected ChannelType channelType;
    //这个变量主要用来控制滑动条是否滑动到底部
    //当用户手动滑动滑动条的时候滑动条不会滑动到底部
    //这个变量用来记录用是否已经滑动了滑动条
    //以避免消息更新的时候滑动条自动跳到底
    private bool alreadyDrag;


    protected override void Initialize()
    {
        base.Initialize();
        customItemList = transform.Find("Panel").GetComponent<CustomItemList>();
        Messenger.AddListener<ChannelType>(ChatEvent.UpdateChatPanel.ToString(), OnUpdatedMsgList);
    }

    protected override void Show()
    {
        base.Show();
        // If the current channel is not this controller's channel, the guard in OnUpdatedMsgList
        // skips the refresh.
        OnUpdatedMsgList(GlobalData.Chatvo.CurrentChannelType);
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener<ChannelType>(ChatEvent.UpdateChatPanel.ToString(), OnUpdatedMsgList);
    }

    //收到聊天更新消息的时候更新列表
    public virtual void OnUpdatedMsgList(ChannelType type)
    {
        if (type != this.channelType)
        {
            return;
        }
        LinkedList<ChatInfoData> infoList = GlobalData.Chatvo.GetMsgsByChannelType(this.channelType);
        List<object> list = new List<object>();
        var etor = infoList.GetEnumerator();
        while (etor.MoveNext())
        {
            list.Add(etor.Current);
        }

        customItemList.SetItemData(list, "UI/Chat/ChatItemSet", SetItemData);
        this.MoveToBottom();
    }

    private void SetItemData(GameObject obj, object data)
    {
        ChatItem item = NGUITools.AddMissingComponent<ChatItem>(obj);
        item.SetData(this, data as ChatInfoData);
    }

    //标记滑动条活动了
    public void AlreadyDrag()
    {
        this.alreadyDrag = true;
    }

    //重置标记并滑动滑动条到底部
    public void ResetToBottom()
    {
        this.alreadyDrag = false;
        if (customItemList != null)
        {
            customItemList.ToBottom();
        }
    }

    //滑动滑动条到底部
    public void MoveToBottom()
    {
        //用户已经操作了滑动条则滑动条不会自动滑动到底部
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
