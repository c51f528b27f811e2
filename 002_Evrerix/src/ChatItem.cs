/*
 * Renders one chat message row in one of four layouts: own or others' messages, each in a normal
 * or quick form. SetData picks the layout from the message's isMy and isQuickMsg flags. SetType
 * shows that layout and repoints the icon, name and message labels at its children, so text is
 * always written into the visible layout. Drags are forwarded to the owning ChatControler to stop
 * auto-scrolling, and the quick button sends a fast-chat response for others' quick messages.
 */
using UnityEngine;

/// <summary>
/// 聊天记录的消息控件
/// </summary>
public class ChatItem : ScriptBehaviour
{

    /// <summary>
    /// 标记每一个Item的种类
    /// </summary>
    public enum ItemType
    {
        Others,
        Mine,
        QuickOthers,
        QuickMine
    }

    UISprite headIcon; //头像图片
    UILabel nameLabel; //玩家名字Label
    UILabel msgLabel; //聊天信息Label

    UILabel quickBtnLabel; //收到快速回复是响应按钮Label
    UISprite quickBtnSprite; //收到快速回复是响应按钮图片

    //不同类型的Item对象
    GameObject normalItem;
    GameObject normalItemMine;
    GameObject quickItemMine;
    GameObject quickItem;

    ChatInfoData chatInfoData; //Item上显示的数据
    ChatControler chatController; //Item所在Panel的控制器

    protected override void Awake()
    {
        base.Awake();
        normalItem = (GameObject)Find("normalItem");
        normalItemMine = (GameObject)Find("normalItemMine");
        quickItemMine = (GameObject)Find("quickItemMine");
        quickItem = (GameObject)Find("quickItem");
        //隐藏除其他人正常Item外的所有Item对象
        SetType(ChatItem.ItemType.Others);

        // The quick button lives in the quick-others layout. It is wired once here, and SetData
        // later only shows or hides it.
        quickBtnLabel = (UILabel)Find("quickOthersBtnLabel");
        quickBtnSprite = (UISprite)Find("quickOthersBtn");
        //点击快速回复Button激活回复
        UIEventListener.Get(quickBtnSprite.gameObject).onClick = OnQuickBtnClick;
    }

    /// <summary>
    /// Until SetData runs there is no controller, so a drag is ignored.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (this.chatController != null)
        {
            this.chatController.AlreadyDrag();
        }
    }

    //点击快速回复按钮回复消息
    private void OnQuickBtnClick(GameObject obj)
    {
        // Only others' quick messages respond; own messages, normal messages and an unbound row do
        // nothing.
        if (this.chatInfoData == null)
        {
            return;
        }
        if (!this.chatInfoData.isQuickMsg)
        {
            return;
        }
        if (this.chatInfoData.isMy)
        {
            return;
        }
        // The model id is stored in the chat store before the response request is sent with the
        // message's virtualId.
        GlobalData.Chatvo.lastRequestId = chatInfoData.modelid;
        ChatModel.Instance.CG_RESPONSE_FAST_CHAT(this.chatInfoData.virtualId);
    }

    /// <summary>
    /// 根据需要的Item类型刷新控件
    /// </summary>
    /// <param name="itemType"></param>
    public void SetType(ChatItem.ItemType itemType)
    {
        // All four layouts are hidden first, so exactly one is active after the call. Any value
        // other than Others, Mine or QuickMine falls into the QuickOthers branch.
        this.normalItem.SetActive(false);
        this.normalItemMine.SetActive(false);
        this.quickItem.SetActive(false);
        this.quickItemMine.SetActive(false);

        if (itemType == ItemType.Others)
        {
            this.headIcon = (UISprite)this.Find("othersIcon");
            this.nameLabel = (UILabel)this.Find("othersName");
            this.msgLabel = (UILabel)this.Find("othersMsg");
            this.normalItem.SetActive(true);
        }
        else if (itemType == ItemType.Mine)
        {
            this.headIcon = (UISprite)this.Find("mineIcon");
            this.nameLabel = (UILabel)this.Find("mineName");
            this.msgLabel = (UILabel)this.Find("mineMsg");
            this.normalItemMine.SetActive(true);
        }
        else if (itemType == ItemType.QuickMine)
        {
            this.headIcon = (UISprite)this.Find("quickMineIcon");
            this.nameLabel = (UILabel)this.Find("quickMineName");
            this.msgLabel = (UILabel)this.Find("quickMineMsg");
            this.quickItemMine.SetActive(true);
        }
        else
        {
            this.headIcon = (UISprite)this.Find("quickOthersIcon");
            this.nameLabel = (UILabel)this.Find("quickOthersName");
            this.msgLabel = (UILabel)this.Find("quickOthersMsg");
            this.quickItem.SetActive(true);
        }
    }

    /// <summary>
    /// 根据消息信息刷新Item控件
    /// </summary>
    /// <param name="chatController">Item所在控制器</param>
    /// <param name="info">Item数据</param>
    public void SetData(ChatControler chatController, ChatInfoData info)
    {
        Fast_chatData fastData = ChatVO.GetFastData(info.modelid);
        this.chatController = chatController;
        this.chatInfoData = info;
        if (info.isMy)
        {
            if (info.isQuickMsg)
            {
                this.SetType(ChatItem.ItemType.QuickMine);
            }
            else
            {
                this.SetType(ChatItem.ItemType.Mine);
            }
        }
        else
        {
            //有些快速消息需要显示按钮
            if (info.isQuickMsg)
            {
                // Example: a message with isMy false, isQuickMsg true and an empty btnContent gets
                // the QuickOthers layout with its button hidden. A non-empty btnContent shows the
                // button with that text.
                this.SetType(ChatItem.ItemType.QuickOthers);

                if (!string.IsNullOrEmpty(fastData.btnContent))
                {
                    this.quickBtnSprite.gameObject.SetActive(true);
                    this.quickBtnLabel.text = fastData.btnContent;
                }
                else
                {
                    this.quickBtnSprite.gameObject.SetActive(false);
                }
            }
            else
            {
                this.SetType(ChatItem.ItemType.Others);
            }
        }
        //文字及头像设置
        this.headIcon.spriteName = ((Player_iconData)DATA.GetItemInFileById("player_icon", info.Icon)).icon_id.ToString();
        this.msgLabel.text = info.Msg;
        this.nameLabel.text = this.FormatHelper(info);
    }

    //格式化Item上的玩家名
    private string FormatHelper(ChatInfoData msg)
    {
        // The channel is read from the chat store's current channel, not from the message. In the
        // private channel, others' messages get a link carrying their RoleId and own messages get
        // one carrying ToRoleId, with localized text around the name. Other channels get an
        // underlined, colored link on RoleId, built with NGUI color, underline and url markup.
        string name = null;
        if (GlobalData.Chatvo.CurrentChannelType == ChannelType.PRIVATE)
        {
            if (msg.isMy == false)
            {
                name = "[47d44a][u][url=" + msg.RoleId + "]" + msg.RoleName + LS.Str("file_cs_ChatControler_0");
            }
            else
            {
                name = LS.Str("file_cs_ChatControler_1") + msg.ToRoleId + "]" + msg.ToRoleName + LS.Str("file_cs_ChatControler_2");
            }
        }
        else
        {
            name = "[u][url=" + msg.RoleId + "][47d44a]" + msg.RoleName + "[-][-][u]";
        }
        return name;
    }
}
