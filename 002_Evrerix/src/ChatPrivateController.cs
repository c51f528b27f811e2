/*
 * Drives the private-chat panel. Besides the inherited message list for the PRIVATE channel, it
 * keeps the id of the player to write to in currentId, sends the typed text to that player and
 * clears the input. The target comes either from the friend picker or from a chat row through the
 * static SelectPrivateChat. The picker opens only when at least one friend is online, and it
 * reports the choice through the SelectFriend event. The SelectFriend listener is added in
 * Initialize and removed in Dispose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using KXSGCodec;
/// <summary>
/// 聊天面板中的私聊面板控制器
/// </summary>
public class ChatPrivateController : ChatControler
{
    private GameObject selectBtn;
    private UILabel labelChannel;
    private UIInput msgInput;
    private GameObject sendBtn;
    private GameObject selectContaner;
    private CustomList items;
    private GameObject item;
    private GameObject mask;
    private ChatFriendSelectItem selectItem;
    private List<object> itemDataList = new List<object>();

    private UILabel privateSendLabel;
    private UILabel privateInputLabel;

    //要通过私聊发言的对象ID
    private long currentId;

    /// <summary>
    /// 显示面板
    /// </summary>
    public static void ShowPanel(ChatPanel parent)
    {
        if (parent != null)
        {
            WindowStack.Instance.OpenWindow(WindowResId.ChatPrivatePanel, parent, false);
        }
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public static void ClosePanel()
    {
        ChatPrivateController controller = WindowStack.Instance.GetWindow(WindowResId.ChatPrivatePanel) as ChatPrivateController;
        if (controller != null)
            controller.Close();
    }

    protected override void Initialize()
    {
        base.Initialize();
        this.channelType = ChannelType.PRIVATE;
        //将需要的控件管理起来
        this.selectBtn = this.transform.FindChild("Button").gameObject;
        this.labelChannel = this.transform.FindChild("LabelChannel").GetComponent<UILabel>();
        this.msgInput = this.transform.FindChild("Input_Msg").GetComponent<UIInput>();
        this.sendBtn = this.transform.FindChild("Button_Send").gameObject;
        this.selectContaner = this.transform.FindChild("SelectFriendContainer").gameObject;
        this.item = this.transform.FindChild("SelectFriendContainer/PanelSelectFriend/table/Item").gameObject;
        this.items = this.transform.FindChild("SelectFriendContainer/PanelSelectFriend/table").GetComponent<CustomList>();
        this.mask = this.transform.FindChild("SelectFriendContainer/mask").gameObject;
        this.privateSendLabel = this.transform.FindChild("Button_Send/Label").GetComponent<UILabel>();
        this.privateInputLabel = this.transform.FindChild("Input_Msg/Label").GetComponent<UILabel>();
        privateSendLabel.text = LS.Str("file_cs_ChatModule_7");
        privateInputLabel.text = LS.Str("chat_click_input");
        this.selectItem = this.selectContaner.GetComponent<ChatFriendSelectItem>();
        // The picker starts hidden and is shown only by OnPrivaterBtnClick.
        this.selectContaner.SetActive(false);
        UIEventListener.Get(this.selectBtn).onClick = this.OnPrivaterBtnClick;
        UIEventListener.Get(this.sendBtn).onClick = this.OnSendBtnClick;
        UIEventListener.Get(this.mask).onClick = this.OnMaskClick;
        // Friend picks arrive as an event carrying the role id, which OnSelectFriend handles.
        Messenger.AddListener<long>(ChatEvent.SelectFriend.ToString(), this.OnSelectFriend);
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener<long>(ChatEvent.SelectFriend.ToString(), this.OnSelectFriend);
    }

    /// <summary>
    /// 点击发送按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnSendBtnClick(GameObject go)
    {
        // The checks run in order: first a missing target, then empty input. Each failure shows a
        // localized error tooltip and sends nothing.
        if (this.currentId == 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ChatPrivateController_0"));
            return;
        }
        if (string.IsNullOrEmpty(this.msgInput.value))
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("chat_xiaoxiweikong"));
            return;
        }
        ChatModel.Instance.CG_CHAT_CRYPTOLALIA(this.currentId, this.msgInput.value);
        // The input is cleared as soon as the request is issued, without waiting for a reply.
        this.msgInput.value = string.Empty;
    }

    /// <summary>
    /// 点击选择联系人的按钮，设置选择联系人面板的数据
    /// </summary>
    /// <param name="go"></param>
    private void OnPrivaterBtnClick(GameObject go)
    {
        // Example: with no friends online the count is 0, so an error tooltip shows and the picker
        // stays closed. Otherwise the picker is filled with the online list.
        List<FriendItemData> allData = GlobalData.FriendManager.OnLineFriendList();
        if (allData.Count < 1)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ChatPrivateController_1"));
            return;
        }
        this.selectContaner.SetActive(true);
        this.selectItem.UpdataItem(allData);
    }

    //点击选择面板的时候隐藏之
    private void OnMaskClick(GameObject go)
    {
        this.selectContaner.SetActive(false);
    }

    /// <summary>
    /// 监听选择了某一个好友通过私聊发送消息
    /// </summary>
    /// <param name="roleId"></param>
    private void OnSelectFriend(long roleId)
    {
        // The name shown here comes from the friend record. The chat-row path in
        // OnSelectPrivateChat instead shows the given name followed by a full-width colon.
        FriendItemData data = GlobalData.FriendManager.GetFriendById(roleId);
        this.selectContaner.SetActive(false);
        this.labelChannel.text = data.PlayerName;
        this.currentId = data.PlayerId;
    }

    /// <summary>
    /// 选择了某一个聊天记录上的玩家进行私聊
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="name"></param>
    private void OnSelectPrivateChat(long roleId, string name)
    {
        this.labelChannel.text = name + "：";
        this.currentId = roleId;
    }

    /// <summary>
    /// 选择了某一个聊天记录上的玩家进行私聊
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="name"></param>
    public static void SelectPrivateChat(long roleId, string name)
    {
        // Does nothing when the private panel is not currently open in WindowStack.
        ChatPrivateController controller = WindowStack.Instance.GetWindow(WindowResId.ChatPrivatePanel) as ChatPrivateController;
        if (controller != null)
        {
            controller.OnSelectPrivateChat(roleId, name);
        }
    }
}
