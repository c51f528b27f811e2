/*
 * Gang-channel variant of ChatControler. It sets the channel to GANG after base setup and adds
 * static helpers that open the gang panel under a ChatPanel parent, or close it when it is open.
 */
using UnityEngine;
using KXSGCodec;

/// <summary>
/// 帮派聊天窗口
/// </summary>
public class ChatGangController : ChatControler
{
    protected override void Initialize()
    {
        base.Initialize();
        this.channelType = ChannelType.GANG;
    }

    /// <summary>
    /// 初始化界面，激活并显示所需信息
    /// </summary>
    public static void ShowPanel(ChatPanel parent)
    {
        if (parent != null)
        {
            WindowStack.Instance.OpenWindow(WindowResId.ChatGangPanel, parent, false);
        }
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public static void ClosePanel()
    {
        ChatGangController controller = WindowStack.Instance.GetWindow(WindowResId.ChatGangPanel) as ChatGangController;
        if (controller != null)
            controller.Close();
    }
}
