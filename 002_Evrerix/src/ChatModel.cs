
/// <summary>
/// Sends the requests of chat to the server.
/// </summary>
public class ChatModel
{
    private static ChatModel instance;

    public static ChatModel Instance
    {
        get { return instance ?? (instance = new ChatModel()); }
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
