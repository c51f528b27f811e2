/*
 * World-channel variant of ChatControler. It sets the channel to WORLD after base setup and offers
 * static helpers to open the world panel under a ChatPanel parent, or to close it when WindowStack
 * has it open.
 */
using UnityEngine;
using KXSGCodec;
/// <summary>
/// 聊天窗口世界聊天区域的控制器
/// </summary>
public class ChatWorldController : ChatControler
{
    protected override void Initialize()
    {
        base.Initialize();
        this.channelType = ChannelType.WORLD;
    }


    /// <summary>
    /// 初始化界面，激活并显示所需信息
    /// </summary>
    public static void ShowPanel(ChatPanel parent)
    {
        if (parent != null)
        {
            WindowStack.Instance.OpenWindow(WindowResId.ChatWorldPanel, parent, false);
        }
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public static void ClosePanel()
    {
        ChatWorldController controller = WindowStack.Instance.GetWindow(WindowResId.ChatWorldPanel) as ChatWorldController;
        if (controller != null)
            controller.Close();
    }
}
