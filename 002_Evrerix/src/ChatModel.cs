
/// <summary>
/// The chat's requests and answers: a message (world, gang or private) goes into ChatVO and redraws its channel's
/// window (UpdateChatPanel); a system message goes into the system list, its window and the main screen's banner;
/// a quick message goes to the world list, or in a battle to the battle's face bubbles. Refused sends show their
/// check message. Init registers the answers once, from GameMain.
/// </summary>
public class ChatModel
{
    private static ChatModel instance;

    public static ChatModel Instance
    {
        get { return instance ?? (instance = new ChatModel()); }
    }

    public void Init()
    {
        NetService.Add(C2010_GC_CHAT_PUSH.CmdKey, GC_CHAT_PUSH);
        NetService.Add(C2010_GC_CHAT_SYSTEM_PUSH.CmdKey, GC_CHAT_SYSTEM_PUSH);
        NetService.Add(C2010_GC_SEND_FAST_CHAT.CmdKey, GC_SEND_FAST_CHAT);
        NetService.Add(C2010_GC_CHAT_SEND.CmdKey, val => ErrorInfo.Refused(((C2010_GC_CHAT_SEND)val).status));
        NetService.Add(C2010_GC_CHAT_CRYPTOLALIA.CmdKey, val => ErrorInfo.Refused(((C2010_GC_CHAT_CRYPTOLALIA)val).status));
        NetService.Add(C2010_GC_RESPONSE_FAST_CHAT.CmdKey, val => ErrorInfo.Refused(((C2010_GC_RESPONSE_FAST_CHAT)val).status));
    }

    private void GC_CHAT_PUSH(object val)
    {
        C2010_GC_CHAT_PUSH msg = (C2010_GC_CHAT_PUSH)val;
        if (ErrorInfo.Refused(msg.status))
            return;
        ChatInfoData data = GlobalData.Chatvo.SetMsgData(msg);
        Shown(data);
    }

    private void GC_CHAT_SYSTEM_PUSH(object val)
    {
        C2010_GC_CHAT_SYSTEM_PUSH msg = (C2010_GC_CHAT_SYSTEM_PUSH)val;
        if (ErrorInfo.Refused(msg.status))
            return;
        ChatSystemData data = GlobalData.Chatvo.SetSystemData(msg);
        Messenger.Broadcast(ChatEvent.UpdateSystemTalkWindow.ToString());
        Messenger.Broadcast<ChatSystemData>(ChatEvent.NEW_CHAT_SYSTEMMSG.ToString(), data);
    }

    private void GC_SEND_FAST_CHAT(object val)
    {
        C2010_GC_SEND_FAST_CHAT msg = (C2010_GC_SEND_FAST_CHAT)val;
        if (ErrorInfo.Refused(msg.status))
            return;
        if (ApplicationGlobal.gameController.sceneDefinition == SceneDefinition.sdBattle)
        {
            Messenger.Broadcast<object>(MainUIQuickChatPanel.NewMsgEvent, GlobalData.Chatvo.SetQuickBattleMsg(msg));
            return;
        }
        ChatInfoData data = GlobalData.Chatvo.SetQuickWorldMsg(msg);
        Shown(data);
    }

    /// <summary>A message redraws its channel's window; a world one also feeds the gang war map's chat.</summary>
    private static void Shown(ChatInfoData data)
    {
        Messenger.Broadcast<ChannelType>(ChatEvent.UpdateChatPanel.ToString(), data.ChannelType);
        if (data.ChannelType == ChannelType.ChanenelWorld)
            Messenger.Broadcast<string>("chat_new_world_msg", data.RoleName + ": " + data.Msg);
    }

    public void CG_CHAT_CRYPTOLALIA(long playerId, string msgContent)
    {
        NetService.Send(new C2010_CG_CHAT_CRYPTOLALIA_6308 { playerId = playerId, msgContent = msgContent });
    }

    public void CG_CHAT_SEND(int msgType, string msgContent)
    {
        NetService.Send(new C2010_CG_CHAT_SEND_6305 { msgType = (byte)msgType, msgContent = msgContent });
    }

    public void CG_RESPONSE_FAST_CHAT(long id)
    {
        NetService.Send(new C2010_CG_RESPONSE_FAST_CHAT_6313 { id = id });
    }

    public void CG_SEND_FAST_CHAT(int modelId)
    {
        NetService.Send(new C2010_CG_SEND_FAST_CHAT_6311 { modelId = modelId });
    }
}
